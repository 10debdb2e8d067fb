/*
 * Computes one point of a worm-wheel tooth profile in a section plane set by the parameter D, and
 * can also compute a trochoid point for the wheel root. A worm axial-profile point (X along the
 * axis, Y as radius) is moved into the D plane, its derivative gives a tangent slope, that slope
 * gives a contact-path point, and the contact-path point becomes polar and then Cartesian
 * coordinates about the wheel centre. WormWheelProfilesCalcParam runs this chain for the requested
 * radius, for the worm reference radius and, for trochoid curves, for the cutter radius. Two
 * helpers at the end rotate 3D points using BevelOutParameters matrices.
 */
using System;

namespace SelroLia.Gears.Plugin
{
	using DrawingPoint = SelroLia.Drawing.Point;
	using Point3D = SelroLia.Model.Model3D.Geometry.Point3D;

	/// <summary>
	/// Stateless: every member is static, so methods share data only through their arguments and
	/// the result objects they return.
	/// </summary>
	class WormWheelTransverseProfilesParam
	{
		/// <summary>
		/// Maps an axial profile point into the D plane. Angle is the rotation that brings radius Y
		/// onto the plane, X is shifted along the helix by that angle, and Y becomes the in-plane
		/// distance. Example: Y = 10, D = 5 gives Angle = asin(0.5) ≈ 0.5236, new Y ≈ 8.660, and X
		/// moved by 0.5236 × pzu1.
		/// </summary>
		public static WormProfileCoordinateParam XYDAxialProfileCoordinate_xyDCalc(WormTypeModelData typeModelData, double unitLead_pzu1, WormProfileCoordinateParam xyAxialProfileCoordinate, double parametrD)
		{
			WormProfileCoordinateParam xyDAxialProfileCoordinate_xyD = new WormProfileCoordinateParam();
			double leadValueSign = 1.0;
			// A right-hand lead moves X the opposite way along the axis. Every other
			// WormLeadAngleTilt value keeps +1.
			if (typeModelData.WormLeadAngleType == Worm.WormLeadAngleTilt.Right)
			{
				leadValueSign = -1.0;
			}

			// If |D| is greater than Y, the argument of Asin is outside [-1, 1] and the result and
			// both coordinates become NaN.
			xyDAxialProfileCoordinate_xyD.Angle = Math.Asin(parametrD / xyAxialProfileCoordinate.Y);
			xyDAxialProfileCoordinate_xyD.X = xyAxialProfileCoordinate.X + leadValueSign * unitLead_pzu1 * xyDAxialProfileCoordinate_xyD.Angle;
			// Y·cos(asin(D/Y)) equals sqrt(Y² − D²), the projection of radius Y onto the D plane.
			xyDAxialProfileCoordinate_xyD.Y = xyAxialProfileCoordinate.Y * Math.Cos(xyDAxialProfileCoordinate_xyD.Angle);

			return xyDAxialProfileCoordinate_xyD;
		}

		/// <summary>
		/// Chain-rule derivative of the XYDAxialProfileCoordinate_xyDCalc result. It needs that
		/// method's output for the same point as xyDAxialProfileCoordinate_xyD, so xyDCalc must run
		/// first.
		/// </summary>
		public static WormProfileCoordinateParam DerivateXYDAxialProfileCoordinate_dxyD(WormTypeModelData typeModelData, double unitLead_pzu1, WormProfileCoordinateParam xyAxialProfileCoordinate, WormProfileCoordinateParam derivateXYAxialProfileCoordinate, WormProfileCoordinateParam xyDAxialProfileCoordinate_xyD, double parametrD)
		{
			WormProfileCoordinateParam derivateXYDAxialProfileCoordinate_dxyD = new WormProfileCoordinateParam();
			double leadValueSign = 1.0;

			if (typeModelData.WormLeadAngleType == Worm.WormLeadAngleTilt.Right)
			{
				leadValueSign = -1.0;
			}

			// Both branches compute d(asin(D/Y)) = −D·dY / (Y·sqrt(Y² − D²)), written in two
			// algebraically equal forms. Profile types not listed leave Angle at whatever the new
			// object holds.
			switch (typeModelData.WormProfilesType)
			{
				case WormProfilesType.A:
				case WormProfilesType.I:
				case WormProfilesType.N:
					derivateXYDAxialProfileCoordinate_dxyD.Angle = -parametrD / xyAxialProfileCoordinate.Y * derivateXYAxialProfileCoordinate.Y / Math.Sqrt(Math.Pow(xyAxialProfileCoordinate.Y, 2) - Math.Pow(parametrD, 2));
					break;
				case WormProfilesType.C:
				case WormProfilesType.K:
					derivateXYDAxialProfileCoordinate_dxyD.Angle = -parametrD * derivateXYAxialProfileCoordinate.Y / (Math.Pow(xyAxialProfileCoordinate.Y, 2) * Math.Sqrt(-Math.Pow(parametrD, 2) / Math.Pow(xyAxialProfileCoordinate.Y, 2) + 1));
					break;
			}
			// The same lead sign and unit lead as in xyDCalc carry the angle derivative into the
			// axial X derivative.
			derivateXYDAxialProfileCoordinate_dxyD.X = derivateXYAxialProfileCoordinate.X + leadValueSign * unitLead_pzu1 * derivateXYDAxialProfileCoordinate_dxyD.Angle;
			// Derivative of Y·cos(angle): the product rule gives dY·cos − Y·sin·dAngle.
			derivateXYDAxialProfileCoordinate_dxyD.Y = derivateXYAxialProfileCoordinate.Y * Math.Cos(xyDAxialProfileCoordinate_xyD.Angle) - xyAxialProfileCoordinate.Y * Math.Sin(xyDAxialProfileCoordinate_xyD.Angle) * derivateXYDAxialProfileCoordinate_dxyD.Angle;
			// TangentAngle holds the slope ratio dX/dY, not an angle. XYContactPathCoordinate_xylD
			// divides by it, so a zero dX leads to infinite contact-path X.
			derivateXYDAxialProfileCoordinate_dxyD.TangentAngle = derivateXYDAxialProfileCoordinate_dxyD.X / derivateXYDAxialProfileCoordinate_dxyD.Y;

			return derivateXYDAxialProfileCoordinate_dxyD;
		}

