/*
 * One grid row shows a standardized parameter for the pinion and the gear side by side, and each
 * side is a ParameterLimitControls pair of value and limit. The row's single visible label belongs
 * to the pinion controls, and the gear controls are built without a label. Fill copies computed
 * data into both sides, and the hint setters retarget the limit tooltips. WriteToTable turns
 * whatever is visible at that moment into a report row, so it should run after Fill and after any
 * Hide or Show.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    class AnalysisGridRow : IAnalysisReportable
    {
        /// <summary>
        /// The row has no label of its own. It exposes the pinion side's label, so UpdateLabel,
        /// Hide, Show and WriteToTable all act on that one control.
        /// </summary>
        public StaticTextControl Label => PinionControls.Label;

        public ParameterLimitControls PinionControls { get; private set; }
        public ParameterLimitControls GearControls { get; private set; }

        public AnalysisGridRow(string label, string hint)
        {
            PinionControls = new ParameterLimitControls(label,hint);  
            GearControls = new ParameterLimitControls();
        }

        /// <summary>
        /// Both sides receive the same unit, which lets WriteToTable read the unit from the pinion
        /// side alone.
        /// </summary>
        public AnalysisGridRow(string label, string hint, Unit units)
        {
            PinionControls = new ParameterLimitControls(label, hint);
            GearControls = new ParameterLimitControls();

            PinionControls.SetUnits(units);
            GearControls.SetUnits(units);
        }

        internal void Hide()
        {
            Label.IsVisible = false;
            PinionControls.Hide();
            GearControls.Hide();
        }
        internal void Show()
        {
            Label.IsVisible = true;
            PinionControls.Show();
            GearControls.Show();
        }

        internal void SetCustomLimitHint(string hint)
        {
            PinionControls.Limit.HintText = hint;
            GearControls.Limit.HintText = hint;
        }

        internal void SetBottomPointHint()
        {
            PinionControls.Limit.HintText = Resources.IDS_PinionCurvatureRadiusAtBottomPoint;
            GearControls.Limit.HintText = Resources.IDS_GearCurvatureRadiusAtBottomPoint;
        }

        internal void SetTopPointHint()
        {
            PinionControls.Limit.HintText = Resources.IDS_PinionCurvatureRadiusAtTopPoint;
            GearControls.Limit.HintText = Resources.IDS_GearCurvatureRadiusAtTopPoint;
        }

        internal void Fill(GearingStandardizedParameter parameter)
        {
            // If the parameter or either side is missing, nothing is written and the controls keep
            // whatever they showed before, so one side is never filled on its own.
            if (parameter != null && parameter.Pinion != null && parameter.Gear != null)
            {
                PinionControls.Fill(parameter.Pinion);
                GearControls.Fill(parameter.Gear);
            }
        }

        internal void UpdateLabel(string label)
        {
            PinionControls.Label.Text = label;
        }

        public void WriteToTable(ReportStandardizedAnalysisTable table)
        {
            var isPinionVisible = PinionControls.Value.IsVisible;
            var isGearVisible = GearControls.Value.IsVisible;

            // A row whose two values are both hidden produces no report row at all, and a visible
            // limit alone never creates one.
            if (isPinionVisible || isGearVisible)
            {
                var reportRow = new StandardizedAnalysisRow()
                {
                    Name = Label.HintText,
                    Label = Label.Text
                };

                table.AddRow(reportRow);

                // The unit suffix comes from the pinion value only. For a hint H and a unit whose
                // ShortName is S, Name becomes "H, S". With no unit, Name stays H.
                var unit = PinionControls.Value.Unit;
                if (unit != null)
                {
                    reportRow.Name += ", " + unit.ShortName;
                }

                if (isPinionVisible)
                {
                    reportRow.PinionValue = PinionControls.Value.Text;

                    // A side's limit sign and text are reported only when that side's value is
                    // also visible, because this check is nested inside the value check.
                    if (PinionControls.Limit.IsVisible)
                    {
                        reportRow.PinionSign = PinionControls.Limit.Label;
                        reportRow.PinionLimit = PinionControls.Limit.Text;
                    }
                }

                if (isGearVisible)
                {
                    reportRow.GearValue = GearControls.Value.Text;

                    if (GearControls.Limit.IsVisible)
                    {
                        reportRow.GearSign = GearControls.Limit.Label;
                        reportRow.GearLimit = GearControls.Limit.Text;
                    }
                }  
            }
        }
    }
}
