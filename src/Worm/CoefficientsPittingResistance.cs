/*
 * Builds a tab of eleven numeric inputs for the worm pitting-resistance coefficients and keeps
 * them in step with the handler's data. The fields sit in two groups: four in a stress frame and
 * seven in a stress-limit frame. The constructor creates each control, places it in its frame and
 * registers it with DialogEvents. UpdateData then pairs each control with the member of the same
 * name on the tab's input object and on the computed output window. It passes the handler's save
 * flag to the inherited per-field UpdateData overload for every pair.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class CoefficientsPittingResistance : WormStrengthTabBase
    {
        /// <summary>
        /// Every field goes through the same three steps: it is created by AddNumeric, added to its
        /// frame, and passed to dialogEvents.SubscribeToChanges. Adding a field takes all three
        /// steps, plus a property below and a call in UpdateData.
        /// </summary>
        public CoefficientsPittingResistance(DialogEvents dialogEvents) : base(dialogEvents)
        {
            FrameControl stressFrame = new FrameControl
            {
                HeaderText = Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_Stress_Name
            };
            // The stress frame is attached to Parent before the limit frame is created, so it is
            // the first of the two frames added.
            Parent.Add(stressFrame);

            WheelElasticityModulus_E2 = AddNumeric(Constants.WormStrengthParametersIso.WheelElasticityModulus_E2, false);
            stressFrame.Add(WheelElasticityModulus_E2);
            dialogEvents.SubscribeToChanges(WheelElasticityModulus_E2);

            WheelPoissonRatio_nu2 = AddNumeric(Constants.WormStrengthParametersIso.WheelPoissonRatio_nu2, false);
            stressFrame.Add(WheelPoissonRatio_nu2);
            dialogEvents.SubscribeToChanges(WheelPoissonRatio_nu2);

            ElasticityEquivalentModulus_Ered = AddNumeric(Constants.WormStrengthParametersIso.ElasticityEquivalentModulus_Ered, false);
            stressFrame.Add(ElasticityEquivalentModulus_Ered);
            dialogEvents.SubscribeToChanges(ElasticityEquivalentModulus_Ered);

            MeanHertzianStress_pstarm = AddNumeric(Constants.WormStrengthParametersIso.MeanHertzianStress_pstarm, false);
            stressFrame.Add(MeanHertzianStress_pstarm);
            dialogEvents.SubscribeToChanges(MeanHertzianStress_pstarm);

            // The second group holds the seven limit-related fields that follow, ending with the
            // mean contact stress limit.
            FrameControl limitFrame = new FrameControl
            {
                HeaderText = Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_StressLimit_Name
            };
            Parent.Add(limitFrame);

            PittingStrength_SigmaHlimT = AddNumeric(Constants.WormStrengthParametersIso.PittingStrength_SigmaHlimT, false);
            limitFrame.Add(PittingStrength_SigmaHlimT);
            dialogEvents.SubscribeToChanges(PittingStrength_SigmaHlimT);

            LifeFactor_Zh = AddNumeric(Constants.WormStrengthParametersIso.LifeFactor_Zh, false);
            limitFrame.Add(LifeFactor_Zh);
            dialogEvents.SubscribeToChanges(LifeFactor_Zh);

            VelocityFactor_Zv = AddNumeric(Constants.WormStrengthParametersIso.VelocityFactor_Zv, false);
            limitFrame.Add(VelocityFactor_Zv);
            dialogEvents.SubscribeToChanges(VelocityFactor_Zv);

            SizeFactor_Zs = AddNumeric(Constants.WormStrengthParametersIso.SizeFactor_Zs, false);
            limitFrame.Add(SizeFactor_Zs);
            dialogEvents.SubscribeToChanges(SizeFactor_Zs);

            GearRatioFactor_Zu = AddNumeric(Constants.WormStrengthParametersIso.GearRatioFactor_Zu, false);
            limitFrame.Add(GearRatioFactor_Zu);
            dialogEvents.SubscribeToChanges(GearRatioFactor_Zu);

            LubricantFactor_Zoil = AddNumeric(Constants.WormStrengthParametersIso.LubricantFactor_Zoil, false);
            limitFrame.Add(LubricantFactor_Zoil);
            dialogEvents.SubscribeToChanges(LubricantFactor_Zoil);

            MeanContactStressLimit_SigmaHG = AddNumeric(Constants.WormStrengthParametersIso.MeanContactStressLimit_SigmaHG, false);
            limitFrame.Add(MeanContactStressLimit_SigmaHG);
            dialogEvents.SubscribeToChanges(MeanContactStressLimit_SigmaHG);
        }

        /// <summary>
        /// These properties are getter-only and assigned once in the constructor, so every
        /// UpdateData call works on the same control instances.
        /// </summary>
        internal NumericInputControl WheelElasticityModulus_E2 { get; }
        internal NumericInputControl WheelPoissonRatio_nu2 { get; }
        internal NumericInputControl ElasticityEquivalentModulus_Ered { get; }
        internal NumericInputControl MeanHertzianStress_pstarm { get; }
        internal NumericInputControl PittingStrength_SigmaHlimT { get; }
        internal NumericInputControl LifeFactor_Zh { get; }
        internal NumericInputControl VelocityFactor_Zv { get; }
        internal NumericInputControl SizeFactor_Zs { get; }
        internal NumericInputControl GearRatioFactor_Zu { get; }
        internal NumericInputControl LubricantFactor_Zoil { get; }
        internal NumericInputControl MeanContactStressLimit_SigmaHG { get; }

        /// <summary>
        /// The input section for this tab comes from the handler's IsoAndDin coefficient input. The
        /// isSaved flag is read once and handed unchanged to every per-field call.
        /// </summary>
        public override void UpdateData(WormDialogHandler handler)
        {
            StrengthInputCoeffPittingResistance input = handler.Input.StrengthInput.IsoAndDin.Coeff.PittingResistanceTab;
            bool isSaved = handler.IsSaved;

            // The computed values for the same tab come from the coefficient output windows of the
            // ISO/DIN strength results.
            var pittingResistanceOutputWindow = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Coefficient.PittingResistanceTab;

            // When no output window has been computed, the method returns before any field is
            // touched. Neither the input object nor the controls change on that call, whichever
            // way isSaved is set.
            if (pittingResistanceOutputWindow == null)
            {
                return;
            }

            // These calls run in the same order as the constructor. Each one names the same member
            // on the control, the input and the output window, so a mismatch here would pair the
            // wrong values.
            UpdateData(WheelElasticityModulus_E2, input.WheelElasticityModulus_E2, pittingResistanceOutputWindow.WheelElasticityModulus_E2, isSaved);
            UpdateData(WheelPoissonRatio_nu2, input.WheelPoissonRatio_nu2, pittingResistanceOutputWindow.WheelPoissonRatio_nu2, isSaved);
            UpdateData(ElasticityEquivalentModulus_Ered, input.ElasticityEquivalentModulus_Ered, pittingResistanceOutputWindow.ElasticityEquivalentModulus_Ered, isSaved);
            UpdateData(MeanHertzianStress_pstarm, input.MeanHertzianStress_pstarm, pittingResistanceOutputWindow.MeanHertzianStress_pstarm, isSaved);
            UpdateData(PittingStrength_SigmaHlimT, input.PittingStrength_SigmaHlimT, pittingResistanceOutputWindow.PittingStrength_SigmaHlimT, isSaved);
            UpdateData(LifeFactor_Zh, input.LifeFactor_Zh, pittingResistanceOutputWindow.LifeFactor_Zh, isSaved);
            UpdateData(VelocityFactor_Zv, input.VelocityFactor_Zv, pittingResistanceOutputWindow.VelocityFactor_Zv, isSaved);
            UpdateData(SizeFactor_Zs, input.SizeFactor_Zs, pittingResistanceOutputWindow.SizeFactor_Zs, isSaved);
            UpdateData(GearRatioFactor_Zu, input.GearRatioFactor_Zu, pittingResistanceOutputWindow.GearRatioFactor_Zu, isSaved);
            UpdateData(LubricantFactor_Zoil, input.LubricantFactor_Zoil, pittingResistanceOutputWindow.LubricantFactor_Zoil, isSaved);
            UpdateData(MeanContactStressLimit_SigmaHG, input.MeanContactStressLimit_SigmaHG, pittingResistanceOutputWindow.MeanContactStressLimit_SigmaHG, isSaved);
        }

        /// <summary>
        /// Returns the localized caption resource used as this tab's name.
        /// </summary>
        public override string GetName()
        {
            return Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_Name;
        }
    }
}