		/// <summary>
		/// Radius whose projection onto the D plane equals the given radius. Example: radius 20 and
		/// D = 5 give sqrt(425) ≈ 20.616.
		/// </summary>
		public static double PitchRadiusInDPlane_rwD(double pitchRadius_dw1, double parametrD)
		{
			return (Math.Sqrt(Math.Pow(parametrD, 2) + Math.Pow(pitchRadius_dw1, 2)));
		}

		/// <summary>
		/// Axial offset chosen by XoffsetType. Unlike xyDCalc, no lead sign is applied to the pzu1
		/// term. Any XoffsetType not tested here, such as WithoutXDashD, returns 0.
		/// </summary>
		public static double Parameter_deltaX_D(WormTypeModelData typeModelData, WormProfileCoordinateParam xyAxialProfileCoordinate, double unitLead_pzu1, WormProfileCoordinateParam xyAxialProfileCoordinateBy_rwD, double parametrD) // паррамер Х для расчета перемещения 
		{
			// Despite its name, this is the arcsine angle of the D-plane rotation at the rwD
			// radius, the same angle xyDCalc computes for that point.
			double CosAngle = Math.Asin(parametrD / xyAxialProfileCoordinateBy_rwD.Y);

			double valueXoffset = 0.0;

			if (typeModelData.InternalSwitchCalc.XoffsetType == WormProfilesXoffsetType.ByDeltaXD)
			{
				// Uses the X of the point taken at the D-plane pitch radius.
				valueXoffset = xyAxialProfileCoordinateBy_rwD.X + unitLead_pzu1 * CosAngle;
			}
			else if (typeModelData.InternalSwitchCalc.XoffsetType == WormProfilesXoffsetType.ByDelta2)
			{
				valueXoffset = unitLead_pzu1 * CosAngle;
			}
			else if (typeModelData.InternalSwitchCalc.XoffsetType == WormProfilesXoffsetType.ByDeltaXDDependsYp)
			{
				// Uses the X of the current profile point instead of the rwD point, so the offset
				// moves with yp.
				valueXoffset = xyAxialProfileCoordinate.X + unitLead_pzu1 * CosAngle;
			}

			return valueXoffset;
		}

