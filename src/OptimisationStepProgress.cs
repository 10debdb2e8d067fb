/*
 * Data for one optimisation step, sent as the UserState of a progress report. The dialog handler
 * compares Iteration with the step limit to decide on a warning and passes the whole object to the
 * window.
 */
using System.Diagnostics.CodeAnalysis;


namespace SelroLia.Gears.Plugin
{
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    internal class OptimisationStepProgress
    {
        public int Iteration { get; set; }

        public double CurrentOffsetPinion { get; set; }

        public double CurrentOffsetGear { get; set; }

        public double CurrentStressMaximum { get; set; }
        // Толщина зуба
        public double PinionTopThicknessCoefficient { get; set; }

        public double GearTopThicknessCoefficient { get; set; }

        public double SectionOverlap { get; set; }
    }
}
