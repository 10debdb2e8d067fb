/*
 * Searches each standard module for a single-row planetary gear whose sun–satellite and
 * satellite–crown meshes reach the requested transmission ratio, and turns an accepted solution
 * into the gear pairs used for building. CalculateParam picks the module series for the chosen
 * standard and runs CalcResult on every module in parallel. CalcResult sweeps candidate sun-pair
 * ratios, fully calculates the best candidate as an external and an internal pair, and returns a
 * filled copy of the gear, or null if any check fails. FillGearPairs then takes one such result
 * and configures the sun pair, the crown pair and the further satellite pairs around the centre.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelroLia.Gears.Plugin
{
	internal class SingleRowPlanetaryGearCalculation
	{
		//Переменная константы градуса
		private const double KoefPi = Math.PI / 180;

		/// <summary>
		/// Supplies the module series per standard; only CalculateParam reads it, since CalcResult
		/// is static and works from the module it is given.
		/// </summary>
		private StandardValuesLoader standardValuesLoader;

		public SingleRowPlanetaryGearCalculation(StandardValuesLoader standardValuesLoader)
		{
			this.standardValuesLoader = standardValuesLoader;
		}

		/// <summary>
		/// Returns one accepted gear per module of the chosen standard; modules for which
		/// CalcResult returns null are dropped, so an empty list means no module gave a valid
		/// design.
		/// </summary>
		public List<SingleRowPlanetaryGear> CalculateParam(SingleRowPlanetaryGear gear)
		{
			var gearParameters = gear.Parameters;

			var moduleStandard = gearParameters.ModuleStandard;

			// Starts empty so a ModuleStandard value matching none of the cases yields an empty
			// result rather than a null sequence.
			var modules = new double[0].AsEnumerable();
			switch (moduleStandard)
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
			}
			// Modules are evaluated concurrently through PLINQ, and without AsOrdered the returned
			// list need not follow the order of the module series. CalcResult creates its own
			// pairs and calculators on every call.
			return modules.AsParallel().Select(currentModule =>
			{
				return CalcResult(currentModule, gear);

			}).Where(res => res != null).ToList();

		}

		/// <summary>
		/// Runs the whole search for one module: a sweep over candidate sun-pair ratios, a full
		/// calculation of both meshes with the chosen candidate, and six acceptance checks. Returns
		/// a new gear carrying the found teeth numbers, offsets and ratios, or null when no
		/// candidate fits or any check fails.
		/// </summary>
		public static SingleRowPlanetaryGear CalcResult(double module, SingleRowPlanetaryGear gear)
		{
			SingleRowPlanetaryGearParameters parameters = gear.Parameters;

			AngleType angleType = parameters.AngleType;
			double contourInputBoundaryToothDepthCoefficient = (double)parameters.ContourInput.BoundaryToothDepthCoefficient;
			double contourInputFilletRadius = (double)parameters.ContourInput.FilletRadius;
			double contourInputPressureAngle = (double)parameters.ContourInput.PressureAngle;
			double contourInputRadialBacklashCoefficient = (double)parameters.ContourInput.RadialBacklashCoefficient;
			double contourInputHfCoefficient = (double)parameters.ContourInput.HfCoefficient;
			ContourStandard contourStandard = parameters.ContourStandard;
			GeometricCalculationStandard geometricCalculationStandard = parameters.GeometricCalculationStandard;
			double toothLeaningAngle = parameters.ToothLeaningAngle;
			double centerDistance = parameters.CenterDistance;
			ControlIntersectionParamer controlIntersectionParamer = parameters.ControlIntersectionParamer;
			int satelliteGearCount = parameters.SatelliteGearCount;
			double crownInternalGearTransmissionRatio = parameters.CrownInternalGearTransmissionRatio;
			IncludeNonToleranceSolution includeNonToleranceSolution = parameters.IncludeNonToleranceSolution;
			double limitGeneralOverlopCoefficient = parameters.LimitGeneralOverlopCoefficient;
			var inputElementOfPlanetaryGear = parameters.InputElementOfPlanetaryGear;
			var outputElementOfPlanetaryGear = parameters.OutputElementOfPlanetaryGear;

			// One depth serves all three wheels unless per-object depths are active; then the sun,
			// satellite and crown each take their own value.
			double workingDepth = parameters.WorkingDepth;
			double workingDepthSunPinion = workingDepth;
			double workingDepthSatellitGear = workingDepth;
			double workingDepthCrownInternalGear = workingDepth;

			if (parameters.UserDepthForEachObj == UserDepthForEachObj.Active)
			{
				workingDepthSunPinion = parameters.WorkingDepthSunPinion;
				workingDepthSatellitGear = (double)parameters.WorkingDepthSatellitGear;
				workingDepthCrownInternalGear = (double)parameters.WorkingDepthCrownInternalGear;
			}

			bool centerGearDepth = parameters.CenterGearDepth;

			// The external pair meshes the sun (pinion) with a satellite (gear); the internal pair
			// meshes that same satellite (pinion) with the crown (gear). Both get identical
			// contour, module, angle and standard settings.
			GearPair externalGear = new GearPair();
			GearPair internalGear = new GearPair();

			bool differentIncludeNonToleranceSolution;
			bool intersections;
			bool contactRatioLimit;
			bool haveNullNumber = false;
			bool deterioratedCoefficientIncrease;
			bool innerDiameterEqZero;

			GearData externalGearData = new GearData();
			GearData internalGearData = new GearData();

			EstimatedParametersCalculation estimatedParametersCalculation = new EstimatedParametersCalculation();

			TypeModelDataCalculation typeModelDataCalculation = new TypeModelDataCalculation();
			TypeModelDataCalculation internalTeethTypeModelDataCalculation = new TypeModelDataCalculation();

			EstimatedParameters estimatedParameters = new EstimatedParameters();
			TypeModelData typeModelData = new TypeModelData();
			TypeModelData internalTeethTypeModelData = new TypeModelData();

			OffsetOptimisation offset = new OffsetOptimisation();
			offset.ComputeOffset = false;

			CalculationOptions calculationOptions = new CalculationOptions();
			calculationOptions.ComputePlots = false;

			// Подготовка пары зубчатых колес для расчета
			externalGear.Parameters.CenterDistance.Set(centerDistance);
			externalGear.Parameters.AngleType = angleType;
			externalGear.Parameters.ContourInput.BoundaryToothDepthCoefficient.Set(contourInputBoundaryToothDepthCoefficient);
			externalGear.Parameters.ContourInput.FilletRadius.Set(contourInputFilletRadius);
			externalGear.Parameters.ContourInput.PressureAngle.Set(contourInputPressureAngle);
			externalGear.Parameters.ContourInput.RadialBacklashCoefficient.Set(contourInputRadialBacklashCoefficient);
			externalGear.Parameters.ContourInput.HfCoefficient.Set(contourInputHfCoefficient);
			externalGear.Parameters.ContourStandard = contourStandard;
			externalGear.Parameters.GeometricCalculationStandard = geometricCalculationStandard;
			// Depths follow those roles: the satellite depth goes to the gear and the sun depth to
			// the pinion.
			externalGear.Parameters.GearDepth.Set(workingDepthSatellitGear);
			externalGear.Parameters.PinionDepth.Set(workingDepthSunPinion);
			externalGear.Parameters.СenterGearDepth = centerGearDepth;
			externalGear.Parameters.Model = Model.CenterDistance;
			externalGear.Parameters.ModuleStandard = parameters.ModuleStandard;
			externalGear.Parameters.Module.Set(module);
			externalGear.Parameters.ToothLeaningAngle.Set(toothLeaningAngle);
			externalGear.Parameters.Type = Type.External;
			externalGear.Parameters.GearManufacturingType = GearManufacturingType.GearCutter;

			// Internal pair: the crown is the gear and the satellite the pinion; the satellite's
			// teeth number and offset are written into it per candidate inside the loop below.
			internalGear.Parameters.CenterDistance.Set(centerDistance);
			internalGear.Parameters.AngleType = angleType;
			internalGear.Parameters.ContourInput.BoundaryToothDepthCoefficient.Set(contourInputBoundaryToothDepthCoefficient);
			internalGear.Parameters.ContourInput.FilletRadius.Set(contourInputFilletRadius);
			internalGear.Parameters.ContourInput.PressureAngle.Set(contourInputPressureAngle);
			internalGear.Parameters.ContourInput.RadialBacklashCoefficient.Set(contourInputRadialBacklashCoefficient);
			internalGear.Parameters.ContourInput.HfCoefficient.Set(contourInputHfCoefficient);
			internalGear.Parameters.ContourStandard = contourStandard;
			internalGear.Parameters.GeometricCalculationStandard = geometricCalculationStandard;
			internalGear.Parameters.GearDepth.Set(workingDepthCrownInternalGear);
			internalGear.Parameters.PinionDepth.Set(workingDepthSatellitGear);
			internalGear.Parameters.СenterGearDepth = centerGearDepth;
			internalGear.Parameters.Type = Type.Internal;
			internalGear.Parameters.Model = Model.CenterDistance;
			internalGear.Parameters.ModuleStandard = parameters.ModuleStandard;
			internalGear.Parameters.Module.Set(module);
			internalGear.Parameters.ShiftModel = ShiftModel.Defined;
			internalGear.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
			internalGear.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
			internalGear.Parameters.ToothLeaningAngle.Set(toothLeaningAngle);
			internalGear.Parameters.GearManufacturingType = GearManufacturingType.GearCutter;
			// ***Конец*** Подготовка пары зубчатых колес для расчета

			estimatedParameters = estimatedParametersCalculation.Calculate(externalGear.Parameters, KoefPi);

			// gearRatioList keeps every candidate ratio by pass index, differentList the matching
			// deviation from the target, and differentRatioList only the in-tolerance entries as
			// [deviation, candidate].
			var gearRatioList = new List<double>();
			var differentList = new List<double>();
			var differentRatioList = new List<double[]>();

			// Allowed absolute deviation from the target; with the defaults (target 2, tolerance
			// 0.1) a candidate qualifies when its planetary ratio lies between 1.9 and 2.1.
			var precisionCoefficient = parameters.ToleranceGeneralRatio;
			int minNumberOfDifferent = 0;

			double minDifferent = 1;
			double currentU = crownInternalGearTransmissionRatio;

			// The sweep covers 2001 candidates, ratio = 0.05 + i·10/2000, i.e. 0.05, 0.055, …
			// 10.05 in steps of 0.005; the final choice happens only on the last pass, i == 2000.
			int ii = 2000;
			for (int i = 0; i <= ii; i++)
			{
				minDifferent = 0.05 + i * 10d / ii;
				gearRatioList.Add(minDifferent);

				// Each pass sets the candidate on the external pair; estimatedParameters, computed
				// once before the loop, is reused for every candidate and for the internal pair
				// too.
				externalGear.Parameters.GearRatio.Set(gearRatioList[i]);
				typeModelData = typeModelDataCalculation.Calculate(externalGear.Parameters, offset,
					estimatedParameters);

				// The satellite belongs to both meshes, so the external result's gear offset and
				// teeth number become the internal pair's pinion values before that pair is
				// calculated.
				internalGear.Parameters.OffsetFirstObj.Set(typeModelData.OffsetSecondObj);
				internalGear.Parameters.PinionTeethNumber.Set((int)typeModelData.GearTeethNumber);

				internalTeethTypeModelData = internalTeethTypeModelDataCalculation.Calculate(internalGear.Parameters,
					offset, estimatedParameters);

				// Product of the two achieved mesh ratios, sun-to-satellite times
				// satellite-to-crown, from which the planetary ratio is formed.
				double multiplyTransmissionRatio = typeModelData.Ratio * internalTeethTypeModelData.Ratio;

				// Maps the product to the ratio for the chosen input and output element. With a
				// product of 3: sun→satellite 4, sun→crown 3, satellite→sun 0.25, satellite→crown
				// 0.75, crown→sun about 0.333, crown→satellite about 1.333.
				if (inputElementOfPlanetaryGear == ElementOfPlanetaryGear.SunPinion)
				{
					if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SatellitGear)
					{
						currentU = 1 + multiplyTransmissionRatio;
					}
					else if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.CrownInternalGear)
					{
						currentU = multiplyTransmissionRatio;
					}
				}
				else if (inputElementOfPlanetaryGear == ElementOfPlanetaryGear.SatellitGear)
				{
					if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SunPinion)
					{
						currentU = 1 / (1 + multiplyTransmissionRatio);
					}
					else if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.CrownInternalGear)
					{
						currentU = 1 / (1 + 1 / multiplyTransmissionRatio);
					}
				}
				else if (inputElementOfPlanetaryGear == ElementOfPlanetaryGear.CrownInternalGear)
				{
					if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SunPinion)
					{
						currentU = 1 / multiplyTransmissionRatio;
					}
					else if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SatellitGear)
					{
						currentU = 1 + 1 / multiplyTransmissionRatio;
					}
				}

				differentList.Add(Math.Abs(currentU - crownInternalGearTransmissionRatio));

				// Only candidates within tolerance are remembered, as [deviation, candidate
				// ratio], for FindMinValue.
				if (differentList[i] <= precisionCoefficient)
				{
					double[] list = new double[2];
					list[0] = differentList[i];
					list[1] = minDifferent;
					differentRatioList.Add(list);
				}

				// On the last pass the candidate is chosen: the closest one within tolerance if
				// any exists; otherwise, when non-tolerance solutions are included, the closest
				// one overall; otherwise the module is flagged as having none. The external pair
				// is recalculated with the choice and its satellite values copied into the
				// internal pair again, replacing those left by the last sweep pass.
				if (i == ii)
				{
					if (differentRatioList.Count != 0)
					{
						double num = FindMinValue(differentRatioList);

						externalGear.Parameters.GearRatio.Set(num);
						typeModelData = typeModelDataCalculation.Calculate(externalGear.Parameters, offset, estimatedParameters);

						internalGear.Parameters.OffsetFirstObj.Set(typeModelData.OffsetSecondObj);
						internalGear.Parameters.PinionTeethNumber.Set((int)typeModelData.GearTeethNumber);
					}
					else if (includeNonToleranceSolution == IncludeNonToleranceSolution.Include)
					{
						// The index is valid for gearRatioList too, since both lists got exactly
						// one entry per pass.
						minNumberOfDifferent = FindMinDifferentNumber(differentList);
						externalGear.Parameters.GearRatio.Set(gearRatioList[minNumberOfDifferent]);

						typeModelData = typeModelDataCalculation.Calculate(externalGear.Parameters, offset,
							estimatedParameters);

						internalGear.Parameters.OffsetFirstObj.Set(typeModelData.OffsetSecondObj);
						internalGear.Parameters.PinionTeethNumber.Set((int)typeModelData.GearTeethNumber);
					}
					else
					{
						// The pairs keep the last candidate's values, but this flag makes the
						// checks below reject the module.
						haveNullNumber = true;
					}
					break;
				}
			}

			// Full model calculations of both pairs with the chosen settings; every acceptance
			// check below reads their results.
			GearModelDataCallculation externalgearCallculation = new GearModelDataCallculation(externalGear, calculationOptions, offset);
			GearModelDataCallculation internalgearCallculation =
				new GearModelDataCallculation(internalGear, calculationOptions, offset);

			externalGearData = externalgearCallculation.Calculate();
			internalGearData = internalgearCallculation.Calculate();

			// Check 1: the external pair must end with OK, while the internal pair may also end
			// with DiameterCorrected.
			if (externalGearData.ResultMessage == ResultMessage.OK
				&& (internalGearData.ResultMessage == ResultMessage.OK
				|| internalGearData.ResultMessage == ResultMessage.DiameterCorrected))
			{
				differentIncludeNonToleranceSolution = false;
			}
			else
			{
				differentIncludeNonToleranceSolution = true;
			}

			// Check 2: with Control, any gearing intersection in either pair rejects the module;
			// with NonControl intersections are ignored; any other setting value rejects.
			if (controlIntersectionParamer == ControlIntersectionParamer.Control &&
				externalGearData.GearingIntersections.Count == 0 &&
				internalGearData.GearingIntersections.Count == 0)
			{
				intersections = false;
			}
			else if (controlIntersectionParamer == ControlIntersectionParamer.NonControl)
			{
				intersections = false;
			}
			else
			{
				intersections = true;
			}

			// Check 3: sun teeth plus crown teeth must divide evenly by the satellite count, the
			// usual condition for equally spaced satellites. Example: 20 + 70 = 90 passes with 3
			// satellites and fails with 4. A count of 0 throws DivideByZeroException here.
			if ((externalGearData.TypeModelData.PinionTeethNumber +
				 internalGearData.TypeModelData.GearTeethNumber) % satelliteGearCount == 0)
			{
				contactRatioLimit = false;
			}
			else
			{
				contactRatioLimit = true;
			}

			// Check 4: the general gearing coefficient of both meshes must reach the limit; with
			// the default limit 1, a value of 0.98 in either mesh rejects.
			if (externalGearData.GearingCoefficients.GeneralGearingCoefficient < limitGeneralOverlopCoefficient ||
				internalGearData.GearingCoefficients.GeneralGearingCoefficient < limitGeneralOverlopCoefficient)
			{
				deterioratedCoefficientIncrease = true;
			}
			else
			{
				deterioratedCoefficientIncrease = false;
			}

			// Check 5: satellites sit at equal angles on a circle of radius centerDistance, so
			// neighbouring centres are 2·a·sin(π/N) apart and this is half of that. Half of the
			// external Da2 must stay below it; with a = 100 and N = 3 the limit is 100·sin(60°) ≈
			// 86.6.
			double doubleRadiusDiameterStep =
				Math.Sin((2 * Math.PI) / satelliteGearCount / 2) * centerDistance;
			if ((externalGearData.ExternalInternalDiameters.Da2 / 2) < doubleRadiusDiameterStep)
			{
				innerDiameterEqZero = false;
			}
			else
			{
				innerDiameterEqZero = true;
			}

			// A result is built only when all six flags are false.
			if (!differentIncludeNonToleranceSolution &&
				!intersections &&
				!contactRatioLimit &&
				!haveNullNumber &&
				!deterioratedCoefficientIncrease &&
				!innerDiameterEqZero)
			{
				// Recomputed from the final calculations with the same mapping as the sweep, so
				// the stored ratio is the achieved one rather than the requested target.
				double currentPlanetaryRatio = 0;
				double multiplyTransmissionRatio =
					externalGearData.TypeModelData.Ratio * internalGearData.TypeModelData.Ratio;
				if (inputElementOfPlanetaryGear == ElementOfPlanetaryGear.SunPinion)
				{
					if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SatellitGear)
					{
						currentPlanetaryRatio = 1 + multiplyTransmissionRatio;
					}
					else if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.CrownInternalGear)
					{
						currentPlanetaryRatio = multiplyTransmissionRatio;
					}
				}
				else if (inputElementOfPlanetaryGear == ElementOfPlanetaryGear.SatellitGear)
				{
					if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SunPinion)
					{
						currentPlanetaryRatio = 1 / (1 + multiplyTransmissionRatio);
					}
					else if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.CrownInternalGear)
					{
						currentPlanetaryRatio = 1 / (1 + 1 / multiplyTransmissionRatio);
					}
				}
				else if (inputElementOfPlanetaryGear == ElementOfPlanetaryGear.CrownInternalGear)
				{
					if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SunPinion)
					{
						currentPlanetaryRatio = 1 / multiplyTransmissionRatio;
					}
					else if (outputElementOfPlanetaryGear == ElementOfPlanetaryGear.SatellitGear)
					{
						currentPlanetaryRatio = 1 + 1 / multiplyTransmissionRatio;
					}
				}

				// Crown turning angle: the sun start angle carried through the external ratio,
				// plus the external angle to gearing, minus the internal start angle, all divided
				// by the internal ratio. It is stored negated and converted to degrees in
				// FillGearPairs.
				double internalGearCorrectionAngle =
					((-externalGearData.GearingBorders.StartAnglePinion /
						 externalGearData.GearingParameters.Ratio +
						 externalGearData.GearingBorders.AngleToGearing -
						 internalGearData.GearingBorders.StartAnglePinion) /
					 internalGearData.GearingParameters.Ratio);

				// Vertical offset and rotation correction from the external profile, the rotation
				// scaled by the internal ratio; FillGearPairs applies both to the crown pair.
				double additionalGearCorrectedOffsetY = externalGearData.ProfileRotationAngle.GearCorrectedOffsetY;
				double additionalRotationCorrection = externalGearData.ProfileRotationAngle.GearCorrectedRotationAngle /
													  internalGearData.GearingParameters.Ratio;

				SingleRowPlanetaryGear result = new SingleRowPlanetaryGear();

				// The result starts from the input gear through Assign and ApplyReferences; the
				// lines below then overwrite the module, teeth numbers, offsets and ratios found
				// for this module.
				result.Assign(gear);
				result.ApplyReferences(gear);

				SingleRowPlanetaryGearParameters resultParameters = result.Parameters;
				resultParameters.Module = module;
				resultParameters.SunPinionTeethNumber = externalGearData.TypeModelData.PinionTeethNumber;
				resultParameters.SunPinionOffset = externalGearData.TypeModelData.OffsetFirstObj;
				resultParameters.SatellitGearTeethNumber = externalGearData.TypeModelData.GearTeethNumber;
				resultParameters.SatellitGearOffset = externalGearData.TypeModelData.OffsetSecondObj;
				resultParameters.CrownInternalGearTeethNumber = internalGearData.TypeModelData.GearTeethNumber;
				resultParameters.CrownInternalGearOffset = internalGearData.TypeModelData.OffsetSecondObj;
				resultParameters.CenterDistance = centerDistance;
				resultParameters.CrownInternalGearTransmissionRatio = currentPlanetaryRatio;
				resultParameters.SatelliteGearCount = satelliteGearCount;
				resultParameters.AngleType = parameters.AngleType;
				resultParameters.ContourInput = parameters.ContourInput;
				resultParameters.ContourStandard = parameters.ContourStandard;
				resultParameters.GeometricCalculationStandard = parameters.GeometricCalculationStandard;
				resultParameters.WorkingDepth = parameters.WorkingDepth;
				resultParameters.WorkingDepthSunPinion = workingDepthSunPinion;
				resultParameters.WorkingDepthSatellitGear = workingDepthSatellitGear;
				resultParameters.WorkingDepthCrownInternalGear = workingDepthCrownInternalGear;
				// The input ratio is the candidate the search set on the external pair, while
				// SunPinionTransmissionRatio is the ratio the calculation reached; FillGearPairs
				// feeds the former back into the sun and satellite pairs.
				resultParameters.SunPinionTransmissionRatioInput = (double)externalGear.Parameters.GearRatio;
				resultParameters.SunPinionTransmissionRatio = externalGearData.TypeModelData.Ratio;
				resultParameters.SatellitGearTransmissionRatio = internalGearData.TypeModelData.Ratio;
				resultParameters.ModuleStandard = parameters.ModuleStandard;
				resultParameters.ToothLeaningAngle = parameters.ToothLeaningAngle;
				resultParameters.InternalgearCorrectionAngle = -internalGearCorrectionAngle;
				resultParameters.IsChamferEnabled = parameters.IsChamferEnabled;
				resultParameters.ChamferToothParameters = parameters.ChamferToothParameters;

				// Binds the result to the same LCS and object as the input gear;
				// SetCommonParameters later passes them to every pair.
				result.BindingLcs.SetReference(gear.BindingLcs.Value);
				result.BindingObject.SetReference(gear.BindingObject.Value);

				resultParameters.CenterGearDepth = centerGearDepth;

				resultParameters.AdditionalGearCorrectedOffsetY = additionalGearCorrectedOffsetY;
				resultParameters.AdditionalRotationCorrection = additionalRotationCorrection;
				return result;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Copies what the sun, crown and satellite pairs share: contour, centre distance, module,
		/// standards, identical chamfer settings for pinion and gear, and the pinion binding to the
		/// result's object and LCS. Each chamfer side first takes the whole chamfer set through
		/// Assign, then gets angle and offsets set as plain values.
		/// </summary>
		private void SetCommonParameters(GearPair pair, SingleRowPlanetaryGear result)
		{
			var parameters = result.Parameters;
			pair.Parameters.ContourInput.BoundaryToothDepthCoefficient.Set((double)parameters.ContourInput.BoundaryToothDepthCoefficient);
			pair.Parameters.ContourInput.FilletRadius.Set((double)parameters.ContourInput.FilletRadius);
			pair.Parameters.ContourInput.PressureAngle.Set((double)parameters.ContourInput.PressureAngle);
			pair.Parameters.ContourInput.RadialBacklashCoefficient.Set((double)parameters.ContourInput.RadialBacklashCoefficient);
			pair.Parameters.ContourInput.HfCoefficient.Set((double)parameters.ContourInput.HfCoefficient);
			pair.Parameters.Model = Model.CenterDistance;
			pair.Parameters.CenterDistance.Set(parameters.CenterDistance);
			pair.Parameters.ContourStandard = parameters.ContourStandard;
			pair.Parameters.GeometricCalculationStandard = parameters.GeometricCalculationStandard;
			pair.Parameters.Module.Set(parameters.Module);
			pair.Parameters.ModuleStandard = parameters.ModuleStandard;
			pair.Parameters.ChamferParameters.Enabled = parameters.IsChamferEnabled;
			pair.Parameters.ChamferParameters.Pinion.Assign(parameters.ChamferToothParameters);
			pair.Parameters.ChamferParameters.Pinion.Angle.Set((double)parameters.ChamferToothParameters.Angle);
			pair.Parameters.ChamferParameters.Pinion.FirstOffset
				.Set((double)parameters.ChamferToothParameters.FirstOffset);
			pair.Parameters.ChamferParameters.Pinion.SecondOffset
				.Set((double)parameters.ChamferToothParameters.SecondOffset);
			pair.Parameters.ChamferParameters.Gear.Assign(parameters.ChamferToothParameters);
			pair.Parameters.ChamferParameters.Gear.Angle.Set((double)parameters.ChamferToothParameters.Angle);
			pair.Parameters.ChamferParameters.Gear.FirstOffset.Set((double)parameters.ChamferToothParameters.FirstOffset);
			pair.Parameters.ChamferParameters.Gear.SecondOffset.Set((double)parameters.ChamferToothParameters.SecondOffset);
			pair.PinionObject.SetReference(result.BindingObject.Value);
			pair.PinionLCS.SetReference(result.BindingLcs.Value);
			pair.Parameters.СenterGearDepth = parameters.CenterGearDepth;
		}

		/// <summary>
		/// Configures singleRowGearPairs in place from a CalcResult result. The sun pair holds the
		/// sun and the first satellite, the crown pair holds that satellite and the crown, and
		/// Satellites holds the remaining N − 1 satellites, each as a further sun–satellite pair
		/// turned around the centre.
		/// </summary>
		public void FillGearPairs(SingleRowPlanetaryGear singleRowPlanetaryGear, SingleRowGearPairs singleRowGearPairs)
		{
			GearPair sun = singleRowGearPairs.Sun;
			SetCommonParameters(sun, singleRowPlanetaryGear);

			var singleRowPlanetaryGearParameters = singleRowPlanetaryGear.Parameters;
			sun.Parameters.AngleType = singleRowPlanetaryGearParameters.AngleType;
			sun.Parameters.GearDepth.Set(singleRowPlanetaryGearParameters.WorkingDepthSatellitGear);
			sun.Parameters.PinionDepth.Set(singleRowPlanetaryGearParameters.WorkingDepthSunPinion);
			sun.Parameters.GearRatio.Set(singleRowPlanetaryGearParameters.SunPinionTransmissionRatioInput);
			sun.Parameters.ToothLeaningAngle.Set(singleRowPlanetaryGearParameters.ToothLeaningAngle);
			sun.Parameters.Type = Type.External;
			sun.Parameters.GearManufacturingType = GearManufacturingType.GearCutter;
			sun.Parameters.GearRotation.Set(0);

			GearPair crown = singleRowGearPairs.Crown;
			SetCommonParameters(crown, singleRowPlanetaryGear);
			// The crown gets the hand opposite to the sun's: Left becomes Right, any other value
			// becomes Left.
			if (sun.Parameters.AngleType == AngleType.Left)
			{
				crown.Parameters.AngleType = AngleType.Right;
			}
			else
			{
				crown.Parameters.AngleType = AngleType.Left;
			}

			crown.Parameters.BuildType3D = BuildType3D.Gear;
			crown.Parameters.GearDepth.Set(singleRowPlanetaryGearParameters.WorkingDepthCrownInternalGear);
			crown.Parameters.PinionDepth.Set(singleRowPlanetaryGearParameters.WorkingDepthSatellitGear);
			crown.Parameters.ShiftModel = ShiftModel.Defined;
			crown.Parameters.ToothLeaningAngle.Set(singleRowPlanetaryGearParameters.ToothLeaningAngle);
			crown.Parameters.Type = Type.Internal;
			crown.Parameters.GearManufacturingType = GearManufacturingType.GearCutter;
			// The crown pair receives the offset and rotation corrections prepared by CalcResult,
			// and the satellite teeth number and offset as its pinion values, as in the internal
			// calculation.
			crown.Parameters.GearDepthOffset
				.Set(singleRowPlanetaryGearParameters.AdditionalGearCorrectedOffsetY);
			crown.Parameters.CenterDistanceToothNumberModel = CenterDistanceToothSelectedModel.Pinion;
			crown.Parameters.CenterDistanceOffsetModel = CenterDistanceOffsetModel.Pinion;
			crown.Parameters.PinionTeethNumber.Set((int)singleRowPlanetaryGearParameters.SatellitGearTeethNumber);
			crown.Parameters.OffsetFirstObj.Set(singleRowPlanetaryGearParameters.SatellitGearOffset);
			crown.Parameters.GearVerticalOffset.Set(singleRowPlanetaryGearParameters.CenterDistance);
			// Both stored angles are in radians; dividing by KoefPi (π/180) gives degrees, so 0.1
			// rad becomes about 5.73°.
			crown.Parameters.GearRotation
				.Set(singleRowPlanetaryGearParameters.InternalgearCorrectionAngle / KoefPi +
					 singleRowPlanetaryGearParameters.AdditionalRotationCorrection / KoefPi);

			// With fewer than two satellites the Satellites list is left as it is.
			if (singleRowPlanetaryGearParameters.SatelliteGearCount >= 2)
			{
				// Resizes the list to exactly N − 1 entries, keeping existing pairs and removing
				// extras from the end; with N = 3 it holds two pairs.
				while (singleRowGearPairs.Satellites.Count < singleRowPlanetaryGearParameters.SatelliteGearCount - 1)
				{
					singleRowGearPairs.Satellites.Add(new GearPair());
				}
				while (singleRowGearPairs.Satellites.Count > singleRowPlanetaryGearParameters.SatelliteGearCount - 1)
				{
					singleRowGearPairs.Satellites.RemoveAt(singleRowGearPairs.Satellites.Count - 1);
				}

				for (int ii = 0; ii < singleRowPlanetaryGearParameters.SatelliteGearCount - 1; ii++)
				{
					GearPair gear2 = singleRowGearPairs.Satellites[ii];
					SetCommonParameters(gear2, singleRowPlanetaryGear);
					gear2.Parameters.AngleType = singleRowPlanetaryGearParameters.AngleType;
					gear2.Parameters.BuildType3D = BuildType3D.Gear;
					gear2.Parameters.GearDepth.Set(singleRowPlanetaryGearParameters.WorkingDepthSatellitGear);
					gear2.Parameters.GearRatio
						.Set(singleRowPlanetaryGearParameters.SunPinionTransmissionRatioInput);
					gear2.Parameters.PinionDepth.Set(singleRowPlanetaryGearParameters.WorkingDepthSunPinion);
					gear2.Parameters.ToothLeaningAngle
						.Set(singleRowPlanetaryGearParameters.ToothLeaningAngle);
					gear2.Parameters.Type = Type.External;
					gear2.Parameters.GearManufacturingType = GearManufacturingType.GearCutter;
					// Angle of satellite ii + 1 around the centre; with N = 3 the extra satellites
					// lie at 120° and 240°.
					double angle = (ii + 1) * 2 * Math.PI / singleRowPlanetaryGearParameters.SatelliteGearCount;
					// Offsets are relative to the first satellite at angle 0, where both formulas
					// give 0: horizontal a·sin(angle), vertical a·cos(angle) − a. For a = 100 and
					// 120° this gives about 86.6 and −150.
					gear2.Parameters.GearHorizontalOffset
						.Set(Math.Cos(Math.PI / 2 - angle) *
							 singleRowPlanetaryGearParameters.CenterDistance);

					gear2.Parameters.GearVerticalOffset
						.Set(Math.Sin(Math.PI / 2 - angle) *
								 singleRowPlanetaryGearParameters.CenterDistance -
							 singleRowPlanetaryGearParameters.CenterDistance);
					// Rotation in degrees: the turn around the centre divided by the achieved sun
					// ratio, plus that same turn; for 120° and a ratio of 2 this gives 60 + 120 =
					// 180.
					gear2.Parameters.GearRotation.Set(angle / KoefPi /
													  singleRowPlanetaryGearParameters.SunPinionTransmissionRatio +
													  angle / KoefPi);
				}
			}
		}

		/// <summary>
		/// Returns the index of the smallest entry, the first one on ties because the comparison is
		/// strict; an empty list throws on different[0]. CalcResult always passes 2001 entries.
		/// </summary>
		public static int FindMinDifferentNumber(List<double> different)
		{
			int num = 0;
			double min = different[0];
			for (int i = 1; i < different.Count; i++)
			{
				if (different[i] < min)
				{
					min = different[i];
					num = i;
				}
			}

			return num;
		}

		/// <summary>
		/// Each entry is [deviation, candidate ratio]; returns the candidate with the smallest
		/// deviation, the earliest on ties. An empty list throws, which CalcResult avoids by
		/// checking Count first.
		/// </summary>
		public static double FindMinValue(List<double[]> ratio)
		{
			double min = ratio.ElementAt<double[]>(0)[0];
			double num = ratio.ElementAt<double[]>(0)[1];
			for (int i = 1; i < ratio.Count; i++)
			{
				if (ratio.ElementAt<double[]>(i)[0] < min)
				{
					min = ratio.ElementAt<double[]>(i)[0];
					num = ratio.ElementAt<double[]>(i)[1];
				}
			}

			return num;
		}


	}
}