		/// <summary>
		/// Axial position term for the wheel rotation angle in
		/// REpsilonTetaCircularCoordinateWheel_D. Its formula depends on XoffsetType; a type not
		/// tested here gives 0.
		/// </summary>
		public static double FirstPartFormula93Calc(WormTypeModelData typeModelData, WormStandardGeometricalParameters geomParam, WormProfileCoordinateParam xyAxialProfileCoordinate, WormProfileCoordinateParam xyAxialProfileCoordinateWorm_ByrwD, WormProfileCoordinateParam XYDAxialProfileCoordinate_xyD, double parametrD)
		{
			double valueXoffset = Parameter_deltaX_D(typeModelData, xyAxialProfileCoordinate, geomParam.Pitch.UnitLead_pzu1, xyAxialProfileCoordinateWorm_ByrwD, parametrD);
			double TranslationaXDashDValue = TranslationaXDashD_xDashD(XYDAxialProfileCoordinate_xyD.X, valueXoffset);
			// Moves the rwD-radius point into the D plane so its shifted X can be compared with
			// the current point's shifted X.
			double TranslationaXDashw1Value = TranslationaXDashD_xDashD(XYDAxialProfileCoordinate_xyDCalc(typeModelData, geomParam.Pitch.UnitLead_pzu1, xyAxialProfileCoordinateWorm_ByrwD, parametrD).X, valueXoffset);
			double FunparamameterValue = 0.0;

			if (typeModelData.InternalSwitchCalc.XoffsetType == WormProfilesXoffsetType.ByDeltaXD || typeModelData.InternalSwitchCalc.XoffsetType == WormProfilesXoffsetType.ByDeltaXDDependsYp)
			{
				// Both terms subtract the same valueXoffset, so this equals xyD.X of the current
				// point minus xyD.X of the rwD point; the offset only cancels out.
				FunparamameterValue = TranslationaXDashDValue - TranslationaXDashw1Value;
			} 
			else if (typeModelData.InternalSwitchCalc.XoffsetType == WormProfilesXoffsetType.ByDelta2)
			{
				// Uses the unshifted axial X minus pzu1 times the rwD rotation angle.
				FunparamameterValue = xyAxialProfileCoordinate.X - valueXoffset;
			}
			else if (typeModelData.InternalSwitchCalc.XoffsetType == WormProfilesXoffsetType.WithoutXDashD)
			{
				FunparamameterValue = XYDAxialProfileCoordinate_xyD.X;
			}

			return FunparamameterValue;
		}

		/// <summary>
		/// Shifts an X coordinate by the offset; used twice with the same offset in
		/// FirstPartFormula93Calc.
		/// </summary>
		public static double TranslationaXDashD_xDashD(double xDAxialProfileCoordinate_xD, double parameter_deltaX_D)
		{
			return xDAxialProfileCoordinate_xD - parameter_deltaX_D;
		}

		/// <summary>
		/// Contact-path point: Y is measured from the worm's relative radius, and X follows from
		/// the tangent slope so that the profile normal passes through the pitch point. Example: yD
		/// = 22, radius 20, slope 0.5 give Y = 2, X = −4.
		/// </summary>
		public static DrawingPoint XYContactPathCoordinate_xylD(WormProfileCoordinateParam XYDAxialProfileCoordinate_xyD, WormProfileCoordinateParam derivateXYDAxialProfileCoordinate_dxyD, double pitchRadiusWorm_dw1)
		{
			DrawingPoint xyContactPathCoordinate_xylD = new DrawingPoint();
			xyContactPathCoordinate_xylD.Y = XYDAxialProfileCoordinate_xyD.Y - pitchRadiusWorm_dw1;
			xyContactPathCoordinate_xylD.X = -xyContactPathCoordinate_xylD.Y / derivateXYDAxialProfileCoordinate_dxyD.TangentAngle;

			return xyContactPathCoordinate_xylD;
		}

		/// <summary>
		/// Polar coordinates of the contact point about the wheel centre, which lies half the wheel
		/// diameter from the pitch point. X holds the radius, Y the wheel rotation angle and Angle
		/// the angular position of the point.
		/// </summary>
		public static WormProfileCoordinateParam REpsilonTetaCircularCoordinateWheel_D(double pitchDiameterWheel_dw2, DrawingPoint xyContactPathCoordinate_xylD, double firstPartFormula93)
		{
			WormProfileCoordinateParam rEpsilonTetaCircularCoordinateWheel_D = new WormProfileCoordinateParam();
			double radiusWheel_dw2D = pitchDiameterWheel_dw2 / 2;


			// Distance from the wheel centre: the contact point is R2 − Y below it radially and X
			// across.
			rEpsilonTetaCircularCoordinateWheel_D.X = Math.Sqrt(Math.Pow(radiusWheel_dw2D - xyContactPathCoordinate_xylD.Y, 2) + Math.Pow(xyContactPathCoordinate_xylD.X, 2));
			// Rotation angle is the arc (F93 − X) divided by the wheel relative radius R2.
			rEpsilonTetaCircularCoordinateWheel_D.Y = (firstPartFormula93 - xyContactPathCoordinate_xylD.X) / radiusWheel_dw2D;
			// Adds the contact point's own angle seen from the wheel centre. If Y equals R2, the
			// Atan argument divides by zero.
			rEpsilonTetaCircularCoordinateWheel_D.Angle = rEpsilonTetaCircularCoordinateWheel_D.Y + Math.Atan(xyContactPathCoordinate_xylD.X / (radiusWheel_dw2D - xyContactPathCoordinate_xylD.Y));

			return rEpsilonTetaCircularCoordinateWheel_D;
		}

