/*
 * Searches for pinion and gear profile shift (offset) values that lower the maximum contact or
 * bending stress of a gear pair, and returns the model result for the offsets it settles on.
 * Optimize first runs the model at zero offsets for both members. Then, depending on the model
 * choice, it runs either a chained coordinate search over both offsets with a finer final pass, or
 * a single search over one offset. Each search walks forward and then backward through
 * StressCalculate.FindMinimum, which calls StressCalculate.Calculate once per step and stops at
 * the first step that raises stress or breaks a limit. The searches share one step budget, handed
 * from call to call, and each model run first sets the analysis type in the dialog parameters, so
 * call order matters.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    internal class CalculationOffsetOptimisation
    {
        /// <summary>
        /// Taken from gearPair.Parameters in the constructor; read for the optimisation settings
        /// and written to select pinion or gear analysis before model runs.
        /// </summary>
        private DialogData dialogData;
        private GearPair gearPair;
        private CalculationOptions options;
        /// <summary>
        /// Receives a progress report for every evaluated step and is polled for cancellation
        /// inside each search.
        /// </summary>
        private OptimisationContext context;
        public CalculationOffsetOptimisation(GearPair gearPair, CalculationOptions options, OptimisationContext context)
        {
            this.gearPair = gearPair;
            dialogData = gearPair.Parameters;
            this.options = options;
            this.context = context;
        }
        /// <summary>
        /// Returns a new, empty GearData unless the optimisation method is ByTeeth. With ByTeeth it
        /// returns the model run at the final offsets, or still the empty one when Model is neither
        /// NumberGearTeeth nor ShiftSum.
        /// </summary>
        public GearData Optimize()
        {
            GearData gear = new GearData();
            if (dialogData.OptimisationInput.OptimisationMethodType == OptimisationMethodType.ByTeeth)
            {
                // Total step budget: each search continues the step counter of the one before it,
                // so this bounds all searches together rather than each one separately.
                int maxNumberStep = dialogData.OptimisationInput.MaximumStepNumber;
                double step = dialogData.OptimisationInput.Step;
                // Negative step for the backward search, which starts from the same point as the
                // forward one.
                double stepOpposite = -step;
                OffsetOptimisation offsetOptimisation = new OffsetOptimisation();
                double stressIteration = 0;
                double stressMaximumGear = 0;
                // Zero offsets give the baseline runs and are also the start point of every first
                // search.
                offsetOptimisation.PinionOffset = 0;
                offsetOptimisation.GearOffset = 0;
                offsetOptimisation.ComputeOffset = true;
                GearModelDataCallculation gearModelPinion = new GearModelDataCallculation(gearPair, options, offsetOptimisation);
                // The analysis type is set in the dialog parameters before each run, so the pinion
                // run yields pinion stresses and the gear run gear stresses.
                dialogData.OperatingCharacteristics.AnalysisType = AnalysisType.Pinion;
                GearData resultCalculationPinion = gearModelPinion.Calculate();
                GearModelDataCallculation gearModelGear = new GearModelDataCallculation(gearPair, options, offsetOptimisation);
                dialogData.OperatingCharacteristics.AnalysisType = AnalysisType.Gear;
                GearData resultCalculationGear = gearModelGear.Calculate();
                // With any other shift model both baseline stresses stay 0, and each search then
                // rejects its first step because Calculate also returns a zero stress.
                if (dialogData.ShiftModel == ShiftModel.ContactStressOptimisation)
                {
                    stressIteration = resultCalculationPinion.AnalysisPlotData.MaximumContactStress;
                    stressMaximumGear = resultCalculationGear.AnalysisPlotData.MaximumContactStress;
                }
                else if (dialogData.ShiftModel == ShiftModel.BendingStressOptimisation)
                {
                    stressIteration = resultCalculationPinion.AnalysisPlotData.MaximumBendingStress;
                    stressMaximumGear = resultCalculationGear.AnalysisPlotData.MaximumBendingStress;
                }
                // Iteration 0 reports the baseline of only the member being optimised.
                if (dialogData.OptimisationInput.Type == AnalysisType.Pinion)
                {
                    context.UpdateProgress(new OptimisationStepProgress
                    {
                        Iteration = 0,
                        CurrentOffsetPinion = offsetOptimisation.PinionOffset,
                        CurrentOffsetGear = offsetOptimisation.GearOffset,
                        CurrentStressMaximum = stressIteration,
                        PinionTopThicknessCoefficient = resultCalculationPinion.GearingCoefficients.PinionTopThicknessCoefficient,
                        GearTopThicknessCoefficient = resultCalculationPinion.GearingCoefficients.GearTopThicknessCoefficient,
                        SectionOverlap = resultCalculationPinion.GearingCoefficients.TransverseGearingCoefficient
                    });
                }
                else if (dialogData.OptimisationInput.Type == AnalysisType.Gear)
                {
                    context.UpdateProgress(new OptimisationStepProgress
                    {
                        Iteration = 0,
                        CurrentOffsetPinion = offsetOptimisation.PinionOffset,
                        CurrentOffsetGear = offsetOptimisation.GearOffset,
                        CurrentStressMaximum = stressMaximumGear,
                        PinionTopThicknessCoefficient = resultCalculationGear.GearingCoefficients.PinionTopThicknessCoefficient,
                        GearTopThicknessCoefficient = resultCalculationGear.GearingCoefficients.GearTopThicknessCoefficient,
                        SectionOverlap = resultCalculationGear.GearingCoefficients.TransverseGearingCoefficient
                    });
                }
                // Coordinate search: optimise the selected member's offset, then the other
                // member's offset with the first held fixed, then refine the selected member again
                // at a third of the step. For example, with step 0.3 the refinement walks in steps
                // of 0.1 around the values found.
                if (dialogData.Model == Model.NumberGearTeeth)
                {
                    double minimumPinion = 0;
                    double minimumGear = 0;
                    double stressMaximumPinion = 0;
                    double stressMaximumPinionSecondObj = 0;
                    double minimum = 0;
                    double minimumSecondObj = 0;
                    // Each array holds one FindMinimum result: [0,0] the accepted offset, [0,1]
                    // its stress, [0,2] the step counter reached, which seeds the next search.
                    double[,] arrayFirstFW = new double[1, 3];
                    double[,] arrayFirstBW = new double[1, 3];
                    double[,] arraySecondFW = new double[1, 3];
                    double[,] arraySecondBW = new double[1, 3];
                    double[,] arrayThirdFW = new double[1, 3];
                    double[,] arrayThirdBW = new double[1, 3];
                    int accruedStep = 0;
                    if (dialogData.OptimisationInput.Type == AnalysisType.Pinion)
                    {
                        // Forward then backward from zero pinion offset; the backward search
                        // starts from the same offset and stress but continues the forward
                        // search's step count.
                        arrayFirstFW = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, stressIteration, maxNumberStep, step, 0, AnalysisType.Pinion);
                        arrayFirstBW = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, stressIteration, maxNumberStep, stepOpposite, (int)arrayFirstFW[0, 2], AnalysisType.Pinion);
                        // The lower stress wins. On a tie, including when neither direction
                        // accepted a step, the backward result is used.
                        if (arrayFirstFW[0, 1] < arrayFirstBW[0, 1])
                        {
                            minimumPinion = arrayFirstFW[0, 0];
                            stressMaximumPinion = arrayFirstFW[0, 1];
                        }
                        else
                        {
                            minimumPinion = arrayFirstBW[0, 0];
                            stressMaximumPinion = arrayFirstBW[0, 1];
                        }
                        // Gear stress is recomputed at the new pinion offset, because the baseline
                        // gear stress belonged to zero pinion offset and FindMinimum compares each
                        // step with its start stress.
                        stressMaximumGear = StressCalculate.Calculate(gearPair, options, minimumPinion, offsetOptimisation.GearOffset, AnalysisType.Gear)[0, 0];
                        arraySecondFW = StressCalculate.FindMinimum(gearPair, options, context, minimumPinion, offsetOptimisation.GearOffset, stressMaximumGear, maxNumberStep, step, (int)arrayFirstBW[0, 2], AnalysisType.Gear);
                        arraySecondBW = StressCalculate.FindMinimum(gearPair, options, context, minimumPinion, offsetOptimisation.GearOffset, stressMaximumGear, maxNumberStep, stepOpposite, (int)arraySecondFW[0, 2], AnalysisType.Gear);
                        if (arraySecondFW[0, 1] < arraySecondBW[0, 1])
                        {
                            minimumGear = arraySecondFW[0, 0];
                            stressMaximumPinionSecondObj = arraySecondFW[0, 1];
                        }
                        else
                        {
                            minimumGear = arraySecondBW[0, 0];
                            stressMaximumPinionSecondObj = arraySecondBW[0, 1];
                        }
                        // Step count after both second-stage searches; the refinement pass
                        // continues from it.
                        accruedStep = (int)arraySecondBW[0, 2];
                    }
                    else if (dialogData.OptimisationInput.Type == AnalysisType.Gear)
                    {
                        // Mirror of the pinion branch: gear offset first from zero, then pinion
                        // offset with the found gear offset held fixed.
                        arraySecondFW = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, stressMaximumGear, maxNumberStep, step, 0, AnalysisType.Gear);
                        arraySecondBW = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, stressMaximumGear, maxNumberStep, stepOpposite, (int)arraySecondFW[0, 2], AnalysisType.Gear);
                        if (arraySecondFW[0, 1] < arraySecondBW[0, 1])
                        {
                            minimumGear = arraySecondFW[0, 0];
                            stressMaximumPinionSecondObj = arraySecondFW[0, 1];
                        }
                        else
                        {
                            minimumGear = arraySecondBW[0, 0];
                            stressMaximumPinionSecondObj = arraySecondBW[0, 1];
                        }
                        // Pinion stress is recomputed at the found gear offset so the pinion
                        // search starts from a matching stress.
                        stressIteration = StressCalculate.Calculate(gearPair, options, offsetOptimisation.PinionOffset, minimumGear, AnalysisType.Pinion)[0, 0];
                        arrayFirstFW = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, minimumGear, stressIteration, maxNumberStep, step, (int)arraySecondBW[0, 2], AnalysisType.Pinion);
                        arrayFirstBW = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, minimumGear, stressIteration, maxNumberStep, stepOpposite, (int)arrayFirstFW[0, 2], AnalysisType.Pinion);
                        if (arrayFirstFW[0, 1] < arrayFirstBW[0, 1])
                        {
                            minimumPinion = arrayFirstFW[0, 0];
                            stressMaximumPinion = arrayFirstFW[0, 1];
                        }
                        else
                        {
                            minimumPinion = arrayFirstBW[0, 0];
                            stressMaximumPinion = arrayFirstBW[0, 1];
                        }
                        accruedStep = (int)arrayFirstBW[0, 2];
                    }
                    // Refinement pass. The start stress is recomputed at both found offsets,
                    // because the earlier stress for this member was measured before the other
                    // member's offset moved.
                    if (dialogData.OptimisationInput.Type == AnalysisType.Pinion)
                    {
                        stressMaximumPinion = StressCalculate.Calculate(gearPair, options, minimumPinion, minimumGear, AnalysisType.Pinion)[0, 0];
                        // A third of the original step, in both directions, starting at the
                        // combined minimum.
                        arrayThirdFW = StressCalculate.FindMinimum(gearPair, options, context, minimumPinion, minimumGear, stressMaximumPinion, maxNumberStep, step / 3, accruedStep, AnalysisType.Pinion);
                        arrayThirdBW = StressCalculate.FindMinimum(gearPair, options, context, minimumPinion, minimumGear, stressMaximumPinion, maxNumberStep, stepOpposite / 3, (int)arrayThirdFW[0, 2], AnalysisType.Pinion);
                        if (arrayThirdFW[0, 1] < arrayThirdBW[0, 1])
                        {
                            minimum = arrayThirdFW[0, 0];
                        }
                        else
                        {
                            minimum = arrayThirdBW[0, 0];
                        }
                        // The other member keeps its second-stage offset; only the selected member
                        // is refined.
                        minimumSecondObj = minimumGear;
                    }
                    else if (dialogData.OptimisationInput.Type == AnalysisType.Gear)
                    {
                        stressMaximumPinionSecondObj = StressCalculate.Calculate(gearPair, options, minimumPinion, minimumGear, AnalysisType.Gear)[0, 0];
                        arrayThirdFW = StressCalculate.FindMinimum(gearPair, options, context, minimumPinion, minimumGear, stressMaximumPinionSecondObj, maxNumberStep, step / 3, accruedStep, AnalysisType.Gear);
                        arrayThirdBW = StressCalculate.FindMinimum(gearPair, options, context, minimumPinion, minimumGear, stressMaximumPinionSecondObj, maxNumberStep, stepOpposite / 3, (int)arrayThirdFW[0, 2], AnalysisType.Gear);
                        if (arrayThirdFW[0, 1] < arrayThirdBW[0, 1])
                        {
                            minimumSecondObj = arrayThirdFW[0, 0];
                        }
                        else
                        {
                            minimumSecondObj = arrayThirdBW[0, 0];
                        }
                        minimum = minimumPinion;
                    }
                    // Final model run at the chosen offsets, and its GearData is what Optimize
                    // returns. No analysis type is set here, so the one the last stress call left
                    // in the dialog parameters applies: the selected member when Type is Pinion or
                    // Gear.
                    OffsetOptimisation offsetOptimisationResults = new OffsetOptimisation();
                    offsetOptimisationResults.ComputeOffset = true;
                    offsetOptimisationResults.PinionOffset = minimum;
                    offsetOptimisationResults.GearOffset = minimumSecondObj;
                    GearModelDataCallculation gearModelNumberGearTeethD = new GearModelDataCallculation(gearPair, options, offsetOptimisationResults);
                    gear = gearModelNumberGearTeethD.Calculate();
                    double weightStress = 0;
                    if (dialogData.ShiftModel == ShiftModel.ContactStressOptimisation)
                    {
                        weightStress = gear.AnalysisPlotData.MaximumContactStress;
                    }
                    else if (dialogData.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        weightStress = gear.AnalysisPlotData.MaximumBendingStress;
                    }
                    // Iteration is the counter after the last backward refinement search, which
                    // includes every step taken by all six chained searches.
                    context.UpdateProgress(new OptimisationStepProgress
                    {
                        Iteration = (int)arrayThirdBW[0, 2],
                        CurrentOffsetPinion = gear.TypeModelData.OffsetFirstObj,
                        CurrentOffsetGear = gear.TypeModelData.OffsetSecondObj,
                        CurrentStressMaximum = weightStress,
                        PinionTopThicknessCoefficient = gear.GearingCoefficients.PinionTopThicknessCoefficient,
                        GearTopThicknessCoefficient = gear.GearingCoefficients.GearTopThicknessCoefficient,
                        SectionOverlap = gear.GearingCoefficients.TransverseGearingCoefficient
                    });
                }
                else if (dialogData.Model == Model.ShiftSum)
                {
                    // Single search: only the selected member's offset moves from zero, and the
                    // other member stays at zero in the result.
                    double arrayOne;
                    AnalysisType currentAnalysisType;
                    double[,] arrayFWMain = new double[1, 3];
                    double[,] arrayBWMain = new double[1, 3];
                    if (dialogData.OptimisationInput.Type == AnalysisType.Pinion)
                    {
                        currentAnalysisType = AnalysisType.Pinion;
                        arrayFWMain = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, stressIteration, maxNumberStep, step, 0, currentAnalysisType);
                        arrayBWMain = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, stressIteration, maxNumberStep, stepOpposite, (int)arrayFWMain[0, 2], currentAnalysisType);
                    }
                    else if (dialogData.OptimisationInput.Type == AnalysisType.Gear)
                    {
                        currentAnalysisType = AnalysisType.Gear;
                        arrayFWMain = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, stressMaximumGear, maxNumberStep, step, 0, currentAnalysisType);
                        arrayBWMain = StressCalculate.FindMinimum(gearPair, options, context, offsetOptimisation.PinionOffset, offsetOptimisation.GearOffset, stressMaximumGear, maxNumberStep, stepOpposite, (int)arrayFWMain[0, 2], currentAnalysisType);
                    }
                    // Lower stress wins and ties go to the backward result, as in the coordinate
                    // search.
                    if (arrayFWMain[0, 1] < arrayBWMain[0, 1])
                    {
                        arrayOne = arrayFWMain[0, 0];
                    }
                    else
                    {
                        arrayOne = arrayBWMain[0, 0];
                    }
                    // Fresh offsets for the final model run, whose GearData Optimize returns.
                    OffsetOptimisation offsetOptimisationResults = new OffsetOptimisation();
                    offsetOptimisationResults.ComputeOffset = true;
                    if (dialogData.OptimisationInput.Type == AnalysisType.Pinion)
                    {
                        offsetOptimisationResults.PinionOffset = arrayOne;
                        offsetOptimisationResults.GearOffset = 0;
                    }
                    else if (dialogData.OptimisationInput.Type == AnalysisType.Gear)
                    {
                        offsetOptimisationResults.PinionOffset = 0;
                        offsetOptimisationResults.GearOffset = arrayOne;
                    }
                    GearModelDataCallculation gearModelShiftSum = new GearModelDataCallculation(gearPair, options, offsetOptimisationResults);
                    gear = gearModelShiftSum.Calculate();
                    double weightStress = 0;
                    if (dialogData.ShiftModel == ShiftModel.ContactStressOptimisation)
                    {
                        weightStress = gear.AnalysisPlotData.MaximumContactStress;
                    }
                    else if (dialogData.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        weightStress = gear.AnalysisPlotData.MaximumBendingStress;
                    }
                    // Iteration is the counter after the backward search, covering both
                    // directions.
                    context.UpdateProgress(new OptimisationStepProgress
                    {
                        Iteration = (int)arrayBWMain[0, 2],
                        CurrentOffsetPinion = gear.TypeModelData.OffsetFirstObj,
                        CurrentOffsetGear = gear.TypeModelData.OffsetSecondObj,
                        CurrentStressMaximum = weightStress,
                        PinionTopThicknessCoefficient = gear.GearingCoefficients.PinionTopThicknessCoefficient,
                        GearTopThicknessCoefficient = gear.GearingCoefficients.GearTopThicknessCoefficient,
                        SectionOverlap = gear.GearingCoefficients.TransverseGearingCoefficient
                    });
                }
            }
            return gear;
        }
        /// <summary>
        /// Stateless helpers for the step search; both read the dialog parameters through gearPair,
        /// and Calculate also changes its analysis type.
        /// </summary>
        internal class StressCalculate
        {
            /// <summary>
            /// Walks one member's offset away from its start in fixed steps and returns a 1x3
            /// array: the last accepted offset, its stress and the step counter. The other member's
            /// offset stays at its start value. Each step is start plus step times i rather than a
            /// running sum, so rounding does not accumulate. The walk runs while the counter,
            /// starting at accruedStep, is below maxNumberStep, and it stops on cancellation or on
            /// the first rejected step.
            /// </summary>
            public static double[,] FindMinimum(GearPair gearPair, CalculationOptions options, OptimisationContext context, double offsetPinion0, double offsetGear0, double extremumSterss0, int maxNumberStep, double step, int accruedStep, AnalysisType objectOptimisation)
            {
                DialogData dialogData = gearPair.Parameters;
                double[,] array = new double[1, 3];
                double[,] resultArray = new double[1, 6];
                // Sized for the longest walk: with accruedStep 0, i reaches at most maxNumberStep.
                double[] offset1 = new double[maxNumberStep + 1];
                double[] offset2 = new double[maxNumberStep + 1];
                double[] offset = new double[maxNumberStep + 1];
                double[] extremumStress = new double[maxNumberStep + 1];
                int iDirectionStep = accruedStep;
                offset1[0] = offsetPinion0;
                offset2[0] = offsetGear0;
                if (objectOptimisation == AnalysisType.Pinion)
                {
                    offset[0] = offset1[0];
                }
                else
                {
                    offset[0] = offset2[0];
                }
                extremumStress[0] = extremumSterss0;
                array[0, 0] = offset[0];
                array[0, 1] = extremumStress[0];
                // If the budget is already used up, the loop never runs and the start point comes
                // back with the counter unchanged.
                array[0, 2] = iDirectionStep;
                int i = 1;
                while (iDirectionStep < maxNumberStep)
                {
                    if (context.IsCancelled())
                    {
                        // Cancellation returns the last accepted step without evaluating a new
                        // one.
                        break;
                    }
                    if (objectOptimisation == AnalysisType.Pinion)
                    {
                        offset1[i] = offset1[0] + step * i;
                        offset2[i] = offsetGear0;
                        offset[i] = offset1[i];
                    }
                    else
                    {
                        offset1[i] = offsetPinion0;
                        offset2[i] = offset2[0] + step * i;
                        offset[i] = offset2[i];
                    }
                    // Calculate packs stress, the two top thickness coefficients, the transverse
                    // coefficient and the model's offsets into a 1x6 array.
                    resultArray = Calculate(gearPair, options, offset1[i], offset2[i], objectOptimisation);
                    double const1 = resultArray[0, 1];
                    double const2 = resultArray[0, 2];
                    double const3 = resultArray[0, 3];
                    extremumStress[i] = resultArray[0, 0];
                    double currentOffsetFirst = resultArray[0, 4];
                    double currentOffsetSecond = resultArray[0, 5];
                    // Counter continues from the previous search, so progress iterations keep
                    // rising across chained searches.
                    iDirectionStep = accruedStep + i;
                    // The reported offsets come from the model result rather than from offset1 and
                    // offset2.
                    context.UpdateProgress(new OptimisationStepProgress
                    {
                        Iteration = iDirectionStep,
                        CurrentOffsetPinion = currentOffsetFirst,
                        CurrentOffsetGear = currentOffsetSecond,
                        CurrentStressMaximum = extremumStress[i],
                        PinionTopThicknessCoefficient = const1,
                        GearTopThicknessCoefficient = const2,
                        SectionOverlap = const3
                    });
                    // A step is rejected when stress rises (equal stress is accepted), when stress
                    // is 0, when either top thickness coefficient or the transverse coefficient
                    // falls below its required minimum, or when either offset leaves the shift
                    // limits. The fixed offset is checked as well, so a start outside the limits
                    // rejects the first step. For example, with start 0, step 0.1 and stresses
                    // 500, 480, 470, 475, steps 1 and 2 are accepted and step 3 is rejected. The
                    // result is offset 0.2, stress 470 and counter accruedStep+3.
                    if (extremumStress[i] > extremumStress[i - 1] || extremumStress[i] == 0 || const1 < dialogData.OptimisationInput.PinionTopThicknessCoefficient || const2 < dialogData.OptimisationInput.GearTopThicknessCoefficient ||
                        offset1[i] > dialogData.OptimisationInput.ShiftPositiveLimit || offset1[i] < dialogData.OptimisationInput.ShiftNegativeLimit ||
                        offset2[i] > dialogData.OptimisationInput.ShiftPositiveLimit || offset2[i] < dialogData.OptimisationInput.ShiftNegativeLimit || const3 < dialogData.OptimisationInput.AxialOverlapCoefficient)
                    {
                        // The rejected step still counts in the counter, so it uses up budget for
                        // later searches.
                        array[0, 0] = offset[i - 1];
                        array[0, 1] = extremumStress[i - 1];
                        array[0, 2] = iDirectionStep;
                        break;
                    }
                    // Accepted step becomes the current best before the next step is tried.
                    array[0, 0] = offset[i];
                    array[0, 1] = extremumStress[i];
                    array[0, 2] = iDirectionStep;
                    i++;
                }
                return array;
            }

            /// <summary>
            /// Runs the gear model once at the given pinion and gear offsets and returns a 1x6
            /// array. [0,0] holds the maximum contact or bending stress by shift model, or 0 for
            /// any other model. [0,1] and [0,2] hold the pinion and gear top thickness
            /// coefficients, [0,3] the transverse coefficient, and [0,4] and [0,5] the model's
            /// first and second offsets.
            /// </summary>
            public static double[,] Calculate(GearPair gearPair, CalculationOptions options, double offsetPinion, double offsetGear, AnalysisType objectOptimisation)
            {
                DialogData dialogData = gearPair.Parameters;
                double[,] array = new double[1, 6];
                GearData gear = new GearData();
                OffsetOptimisation offsetOptimisation = new OffsetOptimisation();
                offsetOptimisation.PinionOffset = offsetPinion;
                offsetOptimisation.GearOffset = offsetGear;
                offsetOptimisation.ComputeOffset = true;
                GearModelDataCallculation gearModelData = new GearModelDataCallculation(gearPair, options, offsetOptimisation);
                // The analysis type stays set in the dialog parameters after this call returns and
                // is seen by later model runs that do not set it themselves.
                if (objectOptimisation == AnalysisType.Pinion)
                {
                    dialogData.OperatingCharacteristics.AnalysisType = AnalysisType.Pinion;
                }
                else
                {
                    dialogData.OperatingCharacteristics.AnalysisType = AnalysisType.Gear;
                }
                gear = gearModelData.Calculate();
                if (dialogData.ShiftModel == ShiftModel.ContactStressOptimisation)
                {
                    array[0, 0] = gear.AnalysisPlotData.MaximumContactStress;
                }
                else if (dialogData.ShiftModel == ShiftModel.BendingStressOptimisation)
                {
                    array[0, 0] = gear.AnalysisPlotData.MaximumBendingStress;
                }
                // Coefficients are returned so FindMinimum can check them against the required
                // minima.
                array[0, 1] = gear.GearingCoefficients.PinionTopThicknessCoefficient;
                array[0, 2] = gear.GearingCoefficients.GearTopThicknessCoefficient;
                array[0, 3] = gear.GearingCoefficients.TransverseGearingCoefficient;
                array[0, 4] = gear.TypeModelData.OffsetFirstObj;
                array[0, 5] = gear.TypeModelData.OffsetSecondObj;
                return array;
            }
        }
    }
}
