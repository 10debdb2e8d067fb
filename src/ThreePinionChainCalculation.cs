/*
 * Finds and rebuilds a chain of three external gears: a pinion meshes with a middle gear, and that
 * gear meshes with a second gear, modelled as two gear pairs that share the middle gear.
 * CalculateParam picks candidate modules and runs CalcResult for each one in parallel. For each
 * module, CalcResult sets up both pairs for the chain's mode and solves the missing ratio, teeth
 * or offsets. It then runs the full gear calculation on each pair and returns a filled copy of the
 * chain only if every acceptance check passes, otherwise null. FillGearPairs later turns an
 * accepted chain back into two GearPair objects and places the second pair by the skew angle.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Holds no per-call state besides the loader, so one instance can serve repeated
	/// CalculateParam calls.
	/// </summary>
	internal class ThreePinionChainCalculation
	{
		/// <summary>
		/// Degrees-to-radians factor: multiplying by it converts degrees to radians, and dividing
		/// by it converts radians to degrees.
		/// </summary>
		private const double KoefPi = Math.PI / 180;
		/// <summary>
		/// Supplies the standard module lists that CalculateParam picks from according to the
		/// chain's ModuleStandard.
		/// </summary>
		private StandardValuesLoader standardValuesLoader;
		public ThreePinionChainCalculation(StandardValuesLoader standardValuesLoader)
		{
			this.standardValuesLoader = standardValuesLoader;
		}

		/// <summary>
		/// Returns every accepted chain variant, at most one per candidate module. The list is
		/// empty when no module passes or when ModuleStandard matches none of the three cases.
		/// </summary>
		public IEnumerable<ThreePinionChain> CalculateParam(ThreePinionChain sourceChain)
		{
			var modules = Enumerable.Empty<double>();
			var sourceChainParameters = sourceChain.Parameters;
			// In the two-teeth-number mode with a user module, only that one module is tried. In
			// every other case, the whole standard series is searched.
			if (sourceChainParameters.ThreePinionChainType == ThreePinionChainTypeModel.TwoTeethNumber &&
				sourceChainParameters.UserModule == UserModuleInTwoTeethNumberModel.Using)
			{
				modules = new[] { sourceChainParameters.InputModule };
			}
			else
			{
				switch (sourceChainParameters.ModuleStandard)
				{
					case ModuleStandard.Gost9563_60:
						modules = standardValuesLoader.ModulesGost9563;
						break;
					case ModuleStandard.ISO54_96:
						modules = standardValuesLoader.ModulesISO54;
						break;
					case ModuleStandard.DIN780:
						modules = standardValuesLoader.ModulesDIN780;
						break;
					// An unmatched standard leaves modules empty, so no candidates are calculated.
					default:
						break;
				}
			}

			// PLINQ without AsOrdered gives no ordering guarantee, so results may not follow the
			// module list order. CalcResult builds its own pairs and calculators for each call.
			// The null filter drops rejected modules.
			return modules.AsParallel().Select(currentModule => CalcResult(currentModule, sourceChain)).Where(res => res != null).ToList();
		}

		/// <summary>
		/// Calculates one chain for a given module and returns null when any check fails. Five
		/// rejection flags and the user-module flag must all end false for a result. Both pairs are
		/// always External and MillingCutter, with the same contour, helix and standards.
		/// </summary>
		public static ThreePinionChain CalcResult(double module, ThreePinionChain chain)
		{
			ThreePinionChainParameters param = chain.Parameters;

			AngleType angleType = param.AngleType;
			double boundaryToothDepthCoefficient = (double)param.ContourInput.BoundaryToothDepthCoefficient;
			double filletRadius = (double)param.ContourInput.FilletRadius;
			double pressureAngle = (double)param.ContourInput.PressureAngle;
			double radialBacklashCoefficient = (double)param.ContourInput.RadialBacklashCoefficient;
			double hfCoefficient = (double)param.ContourInput.HfCoefficient;
			ContourStandard contourStandard = param.ContourStandard;
			GeometricCalculationStandard geometricCalculationStandard = param.GeometricCalculationStandard;
			double angle = param.ToothLeaningAngle;
			ControlIntersectionParamer controlIntersectionParamer = param.ControlIntersectionParamer;

			double generalRatio = param.GeneralRatio;
			double firstRatio = param.FirstRatio;
			double secondRatio = param.SecondRatio;
			double skewAngle = param.SkewAngle;
			IncludeNonToleranceSolution includeNonToleranceSolution = param.IncludeNonToleranceSolution;
			double limitGeneralOverlopCoefficient = param.LimitGeneralOverlopCoefficient;
			double firstCenterDistance = param.FirstCenterDistance;
			double secondCenterDistance = param.SecondCenterDistance;
			ThreePinionChainTypeModel threePinionChainType = param.ThreePinionChainType;
			double toleranceGeneralRatio = param.ToleranceGeneralRatio;

			// A single WorkingDepth applies to all three gears unless per-object depths are
			// active.
			double gearDepth = param.WorkingDepth;
			double pinionDepth = gearDepth;
			double secondGearDepth = gearDepth;
			double firstGearDepth = gearDepth;

			if (param.UserDepthForEachObj == UserDepthForEachObj.Active)
			{
				// The local names differ from the parameter names: secondGearDepth holds
				// WorkingDepthFirstGear and firstGearDepth holds WorkingDepthSecondGear. The
				// middle gear gets secondGearDepth in both pairs, and answerParam writes the
				// values back to the matching parameters.
				pinionDepth = param.WorkingDepthPinion;
				secondGearDepth = param.WorkingDepthFirstGear;
				firstGearDepth = param.WorkingDepthSecondGear;
			}

			bool centerGearDepth = param.CenterGearDepth;

			GearPair firstPair = new GearPair();
			GearPair secondPair = new GearPair();

			// Each flag is true when its check rejects the candidate.
			bool checkResult, heightResult, controlResult, gearingResult, diametersResult;
			bool calcResult = false;
			bool userModuleNotUsing = false;
			GearData firstGearData = new GearData();
			GearData secondGearData = new GearData();

			firstPair.Parameters.AngleType = angleType;
			firstPair.Parameters.ToothLeaningAngle.Set(angle);
			firstPair.Parameters.ContourInput.BoundaryToothDepthCoefficient.Set(boundaryToothDepthCoefficient);
			firstPair.Parameters.ContourInput.FilletRadius.Set(filletRadius);
			firstPair.Parameters.ContourInput.PressureAngle.Set(pressureAngle);
			firstPair.Parameters.ContourInput.RadialBacklashCoefficient.Set(radialBacklashCoefficient);
			firstPair.Parameters.ContourInput.HfCoefficient.Set(hfCoefficient);
			firstPair.Parameters.ContourStandard = contourStandard;
			firstPair.Parameters.GeometricCalculationStandard = geometricCalculationStandard;
			// The first pair's gear is the middle gear, so it gets the middle-gear depth.
			firstPair.Parameters.GearDepth.Set(secondGearDepth);
			firstPair.Parameters.PinionDepth.Set(pinionDepth);
			firstPair.Parameters.СenterGearDepth = centerGearDepth;
			firstPair.Parameters.ModuleStandard = chain.Parameters.ModuleStandard;
			firstPair.Parameters.Module.Set(module);
			firstPair.Parameters.Type = Type.External;
			firstPair.Parameters.GearManufacturingType = GearManufacturingType.MillingCutter;

			secondPair.Parameters.AngleType = angleType;
			secondPair.Parameters.ToothLeaningAngle.Set(angle);
			secondPair.Parameters.ContourInput.BoundaryToothDepthCoefficient.Set(boundaryToothDepthCoefficient);
			secondPair.Parameters.ContourInput.FilletRadius.Set(filletRadius);
			secondPair.Parameters.ContourInput.PressureAngle.Set(pressureAngle);
			secondPair.Parameters.ContourInput.RadialBacklashCoefficient.Set(radialBacklashCoefficient);
			secondPair.Parameters.ContourInput.HfCoefficient.Set(hfCoefficient);
			secondPair.Parameters.ContourStandard = contourStandard;
			secondPair.Parameters.GeometricCalculationStandard = geometricCalculationStandard;
			secondPair.Parameters.GearDepth.Set(firstGearDepth);
			// The second pair's pinion is the same middle gear, so it reuses that depth, while its
			// gear takes the second-gear depth.
			secondPair.Parameters.PinionDepth.Set(secondGearDepth);
			secondPair.Parameters.СenterGearDepth = centerGearDepth;
			secondPair.Parameters.Type = Type.External;
			secondPair.Parameters.ModuleStandard = chain.Parameters.ModuleStandard;
			secondPair.Parameters.Module.Set(module);
			secondPair.Parameters.GearManufacturingType = GearManufacturingType.MillingCutter;
			secondPair.Parameters.ShiftModel = ShiftModel.Defined;

			// Given both centre distances. The first pair's ratio is found by the sweep below, and
			// the second pair takes the first pair's gear as its pinion.
			if (threePinionChainType == ThreePinionChainTypeModel.CentralDistance)
			{
				firstPair.Parameters.Model = Model.CenterDistance;
				firstPair.Parameters.CenterDistance.Set(firstCenterDistance);
				firstPair.Parameters.ShiftModel = ShiftModel.EquallyDistributed;

				secondPair.Parameters.Model = Model.CenterDistance;
				secondPair.Parameters.CenterDistance.Set(secondCenterDistance);
				secondPair.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
				secondPair.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
			}
			else if (threePinionChainType == ThreePinionChainTypeModel.CentralDistanceTeethNumber)
			{
				firstPair.Parameters.Model = Model.CenterDistance;
				firstPair.Parameters.CenterDistance.Set(firstCenterDistance);
				firstPair.Parameters.ShiftModel = ShiftModel.Defined;
				firstPair.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
				firstPair.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Gear;
				firstPair.Parameters.GearTeethNumber.Set((int)chain.Parameters.FirstGearTeethNumber);
				firstPair.Parameters.OffsetSecondObj.Set(chain.Parameters.FirstGearOffset);

				secondPair.Parameters.Model = Model.NumberGearTeeth;
				secondPair.Parameters.PinionTeethNumber.Set(firstPair.Parameters.GearTeethNumber);
				secondPair.Parameters.OffsetFirstObj.Set((double)firstPair.Parameters.OffsetSecondObj);
				secondPair.Parameters.GearTeethNumber.Set((int)chain.Parameters.SecondGearTeethNumber);
				secondPair.Parameters.OffsetSecondObj.Set(chain.Parameters.SecondGearOffset);
			}
			else if (threePinionChainType == ThreePinionChainTypeModel.TeethNumberCetralDistance)
			{
				firstPair.Parameters.Model = Model.NumberGearTeeth;
				firstPair.Parameters.PinionTeethNumber.Set((int)chain.Parameters.PinionTeethNumber);
				firstPair.Parameters.ShiftModel = ShiftModel.Defined;
				firstPair.Parameters.OffsetFirstObj.Set(chain.Parameters.PinionOffset);
				firstPair.Parameters.OffsetSecondObj.Set(chain.Parameters.FirstGearOffset);
				firstPair.Parameters.GearTeethNumber.Set((int)chain.Parameters.FirstGearTeethNumber);
				firstPair.Parameters.OffsetSecondObj.Set(chain.Parameters.FirstGearOffset);

				secondPair.Parameters.Model = Model.CenterDistance;
				secondPair.Parameters.CenterDistance.Set(secondCenterDistance);
				secondPair.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
				secondPair.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
			}
			else if (threePinionChainType == ThreePinionChainTypeModel.TwoTeethNumber)
			{
				firstPair.Parameters.Model = Model.NumberGearTeeth;
				firstPair.Parameters.PinionTeethNumber.Set((int)chain.Parameters.PinionTeethNumber);
				firstPair.Parameters.ShiftModel = ShiftModel.Defined;

				firstPair.Parameters.OffsetFirstObj.Set(chain.Parameters.PinionOffset);
				firstPair.Parameters.OffsetSecondObj.Set(chain.Parameters.FirstGearOffset);
				firstPair.Parameters.GearTeethNumber.Set((int)chain.Parameters.FirstGearTeethNumber);
				firstPair.Parameters.OffsetSecondObj.Set(chain.Parameters.FirstGearOffset);

				secondPair.Parameters.Model = Model.NumberGearTeeth;
				secondPair.Parameters.ShiftModel = ShiftModel.Defined;
				secondPair.Parameters.PinionTeethNumber.Set(firstPair.Parameters.GearTeethNumber);
				secondPair.Parameters.OffsetFirstObj.Set((double)firstPair.Parameters.OffsetSecondObj);
				secondPair.Parameters.GearTeethNumber.Set((int)chain.Parameters.SecondGearTeethNumber);
				secondPair.Parameters.OffsetSecondObj.Set(chain.Parameters.SecondGearOffset);

			}


			EstimatedParametersCalculation estimatedParametersCalculation = new EstimatedParametersCalculation();
			EstimatedParameters estimatedParameters = new EstimatedParameters();
			// Estimated parameters come from the first pair only and are shared by both pairs'
			// calculations.
			estimatedParameters = estimatedParametersCalculation.Calculate(firstPair.Parameters, KoefPi);

			TypeModelDataCalculation firstPairCalculation = new TypeModelDataCalculation();
			TypeModelDataCalculation secondPairCalculation = new TypeModelDataCalculation();
			TypeModelData firstTypeModelData = new TypeModelData();
			TypeModelData secondTypeModelData = new TypeModelData();
			OffsetOptimisation offsetOptimisation = new OffsetOptimisation();
			// Offset optimisation and plot generation are switched off, since only the numerical
			// results are used here.
			offsetOptimisation.ComputeOffset = false;
			CalculationOptions calculationOptions = new CalculationOptions();
			calculationOptions.ComputePlots = false;
			// Sweeps first-pair ratios and measures how far the product of both pairs' ratios
			// lands from generalRatio.
			if (threePinionChainType == ThreePinionChainTypeModel.CentralDistance)
			{
				List<double> gearRatio = new List<double>();
				List<double> deviationRatio = new List<double>();
				List<double[]> sortedDevationRatio = new List<double[]>();
				int minNumber = 0;
				double minRatio = 1;
				double ratioSecondCalc = generalRatio;
				// N = 2000 gives 2001 steps: ratio = 0.05 + i·0.005, covering 0.05 to 10.05. For
				// example, i = 200 gives 1.05.
				for (int i = 0, N = 2000; i <= N; i++)
				{
					minRatio = 0.05 + (i * 10.0 / N);
					gearRatio.Add(minRatio);
					firstPair.Parameters.GearRatio.Set(gearRatio[i]);
					firstTypeModelData = firstPairCalculation.Calculate(firstPair.Parameters, offsetOptimisation, estimatedParameters);
					// The second pair's pinion is the first pair's gear, so its offset and teeth
					// number are copied before the second pair is calculated.
					secondPair.Parameters.OffsetFirstObj.Set(firstTypeModelData.OffsetSecondObj);
					secondPair.Parameters.PinionTeethNumber.Set((int)firstTypeModelData.GearTeethNumber);
					secondTypeModelData = secondPairCalculation.Calculate(secondPair.Parameters, offsetOptimisation, estimatedParameters);
					ratioSecondCalc = (firstTypeModelData.Ratio * secondTypeModelData.Ratio);
					deviationRatio.Add(Math.Abs(ratioSecondCalc - generalRatio));
					// Ratios within tolerance are kept as [deviation, ratio] pairs for the final
					// choice.
					if (deviationRatio[i] <= toleranceGeneralRatio)
					{
						double[] gearRatioMas = new double[2];
						gearRatioMas[0] = deviationRatio[i];
						gearRatioMas[1] = minRatio;
						sortedDevationRatio.Add(gearRatioMas);
					}
					// The choice is made only after the last step, then the loop breaks.
					if (i == N)
					{
						if (sortedDevationRatio.Count != 0)
						{
							// FindMinValue chooses from the in-tolerance pairs. The first pair is
							// then recalculated at that ratio, and the second pair's pinion inputs
							// are reset to match.
							double answerMinRatio = SingleRowPlanetaryGearCalculation.FindMinValue(sortedDevationRatio);
							firstPair.Parameters.GearRatio.Set(answerMinRatio);
							firstTypeModelData = firstPairCalculation.Calculate(firstPair.Parameters, offsetOptimisation, estimatedParameters);
							secondPair.Parameters.OffsetFirstObj.Set(firstTypeModelData.OffsetSecondObj);
							secondPair.Parameters.PinionTeethNumber.Set((int)firstTypeModelData.GearTeethNumber);
							break;
						}
						else if (includeNonToleranceSolution == IncludeNonToleranceSolution.NonInclude)
						{
							// With no ratio in tolerance under NonInclude, the index of the
							// smallest deviation found by FindMinDifferentNumber is used instead.
							minNumber = SingleRowPlanetaryGearCalculation.FindMinDifferentNumber(deviationRatio);
							firstPair.Parameters.GearRatio.Set(gearRatio[minNumber]);
							firstTypeModelData = firstPairCalculation.Calculate(firstPair.Parameters, offsetOptimisation, estimatedParameters);
							secondPair.Parameters.OffsetFirstObj.Set(firstTypeModelData.OffsetSecondObj);
							secondPair.Parameters.PinionTeethNumber.Set((int)firstTypeModelData.GearTeethNumber);
							break;
						}
						else
						{
							// In any other case, no ratio is within tolerance, so the candidate is
							// rejected.
							calcResult = true;
							break;
						}
					}

				}
			}
			else if (threePinionChainType == ThreePinionChainTypeModel.CentralDistanceTeethNumber)
			{

				// The second pair is solved first from its given teeth. Its pinion offset and
				// teeth then become the first pair's gear values before the first pair is solved
				// at its centre distance.
				secondTypeModelData = secondPairCalculation.Calculate(secondPair.Parameters, offsetOptimisation, estimatedParameters);
				firstPair.Parameters.OffsetSecondObj.Set(secondTypeModelData.OffsetFirstObj);
				firstPair.Parameters.GearTeethNumber.Set((int)secondTypeModelData.PinionTeethNumber);

				firstTypeModelData = firstPairCalculation.Calculate(firstPair.Parameters, offsetOptimisation, estimatedParameters);
				// Rejects when the first pair's gear-to-pinion quotient differs from firstRatio by
				// more than the tolerance.
				if (Math.Abs(firstTypeModelData.GearTeethNumber / firstTypeModelData.PinionTeethNumber - firstRatio) <= toleranceGeneralRatio)
				{
					calcResult = false;
				}
				else
				{
					calcResult = true;
				}

				// Under NonInclude, this overrides the ratio check, so the candidate is not
				// rejected on ratio.
				if (includeNonToleranceSolution == IncludeNonToleranceSolution.NonInclude)
				{
					calcResult = false;
				}
			}
			else if (threePinionChainType == ThreePinionChainTypeModel.TeethNumberCetralDistance)
			{
				// The first pair is solved from its teeth, and then its gear offset and teeth feed
				// the second pair's pinion.
				firstTypeModelData = firstPairCalculation.Calculate(firstPair.Parameters, offsetOptimisation, estimatedParameters);
				secondPair.Parameters.OffsetFirstObj.Set(firstTypeModelData.OffsetSecondObj);
				secondPair.Parameters.PinionTeethNumber.Set((int)firstTypeModelData.GearTeethNumber);

				secondTypeModelData = secondPairCalculation.Calculate(secondPair.Parameters, offsetOptimisation, estimatedParameters);
				// Same ratio test as the previous mode, applied to the second pair against
				// secondRatio.
				if (Math.Abs(secondTypeModelData.GearTeethNumber / secondTypeModelData.PinionTeethNumber - secondRatio) <= toleranceGeneralRatio)
				{
					calcResult = false;
				}
				else
				{
					calcResult = true;
				}

				if (includeNonToleranceSolution == IncludeNonToleranceSolution.NonInclude)
				{
					calcResult = false;
				}
			}
			else if (threePinionChainType == ThreePinionChainTypeModel.TwoTeethNumber &&
				param.UserModule == UserModuleInTwoTeethNumberModel.Using)
			{
				// Through CalculateParam, the module passed in this mode is InputModule itself, so
				// this flag stays false. It can reject only when CalcResult is called directly
				// with another module.
				userModuleNotUsing = (includeNonToleranceSolution == IncludeNonToleranceSolution.NonInclude &&
					param.InputModule != module);
			}

			// The full gear calculation runs on both pairs in every mode. Its results, not the
			// solving steps above, feed all the checks and the stored answer.
			GearModelDataCallculation firstGearCalculation = new GearModelDataCallculation(firstPair, calculationOptions, offsetOptimisation);
			firstGearData = firstGearCalculation.Calculate();
			GearModelDataCallculation secondGearCalculation = new GearModelDataCallculation(secondPair, calculationOptions, offsetOptimisation);
			secondGearData = secondGearCalculation.Calculate();

			// Places the second gear's centre relative to the pinion. The horizontal part is
			// sin(skew)·a2 and the vertical part is a1 + cos(skew)·a2. For example, a1 = 30, a2 =
			// 40 and skew = 90° give 40 and 30, so the distance is 50. With skew = 0° the distance
			// is 30 + 40 = 70.
			double diffInCentralDistance = Math.Cos((Math.PI / 2) - (skewAngle * KoefPi)) * secondGearData.TypeModelData.CenterDistance;
			double heightInCentralDistance = firstGearData.TypeModelData.CenterDistance +
				Math.Sin((Math.PI / 2) - (skewAngle * KoefPi)) * secondGearData.TypeModelData.CenterDistance;
			double generalCenterDistance = Math.Sqrt(Math.Pow(diffInCentralDistance, 2) + Math.Pow(heightInCentralDistance, 2));

			// Accepts the second pair's DiameterCorrected result, but the first pair must report
			// OK.
			if ((firstGearData.ResultMessage == ResultMessage.OK &&
				(secondGearData.ResultMessage == ResultMessage.OK ||
				secondGearData.ResultMessage == ResultMessage.DiameterCorrected)))
			{
				checkResult = false;
			}
			else
			{
				checkResult = true;
			}

			// Requires at least five teeth on the pinion, the middle gear and the second gear. The
			// second pair's pinion is the middle gear, so it is not checked again.
			if (firstGearData.TypeModelData.PinionTeethNumber >= 5 &&
				firstGearData.TypeModelData.GearTeethNumber >= 5 &&
				secondGearData.TypeModelData.GearTeethNumber >= 5)
			{
				heightResult = false;
			}
			else
			{
				heightResult = true;
			}

			// With Control, both pairs must be free of gearing intersections. NonControl skips the
			// test, and any other value rejects.
			if (controlIntersectionParamer == ControlIntersectionParamer.Control &&
				firstGearData.GearingIntersections.Count == 0 &&
				secondGearData.GearingIntersections.Count == 0)
			{
				controlResult = false;
			}
			else if (controlIntersectionParamer == ControlIntersectionParamer.NonControl)
			{
				controlResult = false;
			}
			else
			{
				controlResult = true;
			}

			// Rejects if either pair's general gearing coefficient falls below the limit. A
			// coefficient equal to the limit passes.
			if (firstGearData.GearingCoefficients.GeneralGearingCoefficient < limitGeneralOverlopCoefficient ||
				secondGearData.GearingCoefficients.GeneralGearingCoefficient < limitGeneralOverlopCoefficient)
			{
				gearingResult = true;
			}
			else
			{
				gearingResult = false;
			}

			// Rejects when the pinion's and the second gear's tip radii (Da1/2 of the first pair
			// and Da2/2 of the second pair) together exceed their centre distance, meaning the tip
			// circles would overlap.
			if (generalCenterDistance < (firstGearData.ExternalInternalDiameters.Da1 / 2 +
				secondGearData.ExternalInternalDiameters.Da2 / 2))
			{
				diametersResult = true;
			}
			else
			{
				diametersResult = false;
			}

			if (!checkResult && !controlResult && !heightResult && !diametersResult && !calcResult && !gearingResult &&
				!userModuleNotUsing)
			{
				// The stored GeneralRatio is the achieved product of both pairs' ratios, not the
				// requested value.
				double ratio = firstGearData.TypeModelData.Ratio * secondGearData.TypeModelData.Ratio;
				// Phase of the second gear: (S1/r1 − A + S2)/r2, where S1 and r1 are the first
				// pair's pinion start angle and ratio, A is its AngleToGearing, and S2 and r2 come
				// from the second pair. It is stored negated and converted by FillGearPairs.
				double angle2ForSecond = (-(-firstGearData.GearingBorders.StartAnglePinion / firstGearData.GearingParameters.Ratio +
					firstGearData.GearingBorders.AngleToGearing) + secondGearData.GearingBorders.StartAnglePinion) / secondGearData.GearingParameters.Ratio;

				// Carried into FillGearPairs as the second pair's GearDepthOffset.
				double additionalGearCorrectedOffsetY = firstGearData.ProfileRotationAngle.GearCorrectedOffsetY;

				// The first pair's gear rotation correction, scaled by the second pair's ratio.
				// FillGearPairs adds it to the second gear's rotation.
				double additionalRotationCorrection = -firstGearData.ProfileRotationAngle.GearCorrectedRotationAngle / secondGearData.GearingParameters.Ratio;
				ThreePinionChain result = new ThreePinionChain();
				// Starts from a copy of the source chain, then overwrites every calculated field
				// so the result describes this module's solution.
				result.Assign(chain);
				result.ApplyReferences(chain);

				ThreePinionChainParameters answerParam = result.Parameters;
				answerParam.Module = module;
				answerParam.AngleType = param.AngleType;
				answerParam.ContourInput = param.ContourInput;
				answerParam.ContourStandard = param.ContourStandard;
				answerParam.GeometricCalculationStandard = param.GeometricCalculationStandard;
				answerParam.WorkingDepth = gearDepth;
				answerParam.WorkingDepthPinion = pinionDepth;
				answerParam.WorkingDepthFirstGear = secondGearDepth;
				answerParam.WorkingDepthSecondGear = firstGearDepth;
				answerParam.ModuleStandard = param.ModuleStandard;
				answerParam.ToothLeaningAngle = param.ToothLeaningAngle;
				answerParam.SkewAngle = skewAngle;
				answerParam.GeneralCenterDistance = generalCenterDistance;
				answerParam.FirstCenterDistance = firstGearData.TypeModelData.CenterDistance;
				answerParam.SecondCenterDistance = secondGearData.TypeModelData.CenterDistance;
				answerParam.GeneralRatio = ratio;
				answerParam.FirstRatio = firstGearData.TypeModelData.Ratio;
				answerParam.SecondRatio = secondGearData.TypeModelData.Ratio;
				// Keeps the ratio that was actually set on the first pair, which in the sweep mode
				// is the chosen ratio. FillGearPairs sets it again to rebuild the same first pair.
				answerParam.FirstRatioInput = (double)firstPair.Parameters.GearRatio;
				answerParam.PinionTeethNumber = firstGearData.TypeModelData.PinionTeethNumber;
				answerParam.FirstGearTeethNumber = firstGearData.TypeModelData.GearTeethNumber;
				answerParam.SecondGearTeethNumber = secondGearData.TypeModelData.GearTeethNumber;
				answerParam.PinionOffset = firstGearData.TypeModelData.OffsetFirstObj;
				answerParam.FirstGearOffset = firstGearData.TypeModelData.OffsetSecondObj;
				answerParam.SecondGearOffset = secondGearData.TypeModelData.OffsetSecondObj;
				answerParam.CorrectionSecondGearAngle = -angle2ForSecond;
				answerParam.ThreePinionChainType = threePinionChainType;

				answerParam.IsChamferEnabled = param.IsChamferEnabled;
				answerParam.ChamferToothParameters = param.ChamferToothParameters;

				answerParam.CenterGearDepth = centerGearDepth;

				answerParam.AdditionalGearCorrectedOffsetY = additionalGearCorrectedOffsetY;
				answerParam.AdditionalRotationCorrection = additionalRotationCorrection;

				// Binds the result to the same object and coordinate system as the source chain.
				result.BindingLcs.SetReference(chain.BindingLcs.Value);
				result.BindingObject.SetReference(chain.BindingObject.Value);

				return result;
			}
			return null;
		}

		/// <summary>
		/// Copies the chain's shared settings onto one pair. It uses the chain's stored Module, not
		/// a candidate module, and applies the chain's binding object and LCS as the pair's pinion
		/// references.
		/// </summary>
		private void SetCommonParameters(GearPair pair, ThreePinionChain chain)
		{
			var p = chain.Parameters;
			pair.Parameters.AngleType = p.AngleType;
			pair.Parameters.ToothLeaningAngle.Set(p.ToothLeaningAngle);
			pair.Parameters.ModuleStandard = p.ModuleStandard;
			pair.Parameters.Module.Set(p.Module);
			pair.Parameters.ContourInput.BoundaryToothDepthCoefficient.Set((double)p.ContourInput.BoundaryToothDepthCoefficient);
			pair.Parameters.ContourInput.FilletRadius.Set((double)p.ContourInput.FilletRadius);
			pair.Parameters.ContourInput.PressureAngle.Set((double)p.ContourInput.PressureAngle);
			pair.Parameters.ContourInput.RadialBacklashCoefficient.Set((double)p.ContourInput.RadialBacklashCoefficient);
			pair.Parameters.ContourInput.HfCoefficient.Set((double)p.ContourInput.HfCoefficient);
			pair.Parameters.ContourStandard = p.ContourStandard;
			pair.Parameters.GeometricCalculationStandard = p.GeometricCalculationStandard;
			pair.Parameters.Type = Type.External;
			pair.Parameters.GearManufacturingType = GearManufacturingType.MillingCutter;
			pair.Parameters.ChamferParameters.Enabled = p.IsChamferEnabled;
			// The same chamfer parameters are applied to both pinion and gear. The angle and the
			// two offsets are set explicitly after each Assign.
			pair.Parameters.ChamferParameters.Pinion.Assign(p.ChamferToothParameters);
			pair.Parameters.ChamferParameters.Pinion.Angle.Set((double)p.ChamferToothParameters.Angle);
			pair.Parameters.ChamferParameters.Pinion.FirstOffset.Set((double)p.ChamferToothParameters.FirstOffset);
			pair.Parameters.ChamferParameters.Pinion.SecondOffset.Set((double)p.ChamferToothParameters.SecondOffset);
			pair.Parameters.ChamferParameters.Gear.Assign(p.ChamferToothParameters);
			pair.Parameters.ChamferParameters.Gear.Angle.Set((double)p.ChamferToothParameters.Angle);
			pair.Parameters.ChamferParameters.Gear.FirstOffset.Set((double)p.ChamferToothParameters.FirstOffset);
			pair.Parameters.ChamferParameters.Gear.SecondOffset.Set((double)p.ChamferToothParameters.SecondOffset);
			pair.PinionObject.SetReference(chain.BindingObject.Value);
			pair.PinionLCS.SetReference(chain.BindingLcs.Value);
			pair.Parameters.СenterGearDepth = p.CenterGearDepth;
		}

		/// <summary>
		/// Rebuilds the two gear pairs of an accepted chain in place, reproducing the set-up
		/// CalcResult used for the chain's mode. It also positions and rotates the second pair
		/// around the shared middle gear.
		/// </summary>
		internal void FillGearPairs(ThreePinionChain chain, ThreePinionChainPairs threePinionChainPairs)
		{
			var firstPair = threePinionChainPairs.First;
			var secondPair = threePinionChainPairs.Second;

			var param = chain.Parameters;

			SetCommonParameters(firstPair, chain);

			// The first pair's gear and the second pair's pinion both take WorkingDepthFirstGear,
			// since they are the same middle gear.
			firstPair.Parameters.GearDepth.Set(param.WorkingDepthFirstGear);
			firstPair.Parameters.PinionDepth.Set(param.WorkingDepthPinion);
			// The first pair stays at zero rotation, and only the second pair is rotated and
			// offset below.
			firstPair.Parameters.GearRotation.Set(0);


			SetCommonParameters(secondPair, chain);
			secondPair.Parameters.GearDepth.Set(param.WorkingDepthSecondGear);
			secondPair.Parameters.PinionDepth.Set(param.WorkingDepthFirstGear);
			// Builds the second pair as Gear, since its pinion is the middle gear that the first
			// pair already provides.
			secondPair.Parameters.BuildType3D = BuildType3D.Gear;

			// In every mode, the second pair's pinion takes FirstGearTeethNumber and
			// FirstGearOffset, so it matches the first pair's gear.
			if (param.ThreePinionChainType == ThreePinionChainTypeModel.CentralDistance)
			{
				firstPair.Parameters.GearRatio.Set(param.FirstRatioInput);

				firstPair.Parameters.Model = Model.CenterDistance;
				firstPair.Parameters.CenterDistance.Set(param.FirstCenterDistance);
				firstPair.Parameters.ShiftModel = ShiftModel.EquallyDistributed;

				secondPair.Parameters.Model = Model.CenterDistance;
				secondPair.Parameters.CenterDistance.Set(param.SecondCenterDistance);
				secondPair.Parameters.ShiftModel = ShiftModel.Defined;
				secondPair.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
				secondPair.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
				secondPair.Parameters.PinionTeethNumber.Set((int)param.FirstGearTeethNumber);
				secondPair.Parameters.OffsetFirstObj.Set(param.FirstGearOffset);
			}
			else if (param.ThreePinionChainType == ThreePinionChainTypeModel.CentralDistanceTeethNumber)
			{
				firstPair.Parameters.Model = Model.CenterDistance;
				firstPair.Parameters.CenterDistance.Set(param.FirstCenterDistance);
				firstPair.Parameters.ShiftModel = ShiftModel.Defined;
				firstPair.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Gear;
				firstPair.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Gear;
				firstPair.Parameters.GearTeethNumber.Set((int)param.FirstGearTeethNumber);
				firstPair.Parameters.OffsetSecondObj.Set(param.FirstGearOffset);

				secondPair.Parameters.Model = Model.NumberGearTeeth;
				secondPair.Parameters.PinionTeethNumber.Set((int)param.FirstGearTeethNumber);
				secondPair.Parameters.GearTeethNumber.Set((int)param.SecondGearTeethNumber);
				secondPair.Parameters.OffsetFirstObj.Set(param.FirstGearOffset);
				secondPair.Parameters.OffsetSecondObj.Set(param.SecondGearOffset);
			}
			else if (param.ThreePinionChainType == ThreePinionChainTypeModel.TeethNumberCetralDistance)
			{
				firstPair.Parameters.Model = Model.NumberGearTeeth;
				firstPair.Parameters.PinionTeethNumber.Set((int)param.PinionTeethNumber);
				firstPair.Parameters.GearTeethNumber.Set((int)param.FirstGearTeethNumber);
				firstPair.Parameters.OffsetFirstObj.Set(param.PinionOffset);
				firstPair.Parameters.OffsetSecondObj.Set(param.FirstGearOffset);

				secondPair.Parameters.Model = Model.CenterDistance;
				secondPair.Parameters.CenterDistance.Set(param.SecondCenterDistance);
				secondPair.Parameters.ShiftModel = ShiftModel.Defined;
				secondPair.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
				secondPair.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
				secondPair.Parameters.PinionTeethNumber.Set((int)param.FirstGearTeethNumber);
				secondPair.Parameters.OffsetFirstObj.Set(param.FirstGearOffset);
			}
			else if (param.ThreePinionChainType == ThreePinionChainTypeModel.TwoTeethNumber)
			{
				firstPair.Parameters.Model = Model.NumberGearTeeth;
				firstPair.Parameters.ShiftModel = ShiftModel.Defined;
				firstPair.Parameters.PinionTeethNumber.Set((int)param.PinionTeethNumber);
				firstPair.Parameters.GearTeethNumber.Set((int)param.FirstGearTeethNumber);
				firstPair.Parameters.OffsetFirstObj.Set(param.PinionOffset);
				firstPair.Parameters.OffsetSecondObj.Set(param.FirstGearOffset);

				secondPair.Parameters.Model = Model.NumberGearTeeth;
				secondPair.Parameters.ShiftModel = ShiftModel.Defined;
				secondPair.Parameters.PinionTeethNumber.Set((int)param.FirstGearTeethNumber);
				secondPair.Parameters.GearTeethNumber.Set((int)param.SecondGearTeethNumber);
				secondPair.Parameters.OffsetFirstObj.Set(param.FirstGearOffset);
				secondPair.Parameters.OffsetSecondObj.Set(param.SecondGearOffset);
			}

			// Applies the first pair's corrected gear Y offset, stored by CalcResult, to the
			// second pair.
			secondPair.Parameters.GearDepthOffset.Set(param.AdditionalGearCorrectedOffsetY);

			// The second pair gets the opposite helix hand to the first, as two external helical
			// gears in mesh need opposite hands.
			if (firstPair.Parameters.AngleType == AngleType.Left)
			{
				secondPair.Parameters.AngleType = AngleType.Right;
			}
			else
			{
				secondPair.Parameters.AngleType = AngleType.Left;
			}

			double kPi = Math.PI / 180;
			// I2 is the skew in radians. I2_2 converts the stored phase correction from radians to
			// degrees.
			var I2 = param.SkewAngle * kPi;
			var I2_2 = param.CorrectionSecondGearAngle / kPi;
			// I2 / kPi is the skew in degrees again, so AG2 = skew·(1/SecondRatio + 1). For
			// example, skew 30 and SecondRatio 2 give 15 + 30 = 45.
			var AG2 = I2 / kPi / param.SecondRatio + I2 / kPi;

			// The total rotation in degrees adds the phase correction, the skew-based turn and the
			// first pair's rotation correction converted to degrees.
			secondPair.Parameters.GearRotation.Set((I2_2 + AG2 + param.AdditionalRotationCorrection / kPi));
			// Same placement as in CalcResult, with horizontal sin(skew)·a2. The vertical offset
			// also subtracts a2. For example, a1 = 30, a2 = 40 and skew = 90° give offsets 40 and
			// 30 + 0 − 40 = −10, while skew = 0° gives 0 and 30.
			secondPair.Parameters.GearHorizontalOffset.Set(Math.Cos((Math.PI / 2) - I2) * param.SecondCenterDistance);
			secondPair.Parameters.GearVerticalOffset.Set(param.FirstCenterDistance +
				  (Math.Sin((Math.PI / 2) - I2) * param.SecondCenterDistance - param.SecondCenterDistance));
		}
	}
	/// <summary>
	/// Holds the two pairs that FillGearPairs fills: First is the pinion with the middle gear, and
	/// Second is the middle gear with the second gear.
	/// </summary>
	internal class ThreePinionChainPairs
	{
		public GearPair First { get; set; } = new GearPair();
		public GearPair Second { get; set; } = new GearPair();
	}
}