		/// <summary>
		/// Converts the polar result back into Cartesian coordinates whose origin is on the wheel's
		/// relative circle, with Y pointing towards the wheel centre.
		/// </summary>
		public static DrawingPoint XYRDAxialProfileWheelCoordinate_xyRD(double pitchDiameterWheel_dw2, WormProfileCoordinateParam rEpsilonTetaCircularCoordinateWheel_D)
		{
			return new DrawingPoint
			{
				X = rEpsilonTetaCircularCoordinateWheel_D.X * Math.Sin(rEpsilonTetaCircularCoordinateWheel_D.Angle),
				Y = pitchDiameterWheel_dw2 / 2 - rEpsilonTetaCircularCoordinateWheel_D.X * Math.Cos(rEpsilonTetaCircularCoordinateWheel_D.Angle),
			};
		}

		/// <summary>
		/// Angle on radius rt2D for a trochoid point, built from the wheel rotation term F93/R2,
		/// the angle of the cutter contact point, and the arc c/R2.
		/// </summary>
		public static double TrochoidAngle_Theta_t2D(WormSideType sideType, double pitchDiameterWheel_dw2, DrawingPoint xyContactPathCoordinate_xylD_byra0, double firstPartFormula93_byra0, double radius_rt2D)
		{
			// Right flank mirrors both angular terms. Every other side value keeps +1.
			double poz = 1.0;
			if (sideType == WormSideType.Right)
			{
				poz = -1.0;
			}

			double radiusWheel_dw2D = pitchDiameterWheel_dw2 / 2;
			// Half-chord at radius rt2D across distance R2 − Y from the wheel centre. It is NaN
			// when rt2D is smaller than |R2 − Y|.
			double valueC141 = Math.Sqrt(Math.Pow(radius_rt2D, 2) - Math.Pow(radiusWheel_dw2D - xyContactPathCoordinate_xylD_byra0.Y, 2));
			return firstPartFormula93_byra0 / radiusWheel_dw2D - poz * Math.Atan(valueC141 / (radiusWheel_dw2D - xyContactPathCoordinate_xylD_byra0.Y)) + poz * valueC141 / radiusWheel_dw2D;
		}

		/// <summary>
		/// Same polar-to-Cartesian mapping as XYRDAxialProfileWheelCoordinate_xyRD, applied to a
		/// trochoid radius and angle.
		/// </summary>
		public static DrawingPoint XYTrochoidCoordinates_TD(double pitchDiameterWheel_dw2, double trochoidAngle_Theta_t2D, double radius_rt2D)
		{
			return new DrawingPoint
			{
				X = radius_rt2D * Math.Sin(trochoidAngle_Theta_t2D),
				Y = pitchDiameterWheel_dw2 / 2 - radius_rt2D * Math.Cos(trochoidAngle_Theta_t2D),
			};
		}

