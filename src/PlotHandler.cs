/*
 * Drives the analysis plots and the gearing-position slider of the panel. The stress-extremum
 * buttons move the sliders to the stored extremum through two events the owner handles,
 * recalculation and then rebuild. The step buttons move the slider by one and redraw locally.
 * RecalculatePlots applies the selected gearing position to the working copy and redraws the plots
 * and the preview.
 */
using OxyPlot;
using OxyPlot.Series;
using System;
using System.Drawing;
using System.Linq;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Interface;
using Font = System.Drawing.Font;

namespace SelroLia.Gears.Plugin
{
    class PlotHandler
    {
        public event EventHandler OnTempPairRecalculate;
        public event EventHandler OnRebuildPreview;

        AnimationGearing _tempPair;

        Controls _controls;
        public PlotHandler(Controls controls, AnimationGearing _tempPair)
        {
            this._tempPair = _tempPair;
            _controls = controls;

            _controls.ViewContactStressButton.Clicked += ViewMaxContactStress;

            _controls.ViewBendingStressButton.Clicked += ViewMaxBendingStress;

            _controls.NextStepAnimationControl.Clicked += OnNextStepButtonClicked;

            _controls.PreviousStepAnimationControl.Clicked += OnPreviousStepButtonClicked;

            _controls.StopForwardAnimationControl.Clicked += OnStopButtonClicked;
        }

        private void ViewMaxBendingStress(object sender, EventArgs e)
        {
            UpdatePlotPosition(_tempPair.CalculatedGearData.GearData.AnalysisPlotData.BendingStressExtremum);
        }

        private void ViewMaxContactStress(object sender, EventArgs e)
        {
            UpdatePlotPosition(_tempPair.CalculatedGearData.GearData.AnalysisPlotData.ContactStressExtremum);
        }

        /// <summary>
        /// Order matters: controls are copied into the pair and the owner recalculates before the
        /// sliders move, so the extremum comes from current data; the rebuild request then redraws
        /// everything.
        /// </summary>
        private void UpdatePlotPosition(GraphPosition position)
        {
            _controls.UpdateGearPairFromControls(_tempPair.GearPair);
            OnTempPairRecalculate?.Invoke(this, EventArgs.Empty);
            _controls.UpdateAnalysisSliders(position);
            OnRebuildPreview?.Invoke(this, EventArgs.Empty);
        }

        private void OnPreviousStepButtonClicked(object sender, EventArgs e)
        {
            // Clamped to the slider's minimum: at Min, pressing previous keeps it at Min.
            var val = Math.Max(_controls.GearingPositionSlider.Range.Min, _controls.GearingPositionSlider.Value - 1);
            _controls.GearingPositionSlider.Value = val;
            // The new slider value reaches the pair's parameters through the full control copy
            // before the plots read SelectedGearingPosition.
            _controls.UpdateGearPairFromControls(_tempPair.GearPair);
            RecalculatePlots();
        }

        private void OnStopButtonClicked(object sender, BaseEventArgs e)
        {
            RecalculatePlots();
        }


        private void OnNextStepButtonClicked(object sender, EventArgs e)
        {
            var val = Math.Min(_controls.GearingPositionSlider.Range.Max, _controls.GearingPositionSlider.Value + 1);
            _controls.GearingPositionSlider.Value = val;
            _controls.UpdateGearPairFromControls(_tempPair.GearPair);
            RecalculatePlots();
        }

        public void RecalculatePlots()
        {
            _controls.UpdateSliderLimits();
            var gearings = _tempPair.CalculatedGearData.GearData.AnalysisPlotData.GearingInfo;
            if (gearings != null)
            {
                var index = _tempPair.GearPair.Parameters.OperatingCharacteristics.SelectedGearingPosition;
                // An index outside the gearing list, such as -1 or Count, skips the position
                // update, but the plots and preview are still redrawn.
                if (index >= 0 && index < gearings.Count)
                {
                    _tempPair.UpdateGearingPosition(_tempPair.CalculatedGearData.GearData, gearings[index]);
                }
            }
            _controls.RedrawPlots(_tempPair.CalculatedGearData.GearData.AnalysisPlotData, _tempPair.GearPair.Parameters.OperatingCharacteristics);
            _controls.GearingPreviewControl.Redraw();
        }
    }
}
