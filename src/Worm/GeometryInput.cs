/*
 * Holds the enum selections that choose the calculation standard, profile type and module handling
 * for a worm gear, plus the module value itself, which starts at 4.
 */
using SelroLia.Model.Features;
using SelroLia.Model.Serialization;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
    public class GeometryInput
    {
        #region Properties

        public WormBuildType WormBuildType { get; set; }

        public ToleranceCalcType ToleranceCalcType { get; set; }

        public WormCalcStandard WormCalcStandard { get; set; }

        /// <summary>Стандарт профилей червяка</summary>
        public WormProfilesType WormProfilesType { get; set; }

        /// <summary>Стандарт профилей червяка</summary>
        public WormProfilesTypeGost WormProfilesTypeGost { get; set; }

        public WormPitchModuleInputType WormPitchModuleInputType { get; set; }

        /// <summary>Тип модуля червяка</summary>
        public WormPitchModuleType WormPitchModuleType { get; set; }

        public bool UserModule { get; set; }

        /// <summary>
        /// Yielded first by WormGearInput.GetInputParameters, so it receives the first holder id,
        /// 1000.
        /// </summary>
        public DoubleParameter Module { get; set; } = new DoubleParameter(4);

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Copies the enum selections and the UserModule flag from other. A null other throws,
        /// because its members are read without a check.
        /// </summary>
        public void Assign(GeometryInput other)
        {
            WormBuildType = other.WormBuildType;
            ToleranceCalcType = other.ToleranceCalcType;
            WormCalcStandard = other.WormCalcStandard;
            WormProfilesType = other.WormProfilesType;
            WormProfilesTypeGost = other.WormProfilesTypeGost;
            WormPitchModuleInputType = other.WormPitchModuleInputType;
            WormPitchModuleType = other.WormPitchModuleType;
            UserModule = other.UserModule;
        }
        #endregion //Methods



    }
}