		/// <summary>
		/// Main calculation for one wheel profile point in the D section. The returned object holds
		/// the worm parameters at yp, the D value and DSections. For Trochoid and
		/// EvolTrochoidEquation curves, DSections also holds the root radius and the trochoid
		/// point.
		/// </summary>
		public static WormWheelProfilesCalculationParam WormWheelProfilesCalcParam(WormSideType sideType, WormCurveTypeCalculation curveTypeCalculation, WormTypeModelData typeModelDataGeneral, WormStandardGeometricalParameters geomParamGeneral, WormWheelOffsetParam offsetParam, double dParamValue, double yCoordinate_yp, double radius_rt2D)
		{
			WormWheelProfilesCalculationParam wormWheelProfilesCalculationParam = new WormWheelProfilesCalculationParam();
			WormWheelProfilesCalculationParam wormWheelProfilesCalculationParamByReferenceD = new WormWheelProfilesCalculationParam();
			WormTypeModelData typeModelData = new WormTypeModelData();
			WormStandardGeometricalParameters geomParam = new WormStandardGeometricalParameters();
			WormAxialProfilesCalculationParam calcWormCoordinateBy_rwD;

			double relativeRadiusWorm;
			double relativeDiameterWheel;

			// Fills parameters.Derivates with the derivative of the worm axial profile. It reads
			// typeModelData and geomParam as captured from the enclosing method, so it must run
			// only after they are chosen below.
			void CalcDerivatesParameters(WormWheelProfilesCalculationParam parameters, double profileRadius) { 
			switch (typeModelData.WormProfilesType)
			{
				case WormProfilesType.A:
				case WormProfilesType.I:
				case WormProfilesType.N:
					parameters.Derivates.DerivateXYAxialProfileCoordinate = WormAxialProfilesParam.AINProfilesParam.DerivateXYAxialProfileCoordinate(sideType, typeModelData, geomParam.Profile.AINProfiles.Coefficient_a1, geomParam.Profile.AINProfiles.Coefficient_a2, geomParam.Profile.AINProfiles.Coefficient_a3, parameters.WormParam.XYAxialProfileCoordinateWorm.Y);
					break;
				case WormProfilesType.C:
				case WormProfilesType.K:
					double sideSign = 1.0;
					if (sideType == WormSideType.Right)
					{
						sideSign = -1.0;
					}

					// The analytical or numerical choice is read from the general model data, even
					// when the cutter data is used elsewhere.
					if (typeModelDataGeneral.InternalSwitchCalc.DerivatesCKCalcType == WormWheelDerivatesCalcType.Analytical)
					{
						// Each step feeds the next one: pressure-angle derivatives lead to the
						// tool X derivatives, then to the c2/c3 derivatives, the tool rotation
						// derivative, the surface derivative and finally the axial profile
						// derivative. Only the first four are multiplied by sideSign.
						parameters.Derivates.SecondDerivatePressureAngleByTool_d2alfaG = sideSign * WormAxialProfilesParam.KCProfilesParam.SecondDerivatePressureAngleByTool_d2alfaG(typeModelData.WormProfilesType, geomParam.Tool.ToolNormalPressureAngle_alfa0n, geomParam.Tool.CurvatureRadius_roGm, geomParam.Tool.GrindingWheelNominalRadius_RGm, parameters.WormParam.XYGCoordinateByTool_XYG.Y);
						parameters.Derivates.DerivatePressureAngleByTool_dalfaG = sideSign * WormAxialProfilesParam.KCProfilesParam.DerivatePressureAngleByTool_dalfaG(typeModelData.WormProfilesType, geomParam.Tool.ToolNormalPressureAngle_alfa0n, geomParam.Tool.CurvatureRadius_roGm, geomParam.Tool.GrindingWheelNominalRadius_RGm, parameters.WormParam.XYGCoordinateByTool_XYG.Y);
						parameters.Derivates.DerivateXCoordinateByTool_dXG = sideSign * WormAxialProfilesParam.KCProfilesParam.DerivateXCoordinateByTool_dXG(typeModelData, typeModelData.WormProfilesType, geomParam.Tool.ToolNormalPressureAngle_alfa0n, geomParam.Tool.CurvatureRadius_roGm, parameters.WormParam.PressureAngleByTool_alfaG, parameters.Derivates.DerivatePressureAngleByTool_dalfaG);
						parameters.Derivates.SecondDerivateXCoordinateByTool_d2XG = sideSign * WormAxialProfilesParam.KCProfilesParam.SecondDerivateXCoordinateByTool_d2XG(typeModelData.WormProfilesType, geomParam.Tool.CurvatureRadius_roGm, parameters.WormParam.PressureAngleByTool_alfaG, parameters.Derivates.DerivatePressureAngleByTool_dalfaG, parameters.Derivates.SecondDerivatePressureAngleByTool_d2alfaG);
						parameters.Derivates.DerivateCoefficient_dc2 = WormAxialProfilesParam.KCProfilesParam.DerivateCoefficient_dc2(geomParam.Angle.ReferenceLeadAngle_gammam1, parameters.Derivates.DerivateXCoordinateByTool_dXG, parameters.Derivates.SecondDerivateXCoordinateByTool_d2XG, parameters.WormParam.XYGCoordinateByTool_XYG.Y);
						parameters.Derivates.DerivateCoefficient_dc3 = WormAxialProfilesParam.KCProfilesParam.DerivateCoefficient_dc3(geomParam.Pitch.UnitLead_pzu1, geomParam.Angle.ReferenceLeadAngle_gammam1, geomParam.Tool.GrindingWheelCentreDistance_a0, parameters.Derivates.DerivateXCoordinateByTool_dXG, parameters.Derivates.SecondDerivateXCoordinateByTool_d2XG);
						parameters.Derivates.DerivateToolRotationAngle_depsilonG = WormAxialProfilesParam.KCProfilesParam.DerivateToolRotationAngle_depsilonG(geomParam.Profile.KCProfiles.Coefficient_c1, parameters.WormParam.Coefficient_c2, parameters.WormParam.Coefficient_c3, parameters.Derivates.DerivateCoefficient_dc2, parameters.Derivates.DerivateCoefficient_dc3);
						parameters.Derivates.DerivateXYZWormSurfaceCoordinate_dxyzcuw = WormAxialProfilesParam.KCProfilesParam.DerivateXYZWormSurfaceCoordinate_dxyzcuw(geomParam.Angle.ReferenceLeadAngle_gammam1, parameters.WormParam.ToolRotationAngle_epsilonG, parameters.Derivates.DerivateXCoordinateByTool_dXG, parameters.Derivates.DerivateToolRotationAngle_depsilonG, parameters.WormParam.XYGCoordinateByTool_XYG.Y);
						parameters.Derivates.DerivateXYAxialProfileCoordinate = WormAxialProfilesParam.KCProfilesParam.DerivateXYAxialProfileCoordinate(geomParam.Pitch.UnitLead_pzu1, parameters.WormParam.XYAxialProfileCoordinateWorm, parameters.WormParam.XYZWormSurfaceCoordinate_xyzcuw, parameters.Derivates.DerivateXYZWormSurfaceCoordinate_dxyzcuw);
					}
					else if (typeModelDataGeneral.InternalSwitchCalc.DerivatesCKCalcType == WormWheelDerivatesCalcType.Numerical)
					{

							// Central-difference step proportional to the general axial module.
							// Example: module 5 gives h = 5e-5. The result is (f(r+h) − f(r−h)) /
							// 2h, written as 0.5·difference/h.
							double valueHalfStep = 1e-05 * geomParamGeneral.Module.AxialModule_mx1;
							WormAxialProfilesCalculationParam forwardXYRouteAxialProfileCoordinateWormCK = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, profileRadius + valueHalfStep);
							WormAxialProfilesCalculationParam backwardXYRouteAxialProfileCoordinateWormCK = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, profileRadius - valueHalfStep);
							// The numerical branch differentiates with respect to profileRadius,
							// the value passed in, not a field of parameters.WormParam.
							parameters.Derivates.DerivateXYAxialProfileCoordinate.X = 0.5 * (forwardXYRouteAxialProfileCoordinateWormCK.XYAxialProfileCoordinateWorm.X - backwardXYRouteAxialProfileCoordinateWormCK.XYAxialProfileCoordinateWorm.X) / valueHalfStep;
							parameters.Derivates.DerivateXYAxialProfileCoordinate.Y = 0.5 * (forwardXYRouteAxialProfileCoordinateWormCK.XYAxialProfileCoordinateWorm.Y - backwardXYRouteAxialProfileCoordinateWormCK.XYAxialProfileCoordinateWorm.Y) / valueHalfStep;
							parameters.Derivates.DerivateXYAxialProfileCoordinate.TangentAngle = parameters.Derivates.DerivateXYAxialProfileCoordinate.X / parameters.Derivates.DerivateXYAxialProfileCoordinate.Y;
					}
					break;
			}
			}

