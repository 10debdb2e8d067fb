namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Tolerance data for one centre distance aw; both ranges start as new DoublePair instances.
	/// </summary>
	internal class MiddleToleranceRanges
	{
		public double CenterDistance { get; set; }  //aw
		public DoublePair Da { get; set; } = new DoublePair( ); //Диапазон величины допуска по межосевому расстоянию {Tmax; Tmin}
		public DoublePair Offset { get; set; } = new DoublePair( ); // Диапазон величины отклонения точки отсчета бокового зазора
	}
}
