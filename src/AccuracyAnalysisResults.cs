/*
 * Holds the accuracy results for a gear pair under GOST, ISO or DIN. The GOST block is always
 * filled; at most one of the ISO and DIN blocks is filled as well. Each checked parameter is an
 * AccuracyDataObj, either alone or as a pinion/gear AccuracyDataPair. Its flag tells a value taken
 * from a standard apart from the default zero. Results are built only through
 * AccuracyAnalysisResults.NewInstance, which hands the same four inputs to each standard's
 * calculator.
 */
namespace SelroLia.Gears.Plugin
{
    class AccuracyAnalysisResults
    {
        /// <summary>
        /// The setters are private, so only NewInstance assigns these blocks.
        /// </summary>
        public GostStandardizedAccuracyAnalysisData Gost { get; private set; }
        public IsoStandardizedAccuracyAnalysisData Iso { get; private set; }
        public DinStandardizedAccuracyAnalysisData Din { get; private set; }


        /// <summary>
        /// Private so that callers cannot get an instance with an empty GOST block; NewInstance is
        /// the only way in.
        /// </summary>
        private AccuracyAnalysisResults()
        {}

        /// <summary>
        /// Computes the GOST block unconditionally, then reads the operating standard chosen under
        /// the GOST operating parameters to decide whether to add ISO or DIN results.
        /// </summary>
        public static AccuracyAnalysisResults NewInstance( DialogData data, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData )
        {
            AccuracyAnalysisResults results = new AccuracyAnalysisResults();
            results.Gost = StandardAccuracyParameters.CalculateParam( data, estimatedParameters, diameters, typeModelData );
            // For Gost213254, or any value not listed, Iso and Din stay null, so callers must
            // null-check them; for Iso6336 only Iso is set, and for Din3990 only Din is set.
            switch ( data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard )
            {
                case StandaridizedOperatingStandard.Gost213254:
                    // GOST results were already computed above, so this standard needs nothing
                    // further.
                    break;                   
                case StandaridizedOperatingStandard.Iso6336:
                    results.Iso = StandardAccuracyParametersIso.CalculateParam( data, estimatedParameters, diameters, typeModelData );
                    break;
                case StandaridizedOperatingStandard.Din3990:
                    results.Din = StandardAccuracyParametersDin.CalculateParam( data, estimatedParameters, diameters, typeModelData );
                    break;
            }

            return results;
        }
    }
	
///////////////////
/// GOST ///////////
/////////////////// 

	class GostStandardizedAccuracyAnalysisData
	{
		/// <summary>
		/// Every norm group is created up front, so the calculator can write into nested entries
		/// without null checks.
		/// </summary>
		public Gost1643KinematicsNorm          Gost1643KinematicsNorm        { get; set; } = new Gost1643KinematicsNorm();
        public Gost1643SmoothOperationsNorm    Gost1643SmoothOperationsNorm  { get; set; } = new Gost1643SmoothOperationsNorm();
		public Gost1643ContactsNorm            Gost1643ContactsNorm          { get; set; } = new Gost1643ContactsNorm();
		public Gost1643BacklashNorm            Gost1643BacklashNorm          { get; set; } = new Gost1643BacklashNorm();


		/// <summary>
		/// These defaults (IV and c) remain in effect until the calculator or a caller overwrites
		/// them.
		/// </summary>
		public CenterDistanceAccuracyClassGost1643  CenterDistanceAccuracyClassGost1643	{ get; set; } = CenterDistanceAccuracyClassGost1643.IV;
		public BacklashAccuracyTypeGost1643         BacklashAccuracyTypeGost1643	    { get; set; } = BacklashAccuracyTypeGost1643      .c;

		public StandardAccuracyNumbers StandardAccuracyNumbers { get; set; } = new StandardAccuracyNumbers();
	}

	class Gost1643KinematicsNorm
	{    
		public AccuracyDataPair ParameterFdashi    { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFr	       { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFc        { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFdoubleDashi	{ get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFupsilonW	    { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFpk			{ get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFp		        { get; set; } = new AccuracyDataPair();

	}

    class Gost1643SmoothOperationsNorm
    {
        public AccuracyDataPair Parameter_fdashi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fpb { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fpt { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_ff { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fDoubledashi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fzz0 { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fzz { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair Parameter_fzk  { get; set; } = new AccuracyDataPair();
    }

	class Gost1643ContactsNorm
    {
		/// <summary>
		/// Contact-norm entries use a single AccuracyDataObj rather than a pinion/gear pair, so
		/// each holds one value for the whole mesh.
		/// </summary>
		public AccuracyDataObj ParameterFpxn { get; set; } = new AccuracyDataObj();
		public AccuracyDataObj ParameterFk   { get; set; } = new AccuracyDataObj();
		public AccuracyDataObj ParameterFbeta{ get; set; } = new AccuracyDataObj();
		public AccuracyDataObj Parameter_fx  { get; set; } = new AccuracyDataObj();
		public AccuracyDataObj Parameter_fy  { get; set; } = new AccuracyDataObj();
	}
	class Gost1643BacklashNorm
    {
		/// <summary>
		/// The first two backlash entries are single values; the rest are split into pinion and
		/// gear values.
		/// </summary>
		public AccuracyDataObj Parameter_j_nmin { get; set; } = new AccuracyDataObj();
		public AccuracyDataObj Parameter_fa     { get; set; } = new AccuracyDataObj();
		public AccuracyDataPair ParameterTH		{ get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterEWsi   { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterEWmsi  { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterTWm	{ get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterTW		{ get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterEcs	{ get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterTc		{ get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterEalfaDoubledash_s	{ get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterEalfaDoubledash_i	{ get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterEMs	{ get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterTM		{ get; set; } = new AccuracyDataPair();
	}

///////////////////
/// ISO ///////////
///////////////////

	class IsoStandardizedAccuracyAnalysisData
	{
		public AccuracyDataPair ParameterFHBeta { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFHBeta6 { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFPB { get; set; } = new AccuracyDataPair();
    }

///////////////////
/// DIN ///////////
///////////////////

	class DinStandardizedAccuracyAnalysisData
	{
		public AccuracyDataPair ParameterFHBeta  { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFHBeta5 { get; set; } = new AccuracyDataPair();
		public AccuracyDataPair ParameterFpe     { get; set; } = new AccuracyDataPair();
	}


	/// <summary>
	/// Both sides are created eagerly, so Pinion and Gear are never null unless a caller replaces
	/// them.
	/// </summary>
	class AccuracyDataPair
	{
		public AccuracyDataObj Pinion { get; set; } = new AccuracyDataObj();
		public AccuracyDataObj Gear   { get; set; } = new AccuracyDataObj();
	}

	class AccuracyDataObj
	{
		public double Value { get; set; }
		
		/// <summary>
		/// Stays false for a fresh object and is not changed when Value is assigned directly. A
		/// Value of 0 with this flag false therefore means "not set", while 0 with the flag true is
		/// a regulated value.
		/// </summary>
		public bool AccuracyIsRegulated { get; set; }

		/// <summary>
		/// Sets the flag together with the value; this is the way to record a figure as coming from
		/// a standard.
		/// </summary>
		public void SetStandardValue( double value )
		{
			this.AccuracyIsRegulated = true;
			Value = value;
		}
	}
}