			// Runs the D-section chain in order: xyD, dxyD, contact path, F93, polar coordinates
			// and wheel Cartesian point. It reads relativeRadiusWorm, relativeDiameterWheel and
			// calcWormCoordinateBy_rwD, so it may only be called after those are set.
			void CalcSectionParameters(WormWheelProfilesCalculationParam parameters, WormWheelDSectionParam currentSectionParameters)
			{
				currentSectionParameters.XYDAxialProfileCoordinate_xyD = XYDAxialProfileCoordinate_xyDCalc(typeModelData, geomParam.Pitch.UnitLead_pzu1, parameters.WormParam.XYAxialProfileCoordinateWorm, dParamValue);
				currentSectionParameters.DerivateXYDAxialProfileCoordinate_dxyD = DerivateXYDAxialProfileCoordinate_dxyD(typeModelData, geomParam.Pitch.UnitLead_pzu1, parameters.WormParam.XYAxialProfileCoordinateWorm, parameters.Derivates.DerivateXYAxialProfileCoordinate, currentSectionParameters.XYDAxialProfileCoordinate_xyD, dParamValue);
				currentSectionParameters.XYContactPathCoordinate_xylD = XYContactPathCoordinate_xylD(currentSectionParameters.XYDAxialProfileCoordinate_xyD, currentSectionParameters.DerivateXYDAxialProfileCoordinate_dxyD, relativeRadiusWorm);		
				// F93 compares this point with the point at the D-plane pitch radius held in
				// calcWormCoordinateBy_rwD.
				currentSectionParameters.FirstPartFormula93 = FirstPartFormula93Calc(typeModelData, geomParam, parameters.WormParam.XYAxialProfileCoordinateWorm, calcWormCoordinateBy_rwD.XYAxialProfileCoordinateWorm, currentSectionParameters.XYDAxialProfileCoordinate_xyD, dParamValue);
				currentSectionParameters.REpsilonTetaCircularCoordinateWheel_D = REpsilonTetaCircularCoordinateWheel_D(relativeDiameterWheel, currentSectionParameters.XYContactPathCoordinate_xylD, currentSectionParameters.FirstPartFormula93);
				currentSectionParameters.XYRDAxialProfileWheelCoordinate_xyRD = XYRDAxialProfileWheelCoordinate_xyRD(relativeDiameterWheel, currentSectionParameters.REpsilonTetaCircularCoordinateWheel_D);
			}

