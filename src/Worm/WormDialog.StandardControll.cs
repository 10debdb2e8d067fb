/*
 * Builds the standard-control section of the worm dialog: a select for the standard, one group of
 * inputs for GOST, one for DIN, and a button, all wired to the shared DialogEvents. UpdateData on
 * the outer dialog first writes or loads the chosen standard, then passes the same
 * WormDialogHandler to the GOST and DIN groups, which sync their own inputs. On a load pass
 * (IsSaved false), each sub-group shows itself only when the stored standard matches it, and the
 * button is enabled only in nominal tolerance mode.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormStandardControllDialog
    {
        /// <summary>
        /// The constructor replaces the initializer's group with the one that holds the controls,
        /// so callers see the populated group.
        /// </summary>
        internal GroupControl Parent { get; } = new GroupControl();

        internal StandardControllSelect StandardControllSelect { get; }
        internal WormStandardControllGostDialog Gost { get; }
        internal WormStandardControllDinDialog Din { get; }
        internal ButtonControl ParamsButton { get; }

        public WormStandardControllDialog(DialogEvents dialogEvents)
        {
            // The order of the Add calls sets the layout: select, GOST group, DIN group, then the
            // button in a compact grid aligned right.
            var groupControl = new GroupControl();
            StandardControllSelect = groupControl.Add(new StandardControllSelect());
            dialogEvents.SubscribeToChanges(StandardControllSelect);

            Gost = new WormStandardControllGostDialog(dialogEvents);
            groupControl.Add(Gost.Parent);

            Din = new WormStandardControllDinDialog(dialogEvents);
            groupControl.Add(Din.Parent);

            ParamsButton = new ButtonControl() { Text = Resources.IDS_WormGearing_StandardControll_Button_Name };
            // HorizontalAlignment is set on the wrapper returned by Add, not on the button itself.
            groupControl.Add(SelroLiaUtils.GetCompactHorizontalGridControl(ParamsButton)).HorizontalAlignment = HorizontalAlignment.Right;
            dialogEvents.SubscribeToChanges(ParamsButton);

            Parent = groupControl;
        }

        internal void UpdateData(WormDialogHandler handler)
        {
            // Computed before the branch but used only on the load path, where it sets whether the
            // button is enabled.
            var isNominalMode = handler.Input.GeometryInput.ToleranceCalcType == ToleranceCalcType.Nominal;
            if (handler.IsSaved)
            {
                // On save, only the select's value is written; the button state and group
                // visibility stay as they are until the next load pass.
                handler.Input.StandardControllInput.Standard = StandardControllSelect.SelectedEnum;
            }
            else
            {
                StandardControllSelect.Load(handler.Input.StandardControllInput.Standard);
                // Enabled exactly when ToleranceCalcType is Nominal; the ternary yields the same
                // value as isNominalMode.
                ParamsButton.IsEnabled = isNominalMode ? true : false;
            }
            // Both sub-groups are synced on every call, whatever standard is selected, so values
            // in the hidden group are still saved and loaded.
            Gost.UpdateData(handler);
            Din.UpdateData(handler);
        }
    }
    
    internal class WormStandardControllGostDialog
    {
        internal GroupControl Parent { get; } = new GroupControl();

        public NumericInputControl RollDiameter_D { get; }

        /// <summary>
        /// A single millimetre input that accepts variables; its LockMode and LockBehavior match
        /// those of the DIN inputs.
        /// </summary>
        internal WormStandardControllGostDialog(DialogEvents dialogEvents)
        {
            var gosGroupControl = new GroupControl();
            RollDiameter_D = gosGroupControl.Add(new NumericInputControl
            {
                Label = Resources.IDS_WormGearing_StandardControll_Gost_RollDiameter_D,
                AllowVariable = true,
                Unit = Units.StandardUnits.Length.Millimeter,
                LockMode = ToolVisibility.VisibleAndEnabled,
                LockBehavior = ControlLockBehavior.Inactive
            });
            dialogEvents.SubscribeToChanges(RollDiameter_D);

            Parent = gosGroupControl;
        }

        internal void UpdateData(WormDialogHandler handler)
        {
            RollDiameter_D.UpdateData(handler.Input.StandardControllInput.Gost.RollDiameter_D, handler.IsSaved);
            if (!handler.IsSaved)
            {
                // Visibility follows the standard stored in Input, not the select itself, so after
                // the user changes the select the group switches only when a later load pass runs.
                Parent.IsVisible = handler.Input.StandardControllInput.Standard == WormStandardParametersType.Gost;
            }
        }
    }
    
    internal class WormStandardControllDinDialog
    {
        internal GroupControl Parent { get; } = new GroupControl();
        
        public NumericInputControl HeightChord_h { get; }
        public NumericInputControl HeightChordWheel_h { get; }
        public NumericInputControl RollDiameter_D { get; }
        public NumericInputControl RollDiameterWheel_D { get; }
        public NumericInputControl WheelMeasureTeethNumber_k { get; }

        internal WormStandardControllDinDialog(DialogEvents dialogEvents)
        {
            // Four millimetre inputs accept variables; the teeth-number input has no unit and no
            // AllowVariable, and its lock checkbox carries a flag handled in UpdateData.
            var dinGroupControl = new GroupControl();
            HeightChord_h = dinGroupControl.Add(new NumericInputControl
            {
                Label = Resources.IDS_WormGearing_StandardControll_Din_HeightChord_h,
                AllowVariable = true,
                Unit = Units.StandardUnits.Length.Millimeter,
                LockMode = ToolVisibility.VisibleAndEnabled,
                LockBehavior = ControlLockBehavior.Inactive
            });
            dialogEvents.SubscribeToChanges(HeightChord_h);
            
            HeightChordWheel_h = dinGroupControl.Add(new NumericInputControl
            {
                Label = Resources.IDS_WormGearing_StandardControll_Din_HeightChordWheel_h,
                AllowVariable = true,
                Unit = Units.StandardUnits.Length.Millimeter,
                LockMode = ToolVisibility.VisibleAndEnabled,
                LockBehavior = ControlLockBehavior.Inactive
            });
            dialogEvents.SubscribeToChanges(HeightChordWheel_h);
            
            RollDiameter_D = dinGroupControl.Add(new NumericInputControl
            {
                Label = Resources.IDS_WormGearing_StandardControll_Din_RollDiameter_D,
                AllowVariable = true,
                Unit = Units.StandardUnits.Length.Millimeter,
                LockMode = ToolVisibility.VisibleAndEnabled,
                LockBehavior = ControlLockBehavior.Inactive
            });
            dialogEvents.SubscribeToChanges(RollDiameter_D);
            
            RollDiameterWheel_D = dinGroupControl.Add(new NumericInputControl
            {
                Label = Resources.IDS_WormGearing_StandardControll_Din_RollDiameterWheel_D,
                AllowVariable = true,
                Unit = Units.StandardUnits.Length.Millimeter,
                LockMode = ToolVisibility.VisibleAndEnabled,
                LockBehavior = ControlLockBehavior.Inactive
            });
            dialogEvents.SubscribeToChanges(RollDiameterWheel_D);
            
            WheelMeasureTeethNumber_k = dinGroupControl.Add(new NumericInputControl
            {
                Label = Resources.IDS_WormGearing_StandardControll_Din_WheelMeasureTeethNumber_k,
                LockMode = ToolVisibility.VisibleAndEnabled,
                LockBehavior = ControlLockBehavior.Inactive
            });
            dialogEvents.SubscribeToChanges(WheelMeasureTeethNumber_k); 
            
            Parent = dinGroupControl;
        }

        internal void UpdateData(WormDialogHandler handler)
        {
            var standardControl = handler.Input.StandardControllInput.Din;
            HeightChord_h.UpdateData(standardControl.HeightChord_h, handler.IsSaved);
            HeightChordWheel_h.UpdateData(standardControl.HeightChordWheel_h, handler.IsSaved);
            RollDiameter_D.UpdateData(standardControl.RollDiameter_D, handler.IsSaved);
            RollDiameterWheel_D.UpdateData(standardControl.RollDiameterWheel_D, handler.IsSaved);
            WheelMeasureTeethNumber_k.UpdateData(standardControl.WheelMeasureTeethNumber_k, handler.IsSaved);

            // Lock state and UserTeethNumber_k are inverses, with Unchecked meaning the user value
            // is used. Saving Unchecked gives true and any other state gives false; loading true
            // sets Unchecked and false sets Checked, so a round trip keeps the flag.
            if (handler.IsSaved)
            {
                handler.Input.StandardControllInput.Din.UserTeethNumber_k = WheelMeasureTeethNumber_k.LockState == CheckState.Unchecked;
            }
            else
            {
                using (WheelMeasureTeethNumber_k.SuppressEvents())
                {
                    WheelMeasureTeethNumber_k.LockState = standardControl.UserTeethNumber_k ? CheckState.Unchecked : CheckState.Checked;
                }
            }

            // A separate load-only check after the lock-state sync: like the GOST group, the DIN
            // group shows only when the stored standard is Din.
            if (!handler.IsSaved)
            {
                Parent.IsVisible = handler.Input.StandardControllInput.Standard == WormStandardParametersType.Din;
            }
        }
    }

    internal class StandardControllSelect : EnumSelectControl<WormStandardParametersType>
    {
        /// <summary>
        /// Unlike the other selects, this one also passes an item list from
        /// EnumItemUtils.GetWormStandardParameters to the base constructor alongside the
        /// description function.
        /// </summary>
        public StandardControllSelect() : base(EnumNamesExtensions.GetDescription, EnumItemUtils.GetWormStandardParameters())
        {
            Label = Resources.IDS_WormGearing_StandardControll_Type;
        }
    }
}
