/*
 * Shows the load results. Six quantities use ParameterPair controls: torque, power, rotational
 * speed and three force components. The sliding velocity is a single parameter. The limit columns
 * are hidden, and UpdateData fills all seven controls from the load output window.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class ResultLoadTab : WormStrengthResultTabBase
    {
        public ParameterPair Torque_T { get; }
        public ParameterPair Power_P { get; }
        public ParameterPair WormRotationalSpeed_n { get; }
        public ParameterPair TangentialForce_Ftm { get; }
        public ParameterPair TangentialForce_Fxm { get; }
        public ParameterPair TangentialForce_Frm { get; }
        public SingleParameter SlidingVelocity_vg { get; }

        public ResultLoadTab()
        {
            // Only the two limit headers are hidden here. The pinion and gear value headers stay,
            // for the paired values.
            HeaderStaticTexts.PinionLimitStatic.IsVisible = false;
            HeaderStaticTexts.GearLimitStatic.IsVisible = false;

            // Indexes 1 and 3 keep their default ratios, so both value columns remain sized while
            // the limit columns are zeroed.
            WidthRatios[2] = 0; // PinionLimit
            WidthRatios[4] = 0; // GearLimit

            // AddInfoParameters returns a ParameterPair, which covers both value columns in one
            // row.
            Torque_T = AddInfoParameters (Constants.WormStrengthParametersIso.Torque_T);
            Power_P = AddInfoParameters (Constants.WormStrengthParametersIso.Power_P);
            WormRotationalSpeed_n = AddInfoParameters (Constants.WormStrengthParametersIso.WormRotationalSpeed_n);
            TangentialForce_Ftm = AddInfoParameters (Constants.WormStrengthParametersIso.TangentialForce_Ftm);
            TangentialForce_Fxm = AddInfoParameters (Constants.WormStrengthParametersIso.TangentialForce_Fxm);
            TangentialForce_Frm = AddInfoParameters (Constants.WormStrengthParametersIso.TangentialForce_Frm);
            // Sliding velocity is the only single value on this tab, added after the six pairs.
            SlidingVelocity_vg = AddParameter (Constants.WormStrengthParametersIso.SlidingVelocity_vg);

            // Called last, once all seven rows have been added.
            SetColumnSpan (7, 1, 4);
        }

        public override void UpdateData (WormDialogHandler handler)
        {
            var loadTabOutputWindow = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Result.LoadTab;

            // The fill order matches the order in which the rows were added.
            Torque_T.Fill (loadTabOutputWindow.Torque_T);
            Power_P.Fill (loadTabOutputWindow.Power_P);
            WormRotationalSpeed_n.Fill (loadTabOutputWindow.WormRotationalSpeed_n);
            TangentialForce_Ftm.Fill (loadTabOutputWindow.TangentialForce_Ftm);
            TangentialForce_Fxm.Fill (loadTabOutputWindow.TangentialForce_Fxm);
            TangentialForce_Frm.Fill (loadTabOutputWindow.TangentialForce_Frm);
            SlidingVelocity_vg.Fill (loadTabOutputWindow.SlidingVelocity_vg);
        }

        public override string GetName ()
        {
            return Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_Name;
        }
    }
}
