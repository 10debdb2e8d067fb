/*
 * Builds a tab for the worm tooth-root strength coefficients. It has five numeric fields in a
 * stress frame, and a limits frame holding an enum selector for the shear endurance limit type
 * followed by three numeric fields. The constructor wires each control into its frame and into
 * DialogEvents. UpdateData syncs the numeric fields through the inherited per-field overload and
 * moves the selector value itself. It copies the selection into the input when the handler is
 * saved, and otherwise loads the input's value into the selector.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class CoefficientsToothRootStrength : WormStrengthTabBase
    {
        /// <summary>
        /// The numeric fields follow the create, add to frame, subscribe pattern. The selector
        /// below is the only non-numeric control in the tab.
        /// </summary>
        public CoefficientsToothRootStrength(DialogEvents dialogEvents) : base(dialogEvents)
        {
            FrameControl stressFrame = new FrameControl
            {
                HeaderText = Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Stress_Name
            };
            Parent.Add(stressFrame);

            ContactFactor_Yepsilon = AddNumeric(Constants.WormStrengthParametersIso.ContactFactor_Yepsilon, false);
            stressFrame.Add(ContactFactor_Yepsilon);
            dialogEvents.SubscribeToChanges(ContactFactor_Yepsilon);

            FormFactor_YF = AddNumeric(Constants.WormStrengthParametersIso.FormFactor_YF, false);
            stressFrame.Add(FormFactor_YF);
            dialogEvents.SubscribeToChanges(FormFactor_YF);

            MeanToothRootThickness_sft2 = AddNumeric(Constants.WormStrengthParametersIso.MeanToothRootThickness_sft2, false);
            stressFrame.Add(MeanToothRootThickness_sft2);
            dialogEvents.SubscribeToChanges(MeanToothRootThickness_sft2);

            LeadFactor_Ygamma = AddNumeric(Constants.WormStrengthParametersIso.LeadFactor_Ygamma, false);
            stressFrame.Add(LeadFactor_Ygamma);
            dialogEvents.SubscribeToChanges(LeadFactor_Ygamma);

            RimThicknessFactor_YK = AddNumeric(Constants.WormStrengthParametersIso.RimThicknessFactor_YK, false);
            stressFrame.Add(RimThicknessFactor_YK);
            dialogEvents.SubscribeToChanges(RimThicknessFactor_YK);


            // The limits frame comes second and opens with the selector, so the type choice
            // appears above the values it relates to.
            FrameControl limitsFrame = new FrameControl
            {
                HeaderText = Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Limits_Name
            };
            Parent.Add(limitsFrame);

            // Add returns the control it was given, typed as WormShearEnduranceLimitTypeSelect,
            // which lets the frame insertion and the property assignment share one line.
            ShearEnduranceLimitType = limitsFrame.Add(new WormShearEnduranceLimitTypeSelect());
            // The cast makes overload resolution pick the SelectControl form of SubscribeToChanges
            // for this control.
            dialogEvents.SubscribeToChanges((SelectControl)ShearEnduranceLimitType);

            ShearEnduranceLimit_tauFlimT = AddNumeric(Constants.WormStrengthParametersIso.ShearEnduranceLimit_tauFlimT, false);
            limitsFrame.Add(ShearEnduranceLimit_tauFlimT);
            dialogEvents.SubscribeToChanges(ShearEnduranceLimit_tauFlimT);

            LifeFactor_YNL = AddNumeric(Constants.WormStrengthParametersIso.LifeFactor_YNL, false);
            limitsFrame.Add(LifeFactor_YNL);
            dialogEvents.SubscribeToChanges(LifeFactor_YNL);

            ShearStressLimitAtToothRoot_tauFG = AddNumeric(Constants.WormStrengthParametersIso.ShearStressLimitAtToothRoot_tauFG, false);
            limitsFrame.Add(ShearStressLimitAtToothRoot_tauFG);
            dialogEvents.SubscribeToChanges(ShearStressLimitAtToothRoot_tauFG);
        }

        internal NumericInputControl ContactFactor_Yepsilon { get; }
        internal NumericInputControl FormFactor_YF { get; }
        internal NumericInputControl MeanToothRootThickness_sft2 { get; }
        internal NumericInputControl LeadFactor_Ygamma { get; }
        internal NumericInputControl RimThicknessFactor_YK { get; }
        /// <summary>
        /// Holds an enum selection rather than a number, so UpdateData handles it by hand instead
        /// of through the numeric overload.
        /// </summary>
        internal WormShearEnduranceLimitTypeSelect ShearEnduranceLimitType { get; }
        internal NumericInputControl ShearEnduranceLimit_tauFlimT { get; }
        internal NumericInputControl LifeFactor_YNL { get; }
        internal NumericInputControl ShearStressLimitAtToothRoot_tauFG { get; }

        /// <summary>
        /// The steps follow the field order in the constructor. The selector is synced between the
        /// stress fields and the limit fields.
        /// </summary>
        public override void UpdateData(WormDialogHandler handler)
        {
            StrengthInputCoeffToothRootStrength input = handler.Input.StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab;
            bool isSaved = handler.IsSaved;

            var toothRootStrengthOutputWindow = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Coefficient.ToothRootStrengthTab;

            // A missing output window ends the call early. The selector is skipped too, so a saved
            // selection is not written to the input on that call.
            if (toothRootStrengthOutputWindow == null)
            {
                return;
            }

            UpdateData(ContactFactor_Yepsilon, input.ContactFactor_Yepsilon, toothRootStrengthOutputWindow.ContactFactor_Yepsilon, isSaved);
            UpdateData(FormFactor_YF, input.FormFactor_YF, toothRootStrengthOutputWindow.FormFactor_YF, isSaved);
            UpdateData(MeanToothRootThickness_sft2, input.MeanToothRootThickness_sft2, toothRootStrengthOutputWindow.MeanToothRootThickness_sft2, isSaved);
            UpdateData(LeadFactor_Ygamma, input.LeadFactor_Ygamma, toothRootStrengthOutputWindow.LeadFactor_Ygamma, isSaved);
            UpdateData(RimThicknessFactor_YK, input.RimThicknessFactor_YK, toothRootStrengthOutputWindow.RimThicknessFactor_YK, isSaved);

            // When saved, the selection on screen is written into the input. When not saved, the
            // input's stored type is pushed into the control with Load.
            if (isSaved)
            {
                input.ShearEnduranceLimitType = ShearEnduranceLimitType.SelectedEnum;
            }
            else
            {
                ShearEnduranceLimitType.Load(input.ShearEnduranceLimitType);
            }

            // The remaining limit fields sync after the selector, using the same isSaved flag.
            UpdateData(ShearEnduranceLimit_tauFlimT, input.ShearEnduranceLimit_tauFlimT, toothRootStrengthOutputWindow.ShearEnduranceLimit_tauFlimT, isSaved);
            UpdateData(LifeFactor_YNL, input.LifeFactor_YNL, toothRootStrengthOutputWindow.LifeFactor_YNL, isSaved);
            UpdateData(ShearStressLimitAtToothRoot_tauFG, input.ShearStressLimitAtToothRoot_tauFG, toothRootStrengthOutputWindow.ShearStressLimitAtToothRoot_tauFG, isSaved);
        }

        /// <summary>
        /// Returns the localized caption resource used as this tab's name.
        /// </summary>
        public override string GetName()
        {
            return Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Name;
        }
    }
}