			// With a non-zero offset and the BySourceWormCutter mode, the whole calculation uses
			// the cutter's model and geometry instead of the general ones.
			if (offsetParam.ForNonZeroOffsetCalculation && typeModelDataGeneral.InternalSwitchCalc.OffsetCalculationType == WormOffsetCalculationType.BySourceWormCutter)
			{
				typeModelData = offsetParam.TypeModelDataByWormCutter;
				geomParam = offsetParam.GeomParamByWormCutter;
			} 
			else
			{
				typeModelData = typeModelDataGeneral;
				geomParam = geomParamGeneral;
			}

			wormWheelProfilesCalculationParam.WormParam = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, yCoordinate_yp);
			// For A/I/N this stays half the worm reference diameter, and the same value is passed
			// to the profile calculation. For C/K it is replaced by the converted radius below.
			double referenceRadiusValue = 0.5 * geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm;
			switch (typeModelData.WormProfilesType)
			{
				case WormProfilesType.A:
				case WormProfilesType.I:
				case WormProfilesType.N:
					wormWheelProfilesCalculationParamByReferenceD.WormParam = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, 0.5 * geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm);
					break;
				case WormProfilesType.C:
				case WormProfilesType.K:
					// For C/K, radii are passed through WormRadiusToRGEquation before the profile
					// calculation, always with Worm tooth type and the left side regardless of
					// sideType. The same conversion is repeated for the pitch radius and the
					// cutting radius below.
					referenceRadiusValue = WormWheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, WormSideType.Left, typeModelData, geomParam, offsetParam, 0.5 * geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm);
					wormWheelProfilesCalculationParamByReferenceD.WormParam = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, referenceRadiusValue);
					break;
			}

			// Derivatives are needed for both the point at yp and the reference point before their
			// D sections can be computed.
			CalcDerivatesParameters(wormWheelProfilesCalculationParam, yCoordinate_yp);
			CalcDerivatesParameters(wormWheelProfilesCalculationParamByReferenceD, referenceRadiusValue);
			wormWheelProfilesCalculationParam.DValue = dParamValue;
			wormWheelProfilesCalculationParamByReferenceD.DValue = dParamValue;

			relativeDiameterWheel = 0.0;
			double relativeDiameterWorm = 0.0;

			// A RelativeDiameterType other than these two leaves both diameters at 0.
			if (typeModelData.InternalSwitchCalc.RelativeDiameterType == WormRelativeDiameterType.ByPitchDiameter_dw)
			{
				relativeDiameterWheel = geomParam.DiameterAndRadius.PitchDiameter_dw.Wheel;
				relativeDiameterWorm = geomParam.DiameterAndRadius.PitchDiameter_dw.Worm;
			}
			else if (typeModelData.InternalSwitchCalc.RelativeDiameterType == WormRelativeDiameterType.ByReferenceDiameter_dm)
			{
				relativeDiameterWheel = geomParam.DiameterAndRadius.ReferenceDiameter_dm.Wheel;
				relativeDiameterWorm = geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm;
			}
			relativeRadiusWorm = 0.5 * relativeDiameterWorm;
			// D-plane pitch radius, computed before the C/K conversion, as in
			// PitchRadiusInDPlane_rwD.
			double pitchRadiusInDPlane = PitchRadiusInDPlane_rwD(relativeRadiusWorm, dParamValue);
			switch (typeModelData.WormProfilesType)
			{
				case WormProfilesType.C:
				case WormProfilesType.K:
					pitchRadiusInDPlane = WormWheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, WormSideType.Left, typeModelData, geomParam, offsetParam, pitchRadiusInDPlane);
					break;
			}
			// Assigned here, before any CalcSectionParameters call, because those calls read this
			// captured variable.
			calcWormCoordinateBy_rwD = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, pitchRadiusInDPlane);

			WormWheelDSectionParam parametersBy_rwD = new WormWheelDSectionParam();
			WormWheelDSectionParam referenceParametersBy_dm2 = new WormWheelDSectionParam();
			CalcSectionParameters(wormWheelProfilesCalculationParam, parametersBy_rwD);
			CalcSectionParameters(wormWheelProfilesCalculationParamByReferenceD, referenceParametersBy_dm2);

			// Only the wheel coordinate of the reference section is kept; the rest of
			// referenceParametersBy_dm2 is discarded.
			parametersBy_rwD.CoordinateByReferenceDm2 = referenceParametersBy_dm2.XYRDAxialProfileWheelCoordinate_xyRD;

			WormWheelProfilesCalculationParam wormWheelProfilesCalculationParamBy_ra0 = new WormWheelProfilesCalculationParam();
			WormWheelDSectionParam parametersByra0 = new WormWheelDSectionParam();
			if (curveTypeCalculation == WormCurveTypeCalculation.Trochoid || curveTypeCalculation == WormCurveTypeCalculation.EvolTrochoidEquation)
			{
				// Root radius in the D plane: centre distance minus the cutter radius projected
				// onto the section. It is NaN if |D| is greater than the cutting radius.
				parametersBy_rwD.RootWormRadius_rf2D = geomParam.CentreDistance_a - Math.Sqrt(Math.Pow(geomParam.Tool.WormToolСuttingRadius_ra0, 2) - Math.Pow(dParamValue, 2));
				double valueСuttingRadius_ra0 = geomParam.Tool.WormToolСuttingRadius_ra0;
				switch (typeModelData.WormProfilesType)
				{
					case WormProfilesType.C:
					case WormProfilesType.K:
						valueСuttingRadius_ra0 = WormWheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, WormSideType.Left, typeModelData, geomParam, offsetParam, geomParam.Tool.WormToolСuttingRadius_ra0);
						break;
				}
				wormWheelProfilesCalculationParamBy_ra0.WormParam = WormAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, valueСuttingRadius_ra0);
				CalcDerivatesParameters(wormWheelProfilesCalculationParamBy_ra0, valueСuttingRadius_ra0);
				CalcSectionParameters(wormWheelProfilesCalculationParamBy_ra0, parametersByra0);

				// With any other curve type inside this branch, the radius stays 0.
				double valueRadius_rt2D = 0;
				if (curveTypeCalculation == WormCurveTypeCalculation.Trochoid)
				{
					valueRadius_rt2D = radius_rt2D;
				}
				else if (curveTypeCalculation == WormCurveTypeCalculation.EvolTrochoidEquation)
				{
					// For EvolTrochoidEquation, the trochoid radius is the polar radius of the
					// current profile point found above.
					valueRadius_rt2D = parametersBy_rwD.REpsilonTetaCircularCoordinateWheel_D.X;
				}

				parametersBy_rwD.Radius_rt2D_ByWorm = valueRadius_rt2D;
				// The trochoid angle takes its contact path and F93 from the cutting-radius
				// section, not from the current point.
				parametersBy_rwD.TrochoidAngle_Theta_t2D = TrochoidAngle_Theta_t2D(sideType, relativeDiameterWheel, parametersByra0.XYContactPathCoordinate_xylD, parametersByra0.FirstPartFormula93, valueRadius_rt2D);
				parametersBy_rwD.XYTrochoidCoordinates_TD = XYTrochoidCoordinates_TD(relativeDiameterWheel, parametersBy_rwD.TrochoidAngle_Theta_t2D, valueRadius_rt2D);
			}

			wormWheelProfilesCalculationParam.DSections = parametersBy_rwD;

			return wormWheelProfilesCalculationParam;
		}

		/// <summary>
		/// Rotates a point about the Y axis through the origin by multiplying it with the matrix
		/// from BevelOutParameters.MatrixRotationY.
		/// </summary>
		public static Point3D RotationAroundY(Point3D currentPoint, double rotationAngle)
        {
			double[] vectorPoint = { currentPoint.X, currentPoint.Y, currentPoint.Z };
			double[] pointMatrixResult = BevelOutParameters.MultiplicationResult(BevelOutParameters.MatrixRotationY(rotationAngle), vectorPoint);

			return new Point3D(pointMatrixResult[0], pointMatrixResult[1], pointMatrixResult[2]);
		}

		/// <summary>
		/// Rotates by π about a Z axis through (coordinateXBydm, dimensionD), then rotates the
		/// result about the Y axis through the origin.
		/// </summary>
		public static Point3D RotationAroundZ180AndY(Point3D currentPoint, double dimensionD, double coordinateXBydm, double rotationAngle)
		{
			// Shifts the pivot to the origin so the Z rotation turns the point about it; Z is not
			// shifted.
			double[] vectorPoint = { currentPoint.X - coordinateXBydm, currentPoint.Y - dimensionD, currentPoint.Z };
			double[] pointMatrixResult = BevelOutParameters.MultiplicationResult(BevelOutParameters.MatrixRotationZ(Math.PI), vectorPoint);

			// Shifts back after the Z rotation, so the following Y rotation acts about the
			// original origin, not the pivot.
			pointMatrixResult[0] = pointMatrixResult[0] + coordinateXBydm;
			pointMatrixResult[1] = pointMatrixResult[1] + dimensionD;

			double[] pointMatrixResult2 = BevelOutParameters.MultiplicationResult(BevelOutParameters.MatrixRotationY(rotationAngle), pointMatrixResult);


			return new Point3D(pointMatrixResult2[0], pointMatrixResult2[1], pointMatrixResult2[2]);
		}
	}
}
