namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Deviation limits for each control measure: the member ending in s holds the upper and lower
	/// values, the one ending in i the limiting value. All members, including the nested backlash
	/// block, are created with the object.
	/// </summary>
	internal class Din21773Deviations
	{
		public DoublePair OffsetXEms { get; set; } = new DoublePair( ); //Отклонения средней точки контрольного размера - верхнее и нижнее 
		/// <summary>
		/// OffsetXEm holds the mean deviation, unlike the upper/lower pair in OffsetXEms.
		/// </summary>
		public DoublePair OffsetXEm { get; set; } = new DoublePair( ); //Отклонения средней точки контрольного размера - среднее 
		public DoublePair OffsetXEmi { get; set; } = new DoublePair( ); //Отклонения средней точки контрольного размера – предельное 

		public DoublePair LengthChordScns { get; set; } = new DoublePair( ); //Отклонения средней точки длины хорды - верхнее и нижнее 
		public DoublePair LengthChordScni { get; set; } = new DoublePair( ); //Отклонения средней точки длины хорды - предельное 

		public DoublePair YLengthChordScnys { get; set; } = new DoublePair( ); //Отклонения средней точки длины хорды высотная - верхнее и нижнее 
		public DoublePair YLengthChordScnyi { get; set; } = new DoublePair( ); //Отклонения средней точки длины хорды высотная - предельное 

		public DoublePair GeneralNormalLengthWks { get; set; } = new DoublePair( ); //Отклонения средней точки общей нормали - верхнее и нижнее 
		public DoublePair GeneralNormalLengthWki { get; set; } = new DoublePair( ); //Отклонения средней точки общей нормали – Wki 

		public DoublePair DimensionMdKs { get; set; } = new DoublePair( ); //Отклонения средней точки контрольного размера – верхнее и нижнее 
		public DoublePair DimensionMdKi { get; set; } = new DoublePair( ); //Отклонения средней точки контрольного размера – предельное 

		public DoublePair DimensionDaMs { get; set; } = new DoublePair( ); //Отклонения средней точки Da контрольного размера – верхнее и нижнее  
		public DoublePair DimensionDaMi { get; set; } = new DoublePair( ); //Отклонения средней точки Da контрольного размера – предельное 

		public Din21773Flankenspiel Din21773Flankenspiel { get; set; } = new Din21773Flankenspiel( );
	}

	/// <summary>
	/// Backlash limits as max/min pairs for Jbn, Jwt, Jr and Jt; each value is 0 until assigned.
	/// </summary>
	internal class Din21773Flankenspiel
	{
		public double JbnMax { get; set; }
		public double JbnMin { get; set; }
		public double JwtMax { get; set; }
		public double JwtMin { get; set; }
		public double JrMax { get; set; }
		public double JrMin { get; set; }
		public double JtMax { get; set; }
		public double JtMin { get; set; }
	}
}
