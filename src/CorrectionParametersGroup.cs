/*
 * Group for the correction inputs: an optional user center distance, optional external diameters
 * for pinion and gear, and the chamfer settings. Each numeric field uses its lock state as an
 * override switch. Off means the user's value is used; On means the field shows a computed value
 * and has no variable. LoadData fills the fields from DialogData, and LoadDataFromControls writes
 * them back. LoadFromIntermediate refreshes only the locked fields from newly computed gear data.
 * Value edits raise input-changed, and lock toggles ask IControlsData to recompute availability.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units.StandardUnits;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Contrls for "Correction data" group.
    /// Данные расчета коррекции.
    /// </summary>
    class CorrectionParametersGroup : GroupControl
    {
        /// <summary>
        /// Shared dialog coordinator; the event handlers report value edits and lock changes
        /// through it.
        /// </summary>
        readonly IControlsData _controlsData;

        /// <summary>
        /// Неокруглённое межосевое расстояние.
        /// </summary>
        public NumericInputControl UserCenterDistanceControl { get; private set; }

        /// <summary>
        /// Внешний диаметр шестерни (последующих расчетов внешнего и внутреннего зацеплений)
        /// </summary>
        public NumericInputControl PinionExternalDiameterControl { get; private set; }

        /// <summary>
        /// Внешний диаметр колеса (последующих расчетов внешнего и внутреннего зацеплений)
        /// </summary>
        public NumericInputControl GearExternalDiameterControl { get; private set; }

        /// <summary>
        /// Снятие фаски.
        /// </summary>
        public ChamferGroup ChamferGroup { get; private set; }

        public CorrectionParametersGroup(IControlsData controlsData)
        {
            _controlsData = controlsData;

            // Starts locked, so it shows the computed distance. Only this field sets
            // AllowVariable, and it sets no unit, while both diameter fields use millimetres.
            UserCenterDistanceControl = new NumericInputControl
            {
                Label = Resources.IDS_CenterDistanceChange,
                HintText = Resources.IDS_AnalysisCorrectedCenterDistance,
                LockBehavior = ControlLockBehavior.Hides,
                LockMode = ToolVisibility.NotVisible,
                LockState = CheckState.On,
                AllowVariable = true,
            };
            Children.Add(UserCenterDistanceControl);

            PinionExternalDiameterControl = new NumericInputControl
            {
                Label = Resources.IDS_ExternalDiameterPinion,
                LockBehavior = ControlLockBehavior.Hides,
                LockMode = ToolVisibility.NotVisible,
                LockState = CheckState.On,
                Unit = StandardUnits.Length.Millimeter,
            };
            Children.Add(PinionExternalDiameterControl);

            GearExternalDiameterControl = new NumericInputControl
            {
                LockBehavior = ControlLockBehavior.Hides,
                LockMode = ToolVisibility.NotVisible,
                LockState = CheckState.On,
                Label = Resources.IDS_ExternalDiameterGear,
                Unit = StandardUnits.Length.Millimeter,
            };
            Children.Add(GearExternalDiameterControl);

            ChamferGroup = new ChamferGroup(controlsData);
            Children.Add(ChamferGroup);

            // The chamfer group wires its own events, so handlers are attached here only to the
            // three numeric fields.
            SetupHandlers(UserCenterDistanceControl);
            SetupHandlers(PinionExternalDiameterControl);
            SetupHandlers(GearExternalDiameterControl);
        }

        private void SetupHandlers(NumericInputControl control)
        {
            control.LockedChanged += OnLockedChanged;
            control.ValueChanged += OnValueChanged;
        }

        private void OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            _controlsData.TriggerInputChanged();
        }

        private void OnLockedChanged(object sender, LockedChangedEventArgs e)
        {
            _controlsData.UpdateAvailability();
        }

        public void LoadData(DialogData data)
        {
            using(UserCenterDistanceControl.SuppressEvents())
            {
                // When unlocked, the value and variable are loaded through Set. When locked, the
                // field shows the computed center distance and its Variable is cleared.
                if (data.UseUserCenterDistance)
                {
                    UserCenterDistanceControl.LockState = CheckState.Off;
                    UserCenterDistanceControl.Set(data.UserCenterDistance);
                }
                else
                {
                    UserCenterDistanceControl.LockState = CheckState.On;
                    UserCenterDistanceControl.Value = data.CenterDistance.Value;
                    UserCenterDistanceControl.Variable = null;
                }
                // The range depends on the mesh type. With a computed distance of 80, internal
                // meshing gives [0, 80] and external meshing gives [80, double.MaxValue], so the
                // user distance can only shrink or only grow.
                if (data.Type == Type.Internal)
                {
                    UserCenterDistanceControl.SetRange(0, data.CenterDistance.Value);
                }
                else
                {
                    UserCenterDistanceControl.SetRange(data.CenterDistance.Value, double.MaxValue);
                }
            }
            // The diameters get no range. When a diameter is locked, only its variable is cleared
            // and the shown value stays as it is until LoadFromIntermediate supplies the computed
            // one.
            using (PinionExternalDiameterControl.SuppressEvents())
            {
                if (data.UserInputDaPinion)
                {
                    PinionExternalDiameterControl.LockState = CheckState.Off;
                    PinionExternalDiameterControl.Set(data.UserDaPinion);
                }
                else
                {
                    PinionExternalDiameterControl.LockState = CheckState.On;
                    PinionExternalDiameterControl.Variable = null;
                }
            }
            using (GearExternalDiameterControl.SuppressEvents())
            {
                if (data.UserInputDaGear)
                {
                    GearExternalDiameterControl.LockState = CheckState.Off;
                    GearExternalDiameterControl.Set(data.UserDaGear);
                }
                else
                {
                    GearExternalDiameterControl.LockState = CheckState.On;
                    GearExternalDiameterControl.Variable = null;
                }
            }

            ChamferGroup.LoadData(data);
        }

        internal void LoadDataFromControls(DialogData data)
        {
            // Values are copied for every field whatever its lock state; the paired flags record
            // whether each field was unlocked.
            data.UserCenterDistance.SetValue(UserCenterDistanceControl);
            data.UseUserCenterDistance = UserCenterDistanceControl.LockState == CheckState.Off;
            data.UserInputDaPinion = PinionExternalDiameterControl.LockState == CheckState.Off;
            data.UserDaPinion.SetValue(PinionExternalDiameterControl);
            data.UserInputDaGear = GearExternalDiameterControl.LockState == CheckState.Off;
            data.UserDaGear.SetValue(GearExternalDiameterControl);
            ChamferGroup.LoadDataFromControls(data);
        }

        /// <summary>
        /// Refreshes from computed gearData. The center-distance range is reset as in LoadData, and
        /// only locked fields are overwritten, so values typed into unlocked fields are kept
        /// through a recalculation.
        /// </summary>
        internal void LoadFromIntermediate(GearData gearData, DialogData data)
        {
            using(UserCenterDistanceControl.SuppressEvents())
            {
                if (data.Type == Type.Internal)
                {
                    UserCenterDistanceControl.SetRange(0, data.CenterDistance.Value);
                }
                else
                {
                    UserCenterDistanceControl.SetRange(data.CenterDistance.Value, double.MaxValue);
                }
                if (UserCenterDistanceControl.LockState == CheckState.On)
                {
                    UserCenterDistanceControl.Value = data.CenterDistance.Value;
                    UserCenterDistanceControl.Variable = null;
                }
            }
            using(PinionExternalDiameterControl.SuppressEvents())
            {
                if (PinionExternalDiameterControl.LockState == CheckState.On)
                {
                    // Da1 feeds the pinion field and Da2 the gear field.
                    PinionExternalDiameterControl.Value = gearData.ExternalInternalDiameters.Da1;
                    PinionExternalDiameterControl.Variable = null;
                }
            }
            using(GearExternalDiameterControl.SuppressEvents())
            {
                if (GearExternalDiameterControl.LockState == CheckState.On)
                {
                    GearExternalDiameterControl.Value = gearData.ExternalInternalDiameters.Da2;
                    GearExternalDiameterControl.Variable = null;
                }
            }
            ChamferGroup.LoadFromIntermediate(data);
        }

        /// <summary>
        /// Only the chamfer group is asked to update its availability; the numeric fields are not
        /// changed here.
        /// </summary>
        internal void UpdateAvailability()
        {
            ChamferGroup.UpdateAvailability();
        }
    }
}
