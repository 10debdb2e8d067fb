/*
 * Serializable optimisation settings: method and analysis type, plus defaults of 0.3 for both
 * top-thickness coefficients, shift limits of -1.5 and 1.5, step 0.05, a 100-step cap and axial
 * overlap 1.
 */
using System;
using SelroLia.Command;

namespace SelroLia.Gears.Plugin
{
    [Serializable]
    class OptimisationInput
    {
        public OptimisationMethodType OptimisationMethodType { get; set; }
        
        public double PinionTopThicknessCoefficient { get; set; } = 0.3;
        
        public double GearTopThicknessCoefficient { get; set; } = 0.3;
        
        public double ShiftPositiveLimit { get; set; } = 1.5;
        
        public double ShiftNegativeLimit { get; set; } = -1.5;
        
        public double Step { get; set; } = 0.05;
        
        public int MaximumStepNumber { get; set; } = 100;
        
        public double AxialOverlapCoefficient { get; set; } = 1;
        
        public AnalysisType Type { get; set; }
    }
}
