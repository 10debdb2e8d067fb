/*
 * Holds the worm-wheel outside diameter, throat form radius and chamfer inputs, and fills those
 * the user has not set from computed geometry. LoadIntermediate reads the standard geometrical
 * parameters. The two lengths are replaced by computed values unless their UseValue flag is set.
 * With chamfers enabled and IsAutoChamfer on, the worm-side chamfer is taken from the computed
 * chamfer when that result is marked correct. Finally the chamfer parameters are told which bodies
 * are built, through ConvertBuildType.
 */
using SelroLia.Model.Units;
using SelroLia.TypeConverters;

namespace SelroLia.Gears.Plugin.Worm
{
    public class CorrectionInput
    {
        public DoubleDefaultUnitParameter WheelOutsideDiameter { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter ThroatFormRadius { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

        public ChamferParameters ChamferParameters { get; set; } = new ChamferParameters();

        public bool IsAutoChamfer { get; set; } = true;

        public CorrectionInput()
        {
            ChamferParameters.SameAsPinionGearParameters = false;
        }

        internal void LoadIntermediate(ComputedWormData computedWormData, WormGearInput wormGearInput)
        {
            // The null-conditional only guards against a null computedWormData. In that case
            // wormSGP is null and the method returns, leaving the chamfers untouched as well.
            WormStandardGeometricalParameters wormSGP = computedWormData?.WormGearData.WormStandardGeometricalParameters;

            if (wormSGP == null)
            {
                return;
            }

            // A value the user switched to UseValue is kept; otherwise the computed de2 replaces
            // whatever was there before.
            if (!WheelOutsideDiameter.UseValue)
            {
                WheelOutsideDiameter.Set(wormSGP.DiameterAndRadius.OutsideDiameter_de2.Value);
            }

            if (!ThroatFormRadius.UseValue)
            {
                ThroatFormRadius.Set(wormSGP.DiameterAndRadius.ThroatFormRadius_rg2.Value);
            }

            // Automatic chamfer makes PinionRight symmetrical even when the computed chamfer is
            // not marked correct and nothing else is copied.
            if (this.ChamferParameters.Enabled && IsAutoChamfer)
            {
                this.ChamferParameters.PinionRight.IsSymmetrical = true;

                WormStandardGeometricalParameters.CalculationChamfers gpccs = wormSGP.WormCalculationChamfer;
                if (gpccs.CalculationChamferIsCorrect)
                {
                    this.ChamferParameters.Pinion.Angle.Set(gpccs.Angle);

                    this.ChamferParameters.Pinion.FirstOffset.Set(gpccs.Offset1);

                    this.ChamferParameters.Pinion.ChamferType = gpccs.TypeChamfers;
                }
            }

            // Runs on every load, whether or not chamfers are enabled.
            this.ChamferParameters.LoadIntermediate(ConvertBuildType(wormGearInput.GeometryInput.WormBuildType), SelroLia.Gears.Plugin.GearEditMode.Full);
        }

        /// <summary>
        /// Worm maps to Pinion and Wheel to Gear. Any other value falls back to building both, the
        /// same as WormAndWheel.
        /// </summary>
        private BuildType3D ConvertBuildType(WormBuildType buildType)
        {
            switch (buildType)
            {
                case WormBuildType.WormAndWheel:
                    return BuildType3D.PinionAndGear;

                case WormBuildType.Worm:
                    return BuildType3D.Pinion;

                case WormBuildType.Wheel:
                    return BuildType3D.Gear;

                default:
                    return BuildType3D.PinionAndGear;
            }
        }

        public void Assign(CorrectionInput other)
        {
            ChamferParameters.Assign(other.ChamferParameters);
            IsAutoChamfer = other.IsAutoChamfer;
        }
    }
}
