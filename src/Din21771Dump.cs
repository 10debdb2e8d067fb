namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Range limits for backlash and the tooth-size control measures. Backlash limits are plain
	/// doubles that stay 0 until assigned; every DoublePair member is created with the object, so
	/// it is not null unless a setter replaces it.
	/// </summary>
	internal class Iso21771BacklashValue
	{
		public double BacklashJbnMax { get; set; } //Значение диапазона величины Jмин
		public double BacklashJbnMin { get; set; } //Значение диапазона величины Jмакс
		public double BacklashJwtMax { get; set; } //Значение диапазона величины JWtмин
		public double BacklashJwtMin { get; set; } //Значение диапазона величины JWtмакс
		public double BacklashJrMax { get; set; } //Значение диапазона величины Jrмин
		public double BacklashJrMin { get; set; } //Значение диапазона величины Jrмакс
		public DoublePair ToothThicknessSbnAMax { get; set; } = new DoublePair( ); //Значение диапазона величины сmin
		public DoublePair ToothThicknessSbnAMin { get; set; } = new DoublePair( ); //Значение диапазона величины сmax
		public DoublePair GeneralNormalLengthWkaMax { get; set; } = new DoublePair( ); //Значение диапазона величины Wmin
		public DoublePair GeneralNormalLengthWkaMin { get; set; } = new DoublePair( ); //Значение диапазона величины Wmax
		public DoublePair YNormalChordMax { get; set; } = new DoublePair( ); //Значение диапазона величины scyMin
		public DoublePair YNormalChordMin { get; set; } = new DoublePair( ); //Значение диапазона величины scyMax
		public DoublePair YHeightChordHccy { get; set; } = new DoublePair( ); //Значение диапазона величины hcyMin
		public DoublePair YDeltaHMax { get; set; } = new DoublePair( ); //Значение диапазона величины Δh Min
		public DoublePair YDeltaHMin { get; set; } = new DoublePair( ); //Значение диапазона величины Δh Max
		/// <summary>
		/// Both M' entries carry the same label, so the Max/Min suffix alone tells them apart.
		/// </summary>
		public DoublePair DimensionMdkaMax { get; set; } = new DoublePair( ); //Значение диапазона величины M'
		public DoublePair DimensionMdkaMin { get; set; } = new DoublePair( ); //Значение диапазона величины M'
		public DoublePair OffsetXEsMax { get; set; } = new DoublePair( ); //Значение диапазона величины Xmax
		public DoublePair OffsetXEiMin { get; set; } = new DoublePair( ); //Значение диапазона величины Xmin
		public DoublePair OffsetXE { get; set; } = new DoublePair( ); //не являются одинаковыми {Xmax; Xmin}
	}
}
