using System;
using System.Runtime.Serialization;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Defaults give α = 20°, c* = 0.25, ha* = 1, ρf* = 0.38 and hfP* = 1.25.
	/// </summary>
	[Serializable]
	class ContourInput : IGearingReportable
	{
		/// <summary>
		/// Key угол профиля исходного контура α
		/// </summary>
		public DoubleUnitParameter PressureAngle { get; set; } = new DoubleUnitParameter(20, StandardUnits.Angle.Degree);

		/// <summary>
		/// Key коэффициенте радиального зазора c*0
		/// </summary>
		public DoubleParameter RadialBacklashCoefficient { get; set; } = new DoubleParameter(0.25);

		/// <summary>
		/// Key коэффициент высоты зуба исходного контура ha0*
		/// </summary>
		public DoubleParameter BoundaryToothDepthCoefficient { get; set; } = new DoubleParameter(1);

		/// <summary>
		/// Key коэффициент радиуса кривизны переходной кривой ρf0*
		/// </summary>
		public DoubleParameter FilletRadius { get; set; } = new DoubleParameter(0.38);

		/// <summary>
		/// Key коэффициент нарезаемого колеса hfP*
		/// </summary>
		public DoubleParameter HfCoefficient { get; set; } = new DoubleParameter(1.25);

        /// <summary>
        /// Initializers are skipped on deserialization, so a stream written before HfCoefficient
        /// existed leaves it null. This restores the same 1.25 a new instance gets; the other
        /// properties have no such fallback.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            if (HfCoefficient == null)
            {
                //Для совместимости со старыми версиями
                HfCoefficient = new DoubleParameter(1.25);
            }
        }

        /// <summary>
        /// The pressure angle goes in as a unit parameter, the coefficients as text via
        /// Utils.ToString, in this row order.
        /// </summary>
        public void WriteToReport(GeometricalAnalysisReport report)
        {
			report.StandardParametersTable.AddRow(Properties.Resources.IDS_PressureAngle, PressureAngle);
            report.StandardParametersTable.AddRow(Properties.Resources.IDS_RadialBacklashCoeff, Utils.ToString(RadialBacklashCoefficient));
            report.StandardParametersTable.AddRow(Properties.Resources.IDS_TipDepthCoeff, Utils.ToString(BoundaryToothDepthCoefficient));
            report.StandardParametersTable.AddRow(Properties.Resources.IDS_FilletCoeff, Utils.ToString(FilletRadius));
            report.StandardParametersTable.AddRow(Properties.Resources.IDS_BottomDepthCoeff, Utils.ToString(HfCoefficient));
        }
    }

	[Serializable]
	class RackInput
	{
		public DoubleParameter RackRadius { get; set; } = new DoubleParameter(0.28);
	}


	// Исходные данные для режущего инструмента
	[Serializable]
	class GearCutterInput
	{
		/// <summary>
		/// Both cutters default to 18 teeth and zero shift.
		/// </summary>
		public int PinionCutterTeethNumber { get; set; } = 18;
		public int GearCutterTeethNumber { get; set; } = 18;
		public DoubleParameter PinionCutterShift { get; set; } = new DoubleParameter(0);
		public DoubleParameter GearCutterShift { get; set; } = new DoubleParameter(0);
	}
}
