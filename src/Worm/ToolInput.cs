/*
 * Holds tool pressure angles and grinding wheel sizes entered by the user, plus six values read
 * back from the computed GOST tool rack. LoadIntermediate fills the six only when the geometry is
 * calculated to Gost19650. Under any other WormCalcStandard they keep their previous values, which
 * start at zero.
 */
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
    public class ToolInput
    {
        /// <summary>
        /// Both tool angles start at 20 degrees, and LoadIntermediate changes neither of them.
        /// </summary>
        public DoubleUnitParameter ToolNormalPressureAngle { get; set; } = new DoubleUnitParameter(20, StandardUnits.Angle.Degree);

        public DoubleUnitParameter ToolTransversePressureAngle { get; set; } = new DoubleUnitParameter(20, StandardUnits.Angle.Degree);

        public DoubleUnitParameter GrindingWheelOutsideDiameter { get; set; } = new DoubleUnitParameter(100, StandardUnits.Length.Millimeter);

        public DoubleUnitParameter GrindingWheelCurvatureRadius { get; set; } = new DoubleUnitParameter(100, StandardUnits.Length.Millimeter);

        public DoubleDefaultVarParameter DepthCoeff { get; set; } = new DoubleDefaultVarParameter(0);

        public DoubleDefaultVarParameter AddendumCoeff { get; set; } = new DoubleDefaultVarParameter(0);

        public DoubleDefaultVarParameter ThicknessCoeff { get; set; } = new DoubleDefaultVarParameter(0);

        public DoubleDefaultVarParameter CurvatureCoeff { get; set; } = new DoubleDefaultVarParameter(0);

        public DoubleDefaultVarParameter DiameterQuotient { get; set; } = new DoubleDefaultVarParameter(0);

        public DoubleDefaultVarParameter TeethNumber { get; set; } = new DoubleDefaultVarParameter(0);

        internal void LoadIntermediate(ComputedWormData data, WormGearInput input)
        {
            // The check is made on WormGearInput rather than on the computed data, so the computed
            // ToolGost section is read only under this standard.
            if (input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
            {
                WormStandardGeometricalParameters.ToolBasicRackGostParam toolgars = data.WormGearData.WormStandardGeometricalParameters.ToolGost;

                DepthCoeff.Load(toolgars.DepthCoeff_star_h1);

                AddendumCoeff.Load(toolgars.AddendumCoeff_star_ha1);

                ThicknessCoeff.Load(toolgars.ThicknessCoeff_star_s);

                CurvatureCoeff.Load(toolgars.CurvatureCoeff_star_rof1);

                DiameterQuotient.Load(toolgars.DiameterQuotient_q0);

                TeethNumber.Load(toolgars.TeethNumber_z10);
            }
        }
    }
}
