/*
 * Collects the spline precision settings for pinion and gear, the evolvent calculation type and
 * the sweep precision. It moves them to and from a GearPair's Parameters. LoadData and
 * SaveFromControls both delegate to the child controls, and each child reads or writes its own
 * part of the parameters.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Контрол для группы "Точность"
    /// </summary>
    class PrecisionParametersGroup : GroupControl
    {
        /// <summary>
        /// Группа "Точность профиля".
        /// </summary>
        public GearPrecisionGroup PinionPrecision { get; private set; }
        /// <summary>
        /// Same control type as the pinion group, bound to PrecisionParameters.Gear.
        /// </summary>
        public GearPrecisionGroup GearPrecision { get; private set; }

        /// <summary>
        /// Погрешность вычисления сетки смещений в расчете на зубчатую передачу.
        /// </summary>
        public SweepPrecisionNumericControl SweepPrecisionControl { get; private set; }

        /// <summary>
        /// Определяет, как вычисляется эвольвентный профиль: по аналитическим формулам или методом сплайнов.
        /// </summary>
        public EvolventTypeSelectControl EvolventTypeSelectControl { get; private set; }

        /// <summary>
        /// The children are added in this order: pinion, gear, evolvent type, sweep precision.
        /// </summary>
        public PrecisionParametersGroup() 
        {
            PinionPrecision = new GearPrecisionGroup
            {
                Label = Properties.Resources.IDS_PinionLabel,
            };

            Add(PinionPrecision);

            GearPrecision = new GearPrecisionGroup
            {
                Label = Properties.Resources.IDS_GearLabel,
            };

            Add(GearPrecision);

            EvolventTypeSelectControl = new EvolventTypeSelectControl();

            Add(EvolventTypeSelectControl);
            
            SweepPrecisionControl = new SweepPrecisionNumericControl();
            Add(SweepPrecisionControl);
        }

        /// <summary>
        /// The order of these calls is free, because each child touches a separate part of the
        /// parameters.
        /// </summary>
        internal void LoadData(GearPair gearPair)
        {
            var data = gearPair.Parameters;
            EvolventTypeSelectControl.SelectedEnum = data.EvolventTypeCalculation;
            SweepPrecisionControl.LoadData(gearPair);
            GearPrecision.LoadData(gearPair.Parameters.PrecisionParameters.Gear);
            PinionPrecision.LoadData(gearPair.Parameters.PrecisionParameters.Pinion);
        }

        /// <summary>
        /// GearPrecisionGroup.SaveFromControls rounds each value to an integer, so a slider value
        /// of 29.6 points is saved as 30.
        /// </summary>
        internal void SaveFromControls(GearPair gearPair)
        {
            var data = gearPair.Parameters;
            GearPrecision.SaveFromControls(gearPair.Parameters.PrecisionParameters.Gear);
            PinionPrecision.SaveFromControls(gearPair.Parameters.PrecisionParameters.Pinion);
            SweepPrecisionControl.SaveFromControls(gearPair);
            data.EvolventTypeCalculation = EvolventTypeSelectControl.SelectedEnum;
        }
    }
}
