/*
 * Checks a meshing gear pair for tooth interference. It also gathers strength inputs and the
 * power, speed, torque and load values from Data.OperatingCharacteristics.
 * CalculateCheckIntersection puts the pinion centre at the origin and the wheel centre at (0,
 * CentralDistance). It turns the pinion through its angle range, turns the wheel by the pinion
 * angle divided by the ratio, and tests the tip of one gear against the other gear's fillet or
 * involute. Each of its four checks fills one slot of the returned CheckIntersections.
 * CalculateIPS copies diameters and material constants. CalculetaePC derives whichever of power,
 * speed and torque is not given, then the sampling time limit and the force components.
 */
using System;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using System.Windows;

namespace SelroLia.Gears.Plugin
{
	partial class GearModelDataCalculation //класс для расчета данных необходимых для построения колеса
	{
		//метод для проверки интерференции

		private CheckIntersections CalculateCheckIntersection(ExternalInternalDiameters externalInternalDiameters, DomainDefinition domainDefinition, Type gearingType, EvolInputData ped, ThrohoidInputData ptd, GearManufacturingType type, GearingParameters gearingParameter, GearingBorders gearingBorders, Diameters diameters, TypeModelData typeModelData, EstimatedParameters estimatedParameters, OutParameters outParameters, ToothParameters toothParameters)
		{
			// Slot n of both arrays belongs to the n-th check below. Slots 0 and 2 test a pinion
			// tip against the wheel, and slots 1 and 3 test a wheel tip against the pinion. A slot
			// left at zero angle and zero point means no intersection was found.
			CheckIntersections Result = new CheckIntersections()
			{
				CoordinateCheckPoint = new double[4, 2],
				IntersectionAnglePinion = new double[4]
			};

			// The sweep only runs when plots are requested; otherwise the else branch at the end
			// reports every slot as zero.
			if (CalcOptions.ComputePlots)
			{
				// Tolerance on the x comparison, so that a flank point equal to the tip point up
				// to rounding is not counted as overlap.
				double Epsilon = 1E-10;
				double IntersectionGear1 = 0; // первое пересечение головок зубьев на шестерне с высевыми контурами шестерни/колеса
				double IntersectionPinion1 = 0; //первое пересечение точек НЗК на шестерне с выходными контурами колеса
				double IntersectionGear2 = 0; // второе пересечение головок зубьев на шестерне с высевыми контурами шестерни/колеса
				double IntersectionPinion2 = 0; //второе пересечение точек НЗК на шестерне с выходными контурами колеса
				// Each loop runs from 0 to stepCounter inclusive, so 1001 positions are sampled,
				// the first at StartAnglePinion and the last at EndAnglePinion.
				double stepCounter = 1000; //количество точек 
				// If the end angle is below the start angle, the step is negative and the sweep
				// runs backwards; the Math.Abs used when storing results keeps the reported offset
				// positive.
				double stepAngle = (outParameters.EndAnglePinion - outParameters.StartAnglePinion) / stepCounter; //угол на один шаг
				// Each of these holds the pinion angle of the current sample in its loop; after a
				// break it is the angle at which the hit occurred.
				double AngleGear1 = 0;
				double AngleGear11 = 0;
				double AngleGear2 = 0;
				double AngleGear22 = 0;

				if (type == GearManufacturingType.RoundedRack)
				{
					var rr1 = ptd.RoundedRadius.Pinion;
					var rr2 = ptd.RoundedRadius.Gear;
				}
				// i is shared by the first and fourth loops. Each loop reads it right after it
				// ends, so after a break i is the index of the sample that hit; without a break it
				// is stepCounter + 1.
				int i, j, k;
				// External mesh: the wheel turns opposite to the pinion, hence the minus sign in
				// each wheel angle below. Any other gearing type takes the internal branch.
				if (gearingType == Type.External)
				{
					// Pinion tip point in pinion-centred coordinates, overwritten on every step;
					// after the loop it holds the point of the last sample tested.
					double[,] HCoordinate = new double[1, 2];
					//расчет границы пересечения зубой шестерни с выемкой на шестерне (+)
					for (i = 0; i <= stepCounter; i++)
					{
						// Pinion sample angle. The wheel angle is this value divided by the ratio
						// with the opposite sign; for example, 0.2 rad at ratio 2 gives -0.1 rad.
						AngleGear1 = outParameters.StartAnglePinion + stepAngle * i; //параметр для шестерни
						double SAGear1 = -AngleGear1 / gearingParameter.Ratio; //параметр для шестерни
						// Point on the pinion tooth (left flank) at its tip radius Da1/2 for the
						// current angle.
						HCoordinate[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, AngleGear1, externalInternalDiameters.Da1 / 2)[0, 0];
						HCoordinate[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, AngleGear1, externalInternalDiameters.Da1 / 2)[0, 1];
						// Distance from that tip point to the wheel centre at (0,
						// CentralDistance). This radius decides which part of the wheel profile
						// the tip is compared against.
						double RadiusInterpolation = Math.Sqrt(Math.Pow(HCoordinate[0, 0], 2) + Math.Pow(HCoordinate[0, 1] - gearingBorders.CentralDistance, 2));
						// срабатывает только для рейки с округленными концами
						double RadiusIPG = RadiusInterpolation;
						// For a rounded rack tool the trochoid takes a converted radius. Only the
						// trochoid call uses RadiusIPG; the involute branch and the range tests
						// use the unconverted RadiusInterpolation.
						if (type == GearManufacturingType.RoundedRack)
						{
							RadiusIPG = Throhoid.EvolRadiusToThrohoidRackRadius(ptd, AnalysisType.Gear, RadiusInterpolation);
						}
						// Between the wheel root circle Df2/2 and the radius where the wheel's
						// involute meets its trochoid, the tip is compared with the wheel fillet.
						if (RadiusInterpolation < domainDefinition.RadiusIntersectionETGear.Evol && RadiusInterpolation > (externalInternalDiameters.Df2 / 2))
						{
							// In both profile branches of this check, the wheel angle is
							// StepAngleGear plus AngleToGearing plus the turned wheel angle.
							double ThroCoord = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + SAGear1, domainDefinition.AdditionalEllipseAngleGear, RadiusIPG)[0, 0];
							double ThroCoordY = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + SAGear1, domainDefinition.AdditionalEllipseAngleGear, RadiusIPG)[0, 1] - 0;
							double y = gearingBorders.CentralDistance;
							// Overlap is tested on x only. A wheel profile point to the right of
							// the pinion tip by more than Epsilon counts as an intersection and
							// stops the sweep at this sample.
							if (ThroCoord > HCoordinate[0, 0] + Epsilon)
							{
								IntersectionGear1 = 1;
								break;
							}
							else
								IntersectionGear1 = 0;
						}
						else if (RadiusInterpolation >= domainDefinition.RadiusIntersectionETGear.Evol && RadiusInterpolation <= (externalInternalDiameters.Da2 / 2))
						{
							// From the involute-trochoid boundary up to the wheel tip radius
							// Da2/2, the tip is compared with the wheel involute at the same
							// radius.
							double EvolCoord = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + SAGear1, RadiusInterpolation)[0, 0];
							double EvolCoordY = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + SAGear1, RadiusInterpolation)[0, 1] - 0;
							double y = gearingBorders.CentralDistance;
							if (EvolCoord > HCoordinate[0, 0] + Epsilon)
							{
								IntersectionGear1 = 1;
								break;
							}
							else
								IntersectionGear1 = 0;
						}
						else if (RadiusInterpolation > externalInternalDiameters.Da2 / 2)
						{
							// Tip point outside the wheel tip circle: no contact at this position,
							// so the sweep continues.
							IntersectionGear1 = 0;
						}
						else if (RadiusInterpolation <= externalInternalDiameters.Df2 / 2)
						{
							// A tip point at or inside the wheel root circle is counted as an
							// intersection without any profile comparison.
							IntersectionGear1 = 1;
							break;
						}
					}
					// The flag is set to 1 only together with a break, so it is 1 exactly when the
					// sweep stopped on a hit.
					if (IntersectionGear1 == 1)
					{
						// The stored angle is the offset from StartAnglePinion, not the absolute
						// angle. For example, a range of -0.3 to 0.3 gives a step of 0.0006, and a
						// hit at i = 250 is stored as 0.15. The point stored is the tip point of
						// that sample.
						Result.IntersectionAnglePinion[0] = Math.Abs(stepAngle * i);
						Result.CoordinateCheckPoint[0, 0] = HCoordinate[0, 0];
						Result.CoordinateCheckPoint[0, 1] = HCoordinate[0, 1];
					}
					else
					{
						// No hit: the slot is zeroed, the same value used when plots are off.
						Result.IntersectionAnglePinion[0] = 0.0;
						Result.CoordinateCheckPoint[0, 0] = 0.0;
						Result.CoordinateCheckPoint[0, 1] = 0.0;
					}


