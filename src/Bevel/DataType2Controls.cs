/*
 * Adds four labelled numeric inputs (mean addendum factor of wheel, depth, clearance and thickness
 * factors) to a caller-supplied GroupControl and keeps references to them. Load and Save map each
 * control one-to-one to the same-named parameter of StandardizedInputType2. An applied edit in any
 * of them calls TriggerInputChanged on the shared IControlsData. SetVisible shows or hides all
 * four together.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Bevel.Data;

namespace SelroLia.Gears.Plugin.Bevel
{
    class DataType2Controls
    {
        private readonly IControlsData _controlsData;

        public NumericInputControl MeanAddendumFactorOfWheelControl { get; }
        public NumericInputControl DepthFactorControl { get; }
        public NumericInputControl ClearanceFactorControl { get; }
        public NumericInputControl ThicknessFactorControl { get; }

        /// <summary>
        /// The controls are added to parent in the order listed, and the result of each Add is
        /// stored for Load, Save and SetVisible.
        /// </summary>
        public DataType2Controls(GroupControl parent, IControlsData data)
        {
            _controlsData = data;
            MeanAddendumFactorOfWheelControl = parent.Add(new NumericInputControl { Label = Properties.Resources.IDS_BevelStandardized_MeanAddendumFactorOfWheel, AllowVariable = true });
            DepthFactorControl = parent.Add(new NumericInputControl { Label = Properties.Resources.IDS_BevelStandardized_DepthFactor, AllowVariable = true });
            ClearanceFactorControl = parent.Add(new NumericInputControl { Label = Properties.Resources.IDS_BevelStandardized_ClearanceFactor, AllowVariable = true });
            ThicknessFactorControl = parent.Add(new NumericInputControl { Label = Properties.Resources.IDS_BevelStandardized_ThicknessFactor, AllowVariable = true });
            MeanAddendumFactorOfWheelControl.ChangesApplied += OnChangesApplied;
            DepthFactorControl.ChangesApplied += OnChangesApplied;
            ClearanceFactorControl.ChangesApplied += OnChangesApplied;
            ThicknessFactorControl.ChangesApplied += OnChangesApplied;
        }

        private void OnChangesApplied(object sender, BaseEventArgs e)
        {
            _controlsData.TriggerInputChanged();
        }

        /// <summary>
        /// Changes only visibility, so hidden controls keep their values.
        /// </summary>
        public void SetVisible(bool visible)
        {
            MeanAddendumFactorOfWheelControl.IsVisible = visible;
            DepthFactorControl.IsVisible = visible;
            ClearanceFactorControl.IsVisible = visible;
            ThicknessFactorControl.IsVisible = visible;
        }

        public void Load(StandardizedInputType2 input)
        {
            MeanAddendumFactorOfWheelControl.Load(input.MeanAddendumFactorOfWheel);
            DepthFactorControl.Load(input.DepthFactor);
            ClearanceFactorControl.Load(input.ClearanceFactor);
            ThicknessFactorControl.Load(input.ThicknessFactor);
        }

        /// <summary>
        /// Writes all four parameters whether or not the controls are visible.
        /// </summary>
        public void Save(StandardizedInputType2 input)
        {
            MeanAddendumFactorOfWheelControl.Save(input.MeanAddendumFactorOfWheel);
            DepthFactorControl.Save(input.DepthFactor);
            ClearanceFactorControl.Save(input.ClearanceFactor);
            ThicknessFactorControl.Save(input.ThicknessFactor);
        }
    }
}
