/*
 * Defines the shared column descriptors for the tolerance table. Each field is one
 * PsTableParameter built from a key string, a hint text, a display label and false. The first six
 * describe measuring sizes and are marked as both required and control parameters. The remaining
 * fourteen are deviation symbols marked only as control parameters. Hint and label texts are read
 * once, when the static fields are initialized, not on each use.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	#region Столбцы таблицы на вкладке "ГОСТ 1643-81, ИСО 1328"

	/// <summary>
	///     Представляет набор параметров столбцов.
	/// </summary>
	public static class PsIsoTableParameters
	{
		/// <summary>
		/// This column and the next five set both flags, so a new column that must be filled in
		/// needs IsRequired as well as IsControlParameter.
		/// </summary>
		public static readonly PsTableParameter ConstantToothChord = new PsTableParameter( "constant_tooth_chord", Resources.IDS_LengthChord, Resources.IDS_DinIsoLengthChordLabel, false ) { IsRequired = true, IsControlParameter = true };
		public static readonly PsTableParameter ToothChordHeight = new PsTableParameter( "tooth_chord_height", Resources.IDS_HeightChord, Resources.IDS_DinIsoHeightChordLabel, false ) { IsRequired = true, IsControlParameter = true };
		/// <summary>
		/// Unlike its neighbours, this column uses a literal label string and takes its hint from
		/// the geometrical-analysis constants rather than from resources.
		/// </summary>
		public static readonly PsTableParameter YLengthChordScy = new PsTableParameter( "y_length_chord_scy", Constants.GeometricalAnalysis.YLengthChordScy_hint, "scᵧ", false ) { IsRequired = true, IsControlParameter = true };
		public static readonly PsTableParameter GeneralNormalLength = new PsTableParameter( "general_normal_length", Resources.IDS_CommonNormalSize, Resources.IDS_DinIsoGeneralNormalLengthLabel, false ) { IsRequired = true, IsControlParameter = true };
		public static readonly PsTableParameter SizeByRoller = new PsTableParameter( "size_by_roller", Resources.IDS_RollerDimension, Resources.IDS_DinIsoRollerDimensionLabel, false ) { IsRequired = true, IsControlParameter = true };
		public static readonly PsTableParameter RollerDiameter = new PsTableParameter( "roller_diameter", Resources.IDS_RollerDiameterSize, Resources.IDS_DinIsoRollerDiameterSizeLabel, false ) { IsRequired = true, IsControlParameter = true };
		/// <summary>
		/// From here on, columns set only IsControlParameter. Keys of lower-case symbols start with
		/// an underscore, so "_fpT" and "FpT" stay distinct keys for f and F. Labels write the
		/// index inside &lt;&lt;^ &gt;&gt;.
		/// </summary>
		public static readonly PsTableParameter Parameter_fpT = new PsTableParameter( "_fpT", Constants.AccuracyAnalysis.Parameter_fpT.Name, "f<<^pt>>", false ) { IsControlParameter = true };
		/// <summary>
		/// The hint comes from the strength-analysis constants, as does the hint for _fHBetaT; the
		/// other deviation columns use the Name of an accuracy-analysis constant.
		/// </summary>
		public static readonly PsTableParameter Parameter_fpb = new PsTableParameter( "_fpb", Constants.StrengthAnalysis.fpb_hint, "f<<^pb>>", false ) { IsControlParameter = true };
		public static readonly PsTableParameter ParameterFpT = new PsTableParameter( "FpT", Constants.AccuracyAnalysis.ParameterFpT.Name, "F<<^pt>>", false ) { IsControlParameter = true };
		public static readonly PsTableParameter ParameterFpkT = new PsTableParameter( "FpkT", Constants.AccuracyAnalysis.ParameterFpkT.Name, "F<<^pkt>>", false ) { IsControlParameter = true };
		public static readonly PsTableParameter Parameter_fHAlfaT = new PsTableParameter( "_fHAlfaT", Constants.AccuracyAnalysis.Parameter_fHAlfaT.Name, "ff<<^hαt>>", false ) { IsControlParameter = true };
		public static readonly PsTableParameter Parameter_ffAlfaT = new PsTableParameter( "_ffAlfaT", Constants.AccuracyAnalysis.Parameter_ffAlfaT.Name, "ff<<^αt>>", false ) { IsControlParameter = true };
		public static readonly PsTableParameter ParameterFAlfaT = new PsTableParameter( "FAlfaT", Constants.AccuracyAnalysis.ParameterFAlfaT.Name, "F<<^αt>>", false ) { IsControlParameter = true };
		public static readonly PsTableParameter Parameter_fHBetaT = new PsTableParameter( "_fHBetaT", Constants.StrengthAnalysis.fHBetaT_hint, "f<<^hβt>>", false ) { IsControlParameter = true };
		public static readonly PsTableParameter Parameter_ffBetaT = new PsTableParameter( "_ffBetaT", Constants.AccuracyAnalysis.Parameter_ffBetaT.Name, "ff<<^βt>>", false ) { IsControlParameter = true };
		public static readonly PsTableParameter ParameterFBetaT = new PsTableParameter( "FBetaT", Constants.AccuracyAnalysis.ParameterFBetaT.Name, "F<<^βt>>", false ) { IsControlParameter = true };
		public static readonly PsTableParameter ParameterFrT = new PsTableParameter( "FrT", Constants.AccuracyAnalysis.ParameterFrT.Name, "F<<^rt>>", false ) { IsControlParameter = true };
		/// <summary>
		/// The keys FdoubleDashi and _fDoubledashi differ in more than the underscore, because the
		/// case of "Dash" differs too, so any lookup must use each key exactly as written.
		/// </summary>
		public static readonly PsTableParameter ParameterFdoubleDashi = new PsTableParameter( "FdoubleDashi", Constants.AccuracyAnalysis.ParameterFdoubleDashi.Name, "F''<<^i>>", false ) { IsControlParameter = true };
		public static readonly PsTableParameter Parameter_fDoubledashi = new PsTableParameter( "_fDoubledashi", Constants.AccuracyAnalysis.Parameter_fDoubledashi.Name, "f''<<^i>>", false ) { IsControlParameter = true };
		/// <summary>
		/// FrIso has its own key beside FrT, and its label F&lt;&lt;^r&gt;&gt; carries no t in the
		/// index.
		/// </summary>
		public static readonly PsTableParameter ParameterFrIso = new PsTableParameter( "FrIso", Constants.AccuracyAnalysis.ParameterFrIso.Name, "F<<^r>>", false ) { IsControlParameter = true };
	}
	#endregion
}