					//вычисление границы пересечения головки зуба колеса и выступом шестерни(+)
					double[,] HCoordinate2 = new double[1, 2];
					// Second check swaps the roles: the wheel tip at Da2/2 (right flank) is tested
					// against the pinion profile.
					for (j = 0; j <= stepCounter; j++)
					{
						AngleGear11 = outParameters.StartAnglePinion + stepAngle * j;//угол на рассматриваемый поворот по мере сдвига
						double SAGear1 = -AngleGear11 / gearingParameter.Ratio;//угол поворота относительно оси колеса
						HCoordinate2[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + SAGear1, externalInternalDiameters.Da2 / 2)[0, 0];
						// Wheel points come in wheel-centred coordinates, so CentralDistance is
						// added to y to move them into the pinion frame. The radius on the next
						// line is therefore measured from the pinion centre at the origin.
						HCoordinate2[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + SAGear1, externalInternalDiameters.Da2 / 2)[0, 1] + gearingBorders.CentralDistance;
						double Radius = Math.Sqrt(Math.Pow(HCoordinate2[0, 0], 2) + Math.Pow(HCoordinate2[0, 1], 2));
						double RadiusIPG = Radius;
						if (type == GearManufacturingType.RoundedRack)
						{
							// The rounded rack conversion uses the pinion's data here, because the
							// profile being tested is the pinion's.
							RadiusIPG = Throhoid.EvolRadiusToThrohoidRackRadius(ptd, AnalysisType.Pinion, Radius);
						}
						// Pinion fillet range: above the pinion root radius Df1/2 and below the
						// pinion's involute-trochoid boundary.
						if (Radius < domainDefinition.RadiusIntersectionETPinion.Evol && Radius > externalInternalDiameters.Df1 / 2)
						{
							// The pinion angle is passed without a ratio because the pinion frame
							// is the reference.
							double ThroCoord = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, AngleGear11, domainDefinition.AdditionalEllipseAnglePinion, RadiusIPG)[0, 0];
							double ThroCoordY = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, AngleGear11, domainDefinition.AdditionalEllipseAnglePinion, RadiusIPG)[0, 1];
							if (ThroCoord > HCoordinate2[0, 0] + Epsilon)
							{
								IntersectionPinion1 = 1;
								break;
							}
							else
								IntersectionPinion1 = 0;
						}
						else if (Radius >= domainDefinition.RadiusIntersectionETPinion.Evol && Radius <= externalInternalDiameters.Da1 / 2)
						{
							double EvolCoord = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, AngleGear11, Radius)[0, 0];
							double EvolCoordY = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, AngleGear11, Radius)[0, 1];
							if (EvolCoord > HCoordinate2[0, 0] + Epsilon)
							{
								IntersectionPinion1 = 1;
								break;
							}
							else
								IntersectionPinion1 = 0;
						}
						else if (Radius > externalInternalDiameters.Da1 / 2)
						{
							IntersectionPinion1 = 0;
						}
						else if (Radius < externalInternalDiameters.Df1 / 2)
						{
							// Unlike the wheel-side checks, this test is strict. A radius exactly
							// equal to Df1/2 matches no branch and leaves the flag as it was.
							IntersectionPinion1 = 1;
							break;
						}
					}
					if (IntersectionPinion1 == 1)
					{
						// Same offset encoding as slot 0, using the index j of the hitting sample.
						Result.IntersectionAnglePinion[1] = Math.Abs(stepAngle * j);
						Result.CoordinateCheckPoint[1, 0] = HCoordinate2[0, 0];
						Result.CoordinateCheckPoint[1, 1] = HCoordinate2[0, 1];
					}
					else
					{
						Result.IntersectionAnglePinion[1] = 0.0;
						Result.CoordinateCheckPoint[1, 0] = 0.0;
						Result.CoordinateCheckPoint[1, 1] = 0.0;
					}


					//вычисление границы пересечения головки зуба шестерни с выступом колеса (-)
					double[,] HCoordinate3 = new double[1, 2];

					// Third check mirrors the first on the right flanks with the opposite test.
					// Overlap here is a wheel profile point left of the pinion tip by more than
					// Epsilon. The wheel angle carries no StepAngleGear offset.
					for (k = 0; k <= stepCounter; k++)
					{
						AngleGear2 = outParameters.StartAnglePinion + stepAngle * k; //шаг
						double SAGear2 = -AngleGear2 / gearingParameter.Ratio;//по фи для колеса
						HCoordinate3[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, AngleGear2, externalInternalDiameters.Da1 / 2)[0, 0];
						HCoordinate3[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, AngleGear2, externalInternalDiameters.Da1 / 2)[0, 1];
						double RadiusInterpolation = Math.Sqrt(Math.Pow(HCoordinate3[0, 0], 2) + Math.Pow(HCoordinate3[0, 1] - gearingBorders.CentralDistance, 2));
						double RadiusIPG = RadiusInterpolation;
						if (type == GearManufacturingType.RoundedRack)
						{
							RadiusIPG = Throhoid.EvolRadiusToThrohoidRackRadius(ptd, AnalysisType.Gear, RadiusInterpolation);
						}
						if (RadiusInterpolation < domainDefinition.RadiusIntersectionETGear.Evol && RadiusInterpolation > (externalInternalDiameters.Df2 / 2))
						{
							double ThroCoord = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + SAGear2, domainDefinition.AdditionalEllipseAngleGear, RadiusIPG)[0, 0];
							double ThroCoordY = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + SAGear2, domainDefinition.AdditionalEllipseAngleGear, RadiusIPG)[0, 1];
							double y = gearingBorders.CentralDistance;
							// Left-side overlap test: the fillet point lies below the tip's x by
							// more than Epsilon.
							if (ThroCoord < HCoordinate3[0, 0] - Epsilon)
							{
								IntersectionGear2 = 1;
								break;
							}
							else
								IntersectionGear2 = 0;
						}
						else if (RadiusInterpolation >= domainDefinition.RadiusIntersectionETGear.Evol && RadiusInterpolation <= (externalInternalDiameters.Da2 / 2))
						{
							double EvolCoord = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + SAGear2, RadiusInterpolation)[0, 0];
							double EvolCoordY = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + SAGear2, RadiusInterpolation)[0, 1];
							double y = gearingBorders.CentralDistance;
							if (EvolCoord < HCoordinate3[0, 0] - Epsilon)
							{
								IntersectionGear2 = 1;
								break;
							}
							else
							{
								IntersectionGear2 = 0;
							}
						}
						else if (RadiusInterpolation > externalInternalDiameters.Da2 / 2)
						{
							IntersectionGear2 = 0;
						}
						else if (RadiusInterpolation <= externalInternalDiameters.Df2 / 2)
						{
							IntersectionGear2 = 1;
							break;
						}
					}
					if (IntersectionGear2 == 1)
					{
						// k is the index of the hitting sample, giving the offset from the start
						// angle.
						Result.IntersectionAnglePinion[2] = Math.Abs(stepAngle * k);
						Result.CoordinateCheckPoint[2, 0] = HCoordinate3[0, 0];
						Result.CoordinateCheckPoint[2, 1] = HCoordinate3[0, 1];
					}
					else
					{
						Result.IntersectionAnglePinion[2] = 0.0;
						Result.CoordinateCheckPoint[2, 0] = 0.0;
						Result.CoordinateCheckPoint[2, 1] = 0.0;
					}


					//вычисление границы между ГЗК выступа шестренки и зубом колеса (-)
					double[,] HCoordinate4 = new double[1, 2];
					// Fourth check mirrors the second on the left flanks. The pinion profile angle
					// is offset by StepAnglePinion, and overlap is again a profile point left of
					// the tip.
					for (i = 0; i <= stepCounter; i++)
					{
						AngleGear22 = outParameters.StartAnglePinion + stepAngle * i;
						double SAGear2 = -AngleGear22 / gearingParameter.Ratio;
						HCoordinate4[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + SAGear2, externalInternalDiameters.Da2 / 2)[0, 0];
						HCoordinate4[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + SAGear2, externalInternalDiameters.Da2 / 2)[0, 1] + gearingBorders.CentralDistance;
						double Radius = Math.Sqrt(Math.Pow(HCoordinate4[0, 0], 2) + Math.Pow(HCoordinate4[0, 1], 2));
						double RadiusIPG = Radius;
						if (type == GearManufacturingType.RoundedRack)
						{
							RadiusIPG = Throhoid.EvolRadiusToThrohoidRackRadius(ptd, AnalysisType.Pinion, Radius);
						}
						if (Radius < domainDefinition.RadiusIntersectionETPinion.Evol && Radius > externalInternalDiameters.Df1 / 2)
						{
							double ThroCoord = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + AngleGear22, domainDefinition.AdditionalEllipseAnglePinion, RadiusIPG)[0, 0];
							double ThroCoordY = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + AngleGear22, domainDefinition.AdditionalEllipseAnglePinion, RadiusIPG)[0, 1];
							if (ThroCoord < HCoordinate4[0, 0] - Epsilon)
							{
								IntersectionPinion2 = 1;
								break;
							}
							else
								IntersectionPinion2 = 0;
						}
						else if (Radius >= domainDefinition.RadiusIntersectionETPinion.Evol && Radius <= externalInternalDiameters.Da1 / 2)
						{
							double EvolCoord = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + AngleGear22, Radius)[0, 0];
							double EvolCoordY = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + AngleGear22, Radius)[0, 1];
							if (EvolCoord < HCoordinate4[0, 0] - Epsilon)
							{
								IntersectionPinion2 = 1;
								break;
							}
							else
								IntersectionPinion2 = 0;
						}
						else if (Radius > externalInternalDiameters.Da1 / 2)
						{
							IntersectionPinion2 = 0;
						}
						else if (Radius < externalInternalDiameters.Df1 / 2)
						{
							IntersectionPinion2 = 1;
							break;
						}
					}
					if (IntersectionPinion2 == 1)
					{
						// i here is the index from the fourth loop; the first loop's value was
						// already used for slot 0.
						Result.IntersectionAnglePinion[3] = Math.Abs(stepAngle * i);
						Result.CoordinateCheckPoint[3, 0] = HCoordinate4[0, 0];
						Result.CoordinateCheckPoint[3, 1] = HCoordinate4[0, 1];
					}
					else
					{
						Result.IntersectionAnglePinion[3] = 0.0;
						Result.CoordinateCheckPoint[3, 0] = 0.0;
						Result.CoordinateCheckPoint[3, 1] = 0.0;
					}
				}
				else// если шестереня находится внутри колеса
				{
					// Internal mesh: the wheel turns in the same direction as the pinion, so its
					// angle is the pinion angle divided by the ratio with a plus sign. The flank
					// and inequality choices are swapped relative to the external branch. No
					// rounded rack radius conversion is applied.
					double[,] HCoordinate = new double[1, 2];
					//расчет границы пересечения зубой шестерни с выемкой на шестерне (+)
					for (i = 0; i <= stepCounter; i++)
					{
						AngleGear1 = outParameters.StartAnglePinion + stepAngle * i; //шаг
						double SAGear1 = AngleGear1 / gearingParameter.Ratio;//шестерня
						HCoordinate[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, AngleGear1, externalInternalDiameters.Da1 / 2)[0, 0];
						HCoordinate[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, AngleGear1, externalInternalDiameters.Da1 / 2)[0, 1];
						double RadiusInterpolation = Math.Sqrt(Math.Pow(HCoordinate[0, 0], 2) + Math.Pow(HCoordinate[0, 1] - gearingBorders.CentralDistance, 2));
						// The internal wheel's root circle lies outside its tip circle, so the
						// ranges invert. The fillet lies between the involute-trochoid boundary
						// and Df2/2, and the involute lies between Da2/2 and that boundary.
						if (RadiusInterpolation > domainDefinition.RadiusIntersectionETGear.Evol && RadiusInterpolation < (externalInternalDiameters.Df2 / 2))
						{
							double ThroCoord = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + SAGear1, domainDefinition.AdditionalEllipseAngleGear, RadiusInterpolation)[0, 0];
							double ThroCoordY = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + SAGear1, domainDefinition.AdditionalEllipseAngleGear, RadiusInterpolation)[0, 1];
							double y = gearingBorders.CentralDistance;
							// In this first internal check, overlap is a wheel profile point left
							// of the pinion tip by more than Epsilon.
							if (ThroCoord < (HCoordinate[0, 0]) - Epsilon)
							{
								IntersectionGear1 = 1;
								break;
							}
							else IntersectionGear1 = 0;
						}
						else if (RadiusInterpolation <= domainDefinition.RadiusIntersectionETGear.Evol && RadiusInterpolation >= (externalInternalDiameters.Da2 / 2))
						{
							double EvolCoord = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + SAGear1, RadiusInterpolation)[0, 0];
							double EvolCoordY = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + SAGear1, RadiusInterpolation)[0, 1];
							double y = gearingBorders.CentralDistance;
							if (EvolCoord < (HCoordinate[0, 0]) - Epsilon)
							{
								IntersectionGear1 = 1;
								break;
							}
							else IntersectionGear1 = 0;
						}
						else if (RadiusInterpolation < externalInternalDiameters.Da2 / 2)
						{
							// Tip point inside the internal wheel's tip circle Da2/2: clear of its
							// teeth, so there is no contact at this position.
							IntersectionGear1 = 0;
						}
						else if (RadiusInterpolation >= externalInternalDiameters.Df2 / 2)
						{
							// A tip point at or beyond the internal wheel's root circle is counted
							// as an intersection.
							IntersectionGear1 = 1;
							break;
						}
					}
					if (IntersectionGear1 == 1)
					{
						Result.IntersectionAnglePinion[0] = Math.Abs(stepAngle * i);
						Result.CoordinateCheckPoint[0, 0] = HCoordinate[0, 0];
						Result.CoordinateCheckPoint[0, 1] = HCoordinate[0, 1];
					}
					else
					{
						Result.IntersectionAnglePinion[0] = 0.0;
						Result.CoordinateCheckPoint[0, 0] = 0.0;
						Result.CoordinateCheckPoint[0, 1] = 0.0;
					}


					//вычисление границы пересечения головки зуба колеса и выступом шестерни
					double[,] HCoordinate2 = new double[1, 2];
					// The pinion-side ranges match the external case, because the pinion is an
					// external gear in both meshes. The pinion profile here is the left flank,
					// offset by StepAnglePinion.
					for (j = 0; j <= stepCounter; j++)
					{
						AngleGear11 = outParameters.StartAnglePinion + stepAngle * j;
						double SAGear1 = AngleGear11 / gearingParameter.Ratio;
						HCoordinate2[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + SAGear1, externalInternalDiameters.Da2 / 2)[0, 0];
						HCoordinate2[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + SAGear1, externalInternalDiameters.Da2 / 2)[0, 1] + gearingBorders.CentralDistance;
						double Radius = Math.Sqrt(Math.Pow(HCoordinate2[0, 0], 2) + Math.Pow(HCoordinate2[0, 1], 2));
						if (Radius < domainDefinition.RadiusIntersectionETPinion.Evol && Radius > externalInternalDiameters.Df1 / 2)
						{
							double ThroCoord = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + AngleGear11, domainDefinition.AdditionalEllipseAnglePinion, Radius)[0, 0];
							double ThroCoordY = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + AngleGear11, domainDefinition.AdditionalEllipseAnglePinion, Radius)[0, 1];
							if (ThroCoord < (HCoordinate2[0, 0]) - Epsilon)
							{
								IntersectionPinion1 = 1;
								break;
							}
							else IntersectionPinion1 = 0;
						}
						else if (Radius >= domainDefinition.RadiusIntersectionETPinion.Evol && Radius <= externalInternalDiameters.Da1 / 2)
						{
							double EvolCoord = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + AngleGear11, Radius)[0, 0];
							double EvolCoordY = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + AngleGear11, Radius)[0, 1];
							if (EvolCoord < (HCoordinate2[0, 0]) - Epsilon)
							{
								IntersectionPinion1 = 1;
								break;
							}
							else
								IntersectionPinion1 = 0;
						}
						else if (Radius > externalInternalDiameters.Da1 / 2)
						{
							IntersectionPinion1 = 0;
						}
						else if (Radius < externalInternalDiameters.Df1 / 2)
						{
							IntersectionPinion1 = 1;
							break;
						}
					}
					if (IntersectionPinion1 == 1)
					{
						Result.IntersectionAnglePinion[1] = Math.Abs(stepAngle * j);
						Result.CoordinateCheckPoint[1, 0] = HCoordinate2[0, 0];
						Result.CoordinateCheckPoint[1, 1] = HCoordinate2[0, 1];
					}
					else
					{
						Result.IntersectionAnglePinion[1] = 0.0;
						Result.CoordinateCheckPoint[1, 0] = 0.0;
						Result.CoordinateCheckPoint[1, 1] = 0.0;
					}

					//вычисление границы пересечения головки зуба шестренки и выступом колеса
					double[,] HCoordinate3 = new double[1, 2];
					// The pinion tip itself is offset by StepAnglePinion here. Overlap is a wheel
					// profile point right of the tip by more than Epsilon.
					for (k = 0; k <= stepCounter; k++)
					{
						AngleGear2 = outParameters.StartAnglePinion + stepAngle * k;
						double SAGear2 = AngleGear2 / gearingParameter.Ratio;
						HCoordinate3[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + AngleGear2, externalInternalDiameters.Da1 / 2)[0, 0];
						HCoordinate3[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + AngleGear2, externalInternalDiameters.Da1 / 2)[0, 1];
						double RadiusInterpolation = Math.Sqrt(Math.Pow(HCoordinate3[0, 0], 2) + Math.Pow(HCoordinate3[0, 1] - gearingBorders.CentralDistance, 2));
						if (RadiusInterpolation > domainDefinition.RadiusIntersectionETGear.Evol && RadiusInterpolation < (externalInternalDiameters.Df2 / 2))
						{
							double ThroCoord = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + SAGear2, domainDefinition.AdditionalEllipseAngleGear, RadiusInterpolation)[0, 0];
							double ThroCoordY = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + SAGear2, domainDefinition.AdditionalEllipseAngleGear, RadiusInterpolation)[0, 1];
							double y = gearingBorders.CentralDistance;
							if (ThroCoord > (HCoordinate3[0, 0]) + Epsilon)
							{
								IntersectionGear2 = 1;
								break;
							}
							else IntersectionGear2 = 0;
						}
						else if (RadiusInterpolation <= domainDefinition.RadiusIntersectionETGear.Evol && RadiusInterpolation >= (externalInternalDiameters.Da2 / 2))
						{
							double EvolCoord = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + SAGear2, RadiusInterpolation)[0, 0];
							double EvolCoordY = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + SAGear2, RadiusInterpolation)[0, 1];
							double y = gearingBorders.CentralDistance;
							if (EvolCoord > (HCoordinate3[0, 0]) + Epsilon)
							{
								IntersectionGear2 = 1;
								break;
							}
							else IntersectionGear2 = 0;
						}
						else if (RadiusInterpolation < externalInternalDiameters.Da2 / 2)
						{
							IntersectionGear2 = 0;
						}
						else if (RadiusInterpolation >= externalInternalDiameters.Df2 / 2)
						{
							IntersectionGear2 = 1;
							break;
						}
					}
					if (IntersectionGear2 == 1)
					{
						Result.IntersectionAnglePinion[2] = Math.Abs(stepAngle * k);
						Result.CoordinateCheckPoint[2, 0] = HCoordinate3[0, 0];
						Result.CoordinateCheckPoint[2, 1] = HCoordinate3[0, 1];
					}
					else
					{
						Result.IntersectionAnglePinion[2] = 0.0;
						Result.CoordinateCheckPoint[2, 0] = 0.0;
						Result.CoordinateCheckPoint[2, 1] = 0.0;
					}

					//вычисление границы между ГЗК выступа шестренки и зубом колеса
					double[,] HCoordinate4 = new double[1, 2];
					// Last internal check: wheel left-flank tip against the pinion's right flank
					// at the unshifted pinion angle, with the right-side overlap test.
					for (i = 0; i <= stepCounter; i++)
					{
						AngleGear22 = outParameters.StartAnglePinion + stepAngle * i;
						double SAGear2 = AngleGear22 / gearingParameter.Ratio;
						HCoordinate4[0, 0] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + SAGear2, externalInternalDiameters.Da2 / 2)[0, 0];
						HCoordinate4[0, 1] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + SAGear2, externalInternalDiameters.Da2 / 2)[0, 1] + gearingBorders.CentralDistance;
						double Radius = Math.Sqrt(Math.Pow(HCoordinate4[0, 0], 2) + Math.Pow(HCoordinate4[0, 1], 2));
						if (Radius < domainDefinition.RadiusIntersectionETPinion.Evol && Radius > externalInternalDiameters.Df1 / 2)
						{
							double ThroCoord = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, AngleGear22, domainDefinition.AdditionalEllipseAnglePinion, Radius)[0, 0];
							double ThroCoordY = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, AngleGear22, domainDefinition.AdditionalEllipseAnglePinion, Radius)[0, 1];
							if (ThroCoord > (HCoordinate4[0, 0]) + Epsilon)
							{
								IntersectionPinion2 = 1;
								break;
							}
							else IntersectionPinion2 = 0;
						}
						else if (Radius >= domainDefinition.RadiusIntersectionETPinion.Evol && Radius <= externalInternalDiameters.Da1 / 2)
						{
							double EvolCoord = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, AngleGear22, Radius)[0, 0];
							double EvolCoordY = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, AngleGear22, Radius)[0, 1];
							if (EvolCoord > (HCoordinate4[0, 0]) + Epsilon)
							{
								IntersectionPinion2 = 1;
								break;
							}
							else IntersectionPinion2 = 0;
						}
						else if (Radius > externalInternalDiameters.Da1 / 2)
						{
							IntersectionPinion2 = 0;
						}
						else if (Radius < externalInternalDiameters.Df1 / 2)
						{
							IntersectionPinion2 = 1;
							break;
						}
					}
					if (IntersectionPinion2 == 1)
					{
						Result.IntersectionAnglePinion[3] = Math.Abs(stepAngle * i);
						Result.CoordinateCheckPoint[3, 0] = HCoordinate4[0, 0];
						Result.CoordinateCheckPoint[3, 1] = HCoordinate4[0, 1];
					}
					else
					{
						Result.IntersectionAnglePinion[3] = 0.0;
						Result.CoordinateCheckPoint[3, 0] = 0.0;
						Result.CoordinateCheckPoint[3, 1] = 0.0;
					}
				}

			}
			else
			{
				// Without plots every slot is zero, the same result as a sweep that found no hits.
				Result.IntersectionAnglePinion[0] = 0.0;
				Result.CoordinateCheckPoint[0, 0] = 0.0;
				Result.CoordinateCheckPoint[0, 1] = 0.0;

				Result.IntersectionAnglePinion[1] = 0.0;
				Result.CoordinateCheckPoint[1, 0] = 0.0;
				Result.CoordinateCheckPoint[1, 1] = 0.0;

				Result.IntersectionAnglePinion[2] = 0.0;
				Result.CoordinateCheckPoint[2, 0] = 0.0;
				Result.CoordinateCheckPoint[2, 1] = 0.0;

				Result.IntersectionAnglePinion[3] = 0.0;
				Result.CoordinateCheckPoint[3, 0] = 0.0;
				Result.CoordinateCheckPoint[3, 1] = 0.0;
			}

			return Result;
		}
	
		/// <summary>
		/// Copies the base diameters, and each material's elastic modulus and Poisson ratio, into
		/// the strength input; nothing is computed.
		/// </summary>
		private InputParameresStrength CalculateIPS(Diameters diameters)
		{
			return new InputParameresStrength()
			{
				BasicDiameterPinion = diameters.PinionBasicDiameter,
				BasicDiameterGear = diameters.GearBasicDiameter,
				YoungModulePinion = Data.OperatingCharacteristics.PinionMaterial.ElasticModulus,
				YoungModuleGear = Data.OperatingCharacteristics.GearMaterial.ElasticModulus,
				PoissonRatioPinion = Data.OperatingCharacteristics.PinionMaterial.PoissonRatio,
				PoissonRatioGear = Data.OperatingCharacteristics.GearMaterial.PoissonRatio,
			};
		}
		//метод для вычисления основных характеристик передачи Мощность Обороты



		private PowerCharacteristics CalculetaePC(TypeModelData typeModelData, Diameters diameters, GearingBorders gearingBorders)
		{
			// Exactly one of power, speed and torque is derived from the other two through T =
			// 9.549 * P / n, which is P divided by the angular speed 2πn/60. For example, P =
			// 10000 and n = 1500 give T ≈ 63.66. A zero divisor gives an infinite or NaN double
			// rather than an exception.
			var Result = new PowerCharacteristics();

			//вычисляем крутящий момент
			if (Data.OperatingCharacteristics.SelectedAnalysisParameters == SelectedAnalysisParameters.Power)
			{
				// Power mode: power and speed are taken as given, and torque is derived.
				Result.Power = (double)Data.OperatingCharacteristics.Power;
				Result.Revolution = (double)Data.OperatingCharacteristics.Revolutions;
				Result.Torque = 9.549 * Result.Power / Result.Revolution;   //вычисляется если момент неизвестен // 9.549 - 30/pi
			}
			else if (Data.OperatingCharacteristics.SelectedAnalysisParameters == SelectedAnalysisParameters.PowerAndTorque)
			{
				// Power and torque are given, and speed is derived from them.
				Result.Power = (double)Data.OperatingCharacteristics.Power;
				Result.Torque = (double)Data.OperatingCharacteristics.Torque;
				Result.Revolution = 9.549 * Result.Power / Result.Torque;
			}
			else
			{
				// Any other selection takes speed and torque as given and derives power.
				Result.Revolution = (double)Data.OperatingCharacteristics.Revolutions;
				Result.Torque = (double)Data.OperatingCharacteristics.Torque;
				Result.Power = Result.Revolution * Result.Torque / 9.549;
			}

			//перевод оборотов из минут в секунды
			Result.RevolutionSec = Result.Revolution / 60d;

			//точность
			double limitNumberDelta = 360d / (typeModelData.PinionTeethNumber) / 6d / (360d * Result.RevolutionSec);

			// limitNumberDelta is the time in seconds for the pinion to turn one sixth of a tooth
			// pitch. With 20 teeth at 1500 rpm, that is 360/20 = 18 degrees, divided by 6 gives 3
			// degrees, over 9000 degrees per second, or about 0.000333 s. The value is capped at
			// 0.05. An infinite value from zero speed also falls to 0.05, because it is not below
			// the cap.
			if (limitNumberDelta < 0.05)
				Result.LimitNumberDelta = limitNumberDelta;
			else
				Result.LimitNumberDelta = 0.05;

			//расчет радиальной нагрузки
			if (Data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard == OperatingStandard.Gost)  //Расчет по ГОСТ
			{
				// The GOST helper gives the tangential force from torque and pinion pitch
				// diameter. The normal and radial components follow from the gearing angle, which
				// Math.Cos and Math.Tan take in radians. For example, Ft = 1000 at 0.349 rad (20°)
				// gives a normal force of about 1064.2 and a radial force of about 364.0.
				Result.CircumferentialTransverseForce = GostContactStressCalculation.CalculateTransverseForce(Result.Torque, diameters.PinionPitchDiameter);
				Result.NormalTransverseForce = Result.CircumferentialTransverseForce / Math.Cos(gearingBorders.GearingAngle);
				Result.RadialTransverseForce = Result.CircumferentialTransverseForce * Math.Tan(gearingBorders.GearingAngle);
			}
			else //Расчет по ISO
			{
				// The ISO path differs only in the helper that computes the tangential force; the
				// split into normal and radial components is the same.
				Result.CircumferentialTransverseForce = IsoDynamicParametersCalculation.CalculateTangentialLoadFt(Result.Torque, diameters.PinionPitchDiameter);
				Result.NormalTransverseForce = Result.CircumferentialTransverseForce / Math.Cos(gearingBorders.GearingAngle);
				Result.RadialTransverseForce = Result.CircumferentialTransverseForce * Math.Tan(gearingBorders.GearingAngle);
			}

			return Result;
		}
	}
}
