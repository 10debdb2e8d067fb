/*
 * Connects the HTML and PDF save-report buttons to the report generator. Each click passes the
 * chosen file type, the gear pair current at the moment of the click, and a chapter selection in
 * which only Gost is set.
 */
using SelroLia.Gears.Plugin.Interface;

namespace SelroLia.Gears.Plugin
{
    internal class ReportButtonsHandler
    {
        private readonly AnimationGearing _animationGearing;
        private readonly ReportFileGenerator _reportFileGenerator;

        public ReportButtonsHandler(Controls controls, AnimationGearing animationGearing, ReportFileGenerator reportFileGenerator)
        {
            _animationGearing = animationGearing;
            _reportFileGenerator = reportFileGenerator;

            controls.NominalGeneralParametersControls.SaveReportControls.SaveReportToHtmlButton.Clicked += (s,a) => MakeReport(
                ReportFileType.Html, new ReportChapters { Gost = true });
            controls.NominalGeneralParametersControls.SaveReportControls.SaveReportToPdfButton.Clicked += (s,a) => MakeReport(
                ReportFileType.Pdf, new ReportChapters { Gost = true });
        }
        
        /// <summary>
        /// The gear pair is read from _animationGearing on every call, not stored when the handler
        /// is built.
        /// </summary>
        private void MakeReport(ReportFileType type, ReportChapters reportChapters)
        {
            _reportFileGenerator.GenerateReport(_animationGearing.GearPair, type, reportChapters);
        }
    }
}
