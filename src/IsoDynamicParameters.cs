/*
 * Computes load factors for a gear pair's strength check as static helpers, and defines plain
 * holders for the results of the contact and bending checks. Tangential load Ft and a velocity
 * term come from torque, speed and pinion pitch diameter. Together with the fixed KA they feed KV,
 * then the mean load Fm = Ft·KA·KV, which drives the face-load chain (fsh, fma, fβx, yβ, cγβ) into
 * KHβ and from there into KFβ. KHα takes KHβ, yα and cγα as inputs, and KFα is capped starting
 * from KHα, so callers must compute each factor before any method that takes it as an argument. An
 * IsoDinSwitch argument selects ISO or DIN variants in several methods, and none of the methods
 * keep state between calls.
 */
using System;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Pairs a contact-side value (ContactH) with a bending-side value (BendingF) for one factor,
	/// so each load factor can carry separate results for the two checks.
	/// </summary>
	class IsoDynamicParametersDataType
	{
		public double ContactH { get; set; }
		public double BendingF { get; set; }
	}

	/// <summary>
	/// Each factor property starts as a new instance, so a fresh object can be written through, for
	/// example FactorKV.ContactH, without a null check; Ft is kept as one plain value.
	/// </summary>
	class IsoDynamicParametersData
	{
		public double TangentialLoadFt { get; set; }
		public IsoDynamicParametersDataType FactorKA { get; set; } = new IsoDynamicParametersDataType();
		public IsoDynamicParametersDataType FactorKV { get; set; } = new IsoDynamicParametersDataType();
		public IsoDynamicParametersDataType FactorKBeta { get; set; } = new IsoDynamicParametersDataType();
		public IsoDynamicParametersDataType FactorKAlfa { get; set; } = new IsoDynamicParametersDataType();
	}

	/// <summary>
	/// Scalar properties hold single values, while the ContactStressDataObj properties hold grouped
	/// results. Hardness units are stored separately for pinion and gear, and every object property
	/// is created at construction, so none starts null.
	/// </summary>
	class IsoContactStressData
	{
		public double FactorZH { get; set; }
		public double FactorZBPinion { get; set; }
		public double FactorZDGear { get; set; }
		public double FactorZE { get; set; }
		public double FactorZEpsilon { get; set; }
		public double FactorZBeta { get; set; }
		public double FactorZW { get; set; }
		public double FactorZWStatic { get; set; }
		public double SHmin { get; set; }
		public double DefineServiceLife { get; set; }
		public TypeHardnessUnit ToothFlanksContactHardnessUnitPinion { get; set; }
		public TypeHardnessUnit ToothFlanksContactHardnessUnitGear { get; set; }

		public ContactStressDataObj FactorZNT { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj FactorZNTStatic { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj FactorZL { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj FactorZv { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj FactorZR { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj FactorZX { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj FactorZXStatic { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj SigmaH { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj SigmaHG { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj SigmaHGStatic { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj SigmaHP { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj SigmaHPStatic { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj SigmaHPLimitedLife { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj SigmaH0 { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj SigmaHlim { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj SH { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj SHStatic { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj ServiceLife { get; set; } = new ContactStressDataObj();
		public ContactStressDataObj ToothFlanksContactHardness { get; set; } = new ContactStressDataObj();
	}

	/// <summary>
	/// Mirrors the contact-stress holder for the bending check: scalars for single factors, and
	/// BendingStressDataObj instances, all created at construction, for grouped results.
	/// </summary>
	class IsoBendingStressData
	{
		public double FactorYEpsilon { get; set; }
		public double FactorYBeta { get; set; }
		public double FactorYDT { get; set; }
		public double SFmin { get; set; }
		public double DefineServiceLife { get; set; }
		public TypeHardnessUnit ToothFlanksBendingHardnessUnitPinion { get; set; }
		public TypeHardnessUnit ToothFlanksBendingHardnessUnitGear { get; set; }

		public BendingStressDataObj FactorYF { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj FactorYS { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj FactorYST { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj FactorYB { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj FactorYNT { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj FactorYNTStatic { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj FactorYDelta { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj FactorYDeltaT { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj FactorYDeltaRelT { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj FactorYDeltaRelTStatic { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj FactorYRRelT { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj FactorYX { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj SigmaF { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj SigmaFG { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj SigmaFGStatic { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj SigmaFP { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj SigmaFPStatic { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj SigmaFPLimitedLife { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj SigmaF0 { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj SigmaFlim { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj SF { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj SFStatic { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj ServiceLife { get; set; } = new BendingStressDataObj();
		public BendingStressDataObj ToothFlanksBendingHardness { get; set; } = new BendingStressDataObj();
	}

	class IsoDynamicParametersCalculation
	{
		/// <summary>
		/// Returns 2000·torque divided by pitch diameter; for example, torque 100 and diameter 50
		/// give 4000. A zero diameter produces infinity or NaN rather than an exception, because
		/// this is double division.
		/// </summary>
		public static double CalculateTangentialLoadFt(double torque, double pitchDiameterPinion)
		{
			return 2000 * torque / pitchDiameterPinion;
		}

		/// <summary>
		/// Scales revolution × pitch diameter by the constant 19098; for example, 1000 and 50 give
		/// about 2.618. The result feeds both the speed-band tests in yβ and yα and the speed term
		/// of the KV equation.
		/// </summary>
		public static double CalculateTangentialVelocity(double revolution, double pitchDiameterPinion)
		{
			return revolution * pitchDiameterPinion / 19098;
		}

		/// <summary>
		/// Returns a fixed 1.35 regardless of the gear data; callers pass this value on as factorKA
		/// to the other methods.
		/// </summary>
		public static double CalculateFactorKA()
		{
			return 1.35;
		}

		/// <summary>
		/// Computes both the spur and the helical variant first, then chooses by helix angle and
		/// overlap ratio. A zero angle uses spur, overlap ≥ 1 uses helical, and values in between
		/// interpolate linearly. Example: spur 1.2, helical 1.1 and overlap 0.4 give 1.2 − 0.4·0.1
		/// = 1.16. An overlap of 0 with a nonzero angle therefore still gives the spur value.
		/// </summary>
		public static double CalculateFactorKV(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters, StandardValuesLoader standardValuesLoader, int accuracyIsoParameter, double factorKA, double torque, double revolution, double pitchDiameterPinion, double pinionTeethNumber, double ratio, double workingDepth, double overlapRario)
		{
			double factorKV;
			double factorKVE36Spur = CalculateFactorKVE36(isoDinSwitch, IsoStrengthTypeGearing.SpurGears, standardValuesLoader, accuracyIsoParameter, factorKA, torque, revolution, pitchDiameterPinion, pinionTeethNumber, ratio, workingDepth);
			double factorKVE36Helical = CalculateFactorKVE36(isoDinSwitch, IsoStrengthTypeGearing.HelicalGears, standardValuesLoader, accuracyIsoParameter, factorKA, torque, revolution, pitchDiameterPinion, pinionTeethNumber, ratio, workingDepth);

			if (estimatedParameters.RadToothLeaningAngle == 0)
			{
				factorKV = factorKVE36Spur;
			}
			else if (overlapRario >= 1)
			{
				factorKV = factorKVE36Helical;
			}
			else
			{
				factorKV = factorKVE36Spur - overlapRario * (factorKVE36Spur - factorKVE36Helical);
			}

			return factorKV;
		}

		/// <summary>
		/// Maps the accuracy grade to a table column: grades below 3 use column 0 and the rest use
		/// grade − 3. So grade 7 reads column 4, and grade 3 also reads column 0. Row 0 of each
		/// table is read for spur gearing and row 1 for helical.
		/// </summary>
		public static double CalculateFactorKVE36(IsoDinSwitch isoDinSwitch, IsoStrengthTypeGearing isoTypeGearing, StandardValuesLoader standardValuesLoader, int accuracyIsoParameter, double factorKA, double torque, double revolution, double pitchDiameterPinion, double pinionTeethNumber, double ratio, double workingDepth)
		{
			double factorKV;
			// B and F default to 0. If isoTypeGearing matches neither spur nor helical they stay
			// 0, and with a nonzero load KV comes out as exactly 1.
			double parameterB = 0;
			double parameterF = 0;
			int accuracyIsoParameterInTable;
			if (accuracyIsoParameter < 3)
			{
				accuracyIsoParameterInTable = 0;
			}
			else
			{
				accuracyIsoParameterInTable = accuracyIsoParameter - 3;
			}

			// ISO form: 1 + (B/(KA·Ft/b) + F)·s·V, where s is SecondPartEquation36 and V is a
			// linear term in s. Unlike the DIN form, the unit load KA·Ft/b is not floored here.
			if (isoDinSwitch == IsoDinSwitch.Iso)
			{
				double secondPartEquation36 = SecondPartEquation36(revolution, pitchDiameterPinion, pinionTeethNumber, ratio);
				if (isoTypeGearing == IsoStrengthTypeGearing.SpurGears)
				{
					parameterB = standardValuesLoader.Iso6336_1Table7[0, accuracyIsoParameterInTable];
					parameterF = 0.0193;
				}
				else if (isoTypeGearing == IsoStrengthTypeGearing.HelicalGears)
				{
					parameterB = standardValuesLoader.Iso6336_1Table7[1, accuracyIsoParameterInTable];
					parameterF = 0.0087;
				}

				double parameterV;
				// V is 2.0 up to s = 0.2 and falls linearly above that; at s = 0.2 the line gives
				// 1.9996, so the switch is almost seamless. For example, s = 1 gives V = 1.714.
				if (secondPartEquation36 <= 0.2)
				{
					parameterV = 2.0;
				}
				else
				{
					parameterV = -0.357 * secondPartEquation36 + 2.071;
				}

				factorKV = 1 + (parameterB / ((factorKA * CalculateTangentialLoadFt(torque, pitchDiameterPinion)) / workingDepth) + parameterF) * secondPartEquation36 * parameterV;
			}
			else
			{
				// DIN form: the unit load KA·Ft/b is raised to at least 100 before dividing, which
				// bounds B/load from above. A load of 40, for instance, is treated as 100. No V
				// multiplier is applied in this branch.
				double parameterNkpa_mm = (factorKA * CalculateTangentialLoadFt(torque, pitchDiameterPinion)) / workingDepth;
				if (parameterNkpa_mm < 100)
				{
					parameterNkpa_mm = 100;
				}

				if (isoTypeGearing == IsoStrengthTypeGearing.SpurGears)
				{
					parameterB = standardValuesLoader.Din3990_1Table5_3[0, accuracyIsoParameterInTable];
					parameterF = 0.0193;

				}
				else if (isoTypeGearing == IsoStrengthTypeGearing.HelicalGears)
				{
					parameterB = standardValuesLoader.Din3990_1Table5_3[1, accuracyIsoParameterInTable];
					parameterF = 0.0087;
				}

				factorKV = 1 + (parameterB / parameterNkpa_mm + parameterF) * SecondPartEquation36(revolution, pitchDiameterPinion, pinionTeethNumber, ratio);
			}
			return factorKV;
		}

		/// <summary>
		/// Returns v·z1/100·√(u²/(1+u²)). Example: v = 2.618, z1 = 20 and u = 3 give 0.5236·0.9487
		/// ≈ 0.497. The root term approaches 1 as the ratio u grows and is 0 at u = 0.
		/// </summary>
		public static double SecondPartEquation36(double revolution, double pitchDiameterPinion, double pinionTeethNumber, double ratio)
		{
			return CalculateTangentialVelocity(revolution, pitchDiameterPinion) * pinionTeethNumber / 100 * Math.Sqrt(Math.Pow(ratio, 2) / (1 + Math.Pow(ratio, 2)));
		}

		/// <summary>
		/// Builds chi = fβy·cγβ/(2Fm/b), where fβy is fβx minus yβ. For chi ≥ 1 it returns
		/// √(2fβy·cγβ/(Fm/b)), which equals 2√chi; below 1 it returns 1 + chi. Both branches give 2
		/// at chi = 1, so the result is continuous: chi 0.5 gives 1.5 and chi 2.25 gives 3.
		/// </summary>
		public static double CalculateFactorKHBeta(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double torque, double pitchDiameterPinion, double workingDepth, double teethNumberPinion, double teethNumberGear, double offsetPinion, double offsetGear, double coefficientYBeta, double loadFBetaKsi, double factorKA, double factorKV)
		{
			double factorKHBeta;

			double loadFBetay = CalculateLoadFBetay(coefficientYBeta, loadFBetaKsi);
			double loadFm = CalculateLoadFm(torque, pitchDiameterPinion, factorKA, factorKV);
			double coefficientCGammaBeta = CalculateСoefficientCGammaBeta(isoDinSwitch, estimatedParameters, gearingBorders, teethNumberPinion, teethNumberGear, offsetPinion, offsetGear);
			double parameterChi = (loadFBetay * coefficientCGammaBeta) / ((2 * loadFm) / workingDepth);

			if (parameterChi >= 1)
			{
				factorKHBeta = Math.Sqrt((2 * loadFBetay * coefficientCGammaBeta) / (loadFm / workingDepth));
			}
			else
			{
				factorKHBeta = 1 + parameterChi;
			}

			return factorKHBeta;
		}

		/// <summary>
		/// Fm = Ft·KA·KV. Ft is recomputed from torque and diameter on each call rather than read
		/// from a stored value.
		/// </summary>
		public static double CalculateLoadFm(double torque, double pitchDiameterPinion, double factorKA, double factorKV)
		{
			return CalculateTangentialLoadFt(torque, pitchDiameterPinion) * factorKA * factorKV;
		}

		/// <summary>
		/// Subtracts yβ from fβx. Nothing here clamps the result, so it is negative whenever yβ
		/// exceeds fβx.
		/// </summary>
		public static double CalculateLoadFBetay(double coefficientYBeta, double loadFBetaKsi)
		{
			return loadFBetaKsi - coefficientYBeta;
		}

		/// <summary>
		/// Chooses a formula by material group. For the first group of nine codes it uses
		/// 320·fβx/σHlim, capped at 25600/σHlim when 5 &lt; v ≤ 10 and at 12800/σHlim when v &gt;
		/// 10; there is no cap at v ≤ 5. Example: fβx = 20 and σHlim = 1500 give 4.27, which is
		/// below the v &gt; 10 cap of 8.53.
		/// </summary>
		public static double CalculateCoefficientYBeta(IsoMaterialsAbbreviation isoMaterialsAbbreviation, double revolution, double pitchDiameterPinion,
			double sigmaHlim, double loadFBetaKsi)
		{
			double coefficientYBeta;
			double tangentialVelocity = CalculateTangentialVelocity(revolution, pitchDiameterPinion);

			if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.St ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VAlloySteels ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCarbonSteels ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCastAlloySteels ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCastCarbonSteels ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGperl ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGbai ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GTSperl)
			{
				coefficientYBeta = 320 * loadFBetaKsi / sigmaHlim;

				if (tangentialVelocity > 5 && tangentialVelocity <= 10 && coefficientYBeta > 25600 / sigmaHlim)
				{
					coefficientYBeta = 25600 / sigmaHlim;
				}
				else if (tangentialVelocity > 10 && coefficientYBeta > 12800 / sigmaHlim)
				{
					coefficientYBeta = 12800 / sigmaHlim;
				}
			}
			else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr)
			{
				coefficientYBeta = 0.55 * loadFBetaKsi;

				if (tangentialVelocity > 5 && tangentialVelocity <= 10 && coefficientYBeta > 45)
				{
					coefficientYBeta = 45;
				}
				else if (tangentialVelocity > 10 && coefficientYBeta > 22)
				{
					coefficientYBeta = 22;
				}
			}
			else
			{
				// All remaining materials use 0.15·fβx, capped at 6 at any speed.
				coefficientYBeta = 0.15 * loadFBetaKsi;
				if (coefficientYBeta > 6)
					coefficientYBeta = 6;
			}

			return coefficientYBeta;
		}

		/// <summary>
		/// Combines a shaft-deflection term fsh and a manufacturing term fma into two candidates:
		/// E52 (a sum) and E53 (an absolute difference against fHβ6). The contact pattern figure
		/// chooses between them, and the chosen value is then raised to a load- and deviation-based
		/// floor.
		/// </summary>
		public static double CalculateLoadFBetaKsi(IsoDinSwitch isoDinSwitch, IsoShaftParameters isoShaftParameters, ArrangementFigure arrangementFigure, ContactPatternPosition contactPatternPosition, double parameterFHBeta, double parameterFHBeta6,
			double parameterFHBetaPinion, double parameterFHBetaGear, double torque, double pitchDiameterPinion, double workingDepth, double factorKA, double factorKV)
		{
			// B1 and B2 are fixed at 1 here, so the ISO and DIN forms of E52 and E53 give equal
			// results when called from this method.
			double constantB1 = 1;
			double constantB2 = 1;
			double parameterFsh = CalculateParameterFsh(isoShaftParameters, arrangementFigure, torque, pitchDiameterPinion, workingDepth, factorKA, factorKV);
			double parameterFma = CalculateParameterFma(isoDinSwitch, parameterFHBeta, parameterFHBetaPinion, parameterFHBetaGear);
			// Uses the same shaft term as CalculateSecondPartEquation57and58 but with |K'|, so the
			// sign of the arrangement constant does not affect the pattern tests. Example: K' =
			// −0.48 with l·s/d²·(d/dsh)⁴ = 0.5 gives 0.24.
			double constantKDash = Math.Abs(CalculateConstantKDash(isoShaftParameters, arrangementFigure, pitchDiameterPinion)) * isoShaftParameters.LengthL * isoShaftParameters.OffsetS * Math.Pow(pitchDiameterPinion / isoShaftParameters.DiameterDsh, 4) / Math.Pow(pitchDiameterPinion, 2);
			double constantBStar = CalculateConstantBStar();
			double loadFBetaKsiE52 = CalculateLoadFBetaKsiE52(isoDinSwitch, constantB1, parameterFsh, constantB2, parameterFma);
			double loadFBetaKsiE53 = CalculateLoadFBetaKsiE53(isoDinSwitch, constantB1, parameterFsh, parameterFHBeta6);
			// If the pattern matches none of the branches, fβx stays 0 and the floor below alone
			// sets the result.
			double loadFBetaKsi = 0;

			if (contactPatternPosition == ContactPatternPosition.FigureA)
			{
				loadFBetaKsi = loadFBetaKsiE53;
			}
			else if (contactPatternPosition == ContactPatternPosition.FigureB)
			{
				loadFBetaKsi = loadFBetaKsiE52;
			}
			else if (contactPatternPosition == ContactPatternPosition.FigureC)
			{
				if (constantKDash <= constantBStar)
				{
					loadFBetaKsi = loadFBetaKsiE52;
				}
				else
				{
					loadFBetaKsi = loadFBetaKsiE53;
				}
			}
			else if (contactPatternPosition == ContactPatternPosition.FigureD)
			{
				if (constantKDash >= constantBStar - 0.3)
				{
					loadFBetaKsi = loadFBetaKsiE52;
				}
				else
				{
					loadFBetaKsi = loadFBetaKsiE53;
				}
			}
			else if (contactPatternPosition == ContactPatternPosition.FigureE)
			{
				loadFBetaKsi = loadFBetaKsiE52;
			}
			else if (contactPatternPosition == ContactPatternPosition.FigureF)
			{
				loadFBetaKsi = loadFBetaKsiE53;
			}

			// The floor is the larger of 0.005·Fm/b and 0.5·fHβ. For example, Fm/b = 300 and fHβ =
			// 10 give max(1.5, 5) = 5, so any smaller fβx becomes 5.
			double parameterMy = 0.005 * CalculateLoadFm(torque, pitchDiameterPinion, factorKA, factorKV) / workingDepth;
			double parameterMy0 = 0.5 * parameterFHBeta;
			double parameterMin;

			if (parameterMy >= parameterMy0)
			{
				parameterMin = parameterMy;
			}
			else
			{
				parameterMin = parameterMy0;
			}

			if (loadFBetaKsi <= parameterMin)
			{
				loadFBetaKsi = parameterMin;
			}

			return loadFBetaKsi;
		}

		/// <summary>
		/// ISO form is 1.33·B1·fsh + B2·fma; the DIN form drops B1 and B2, so the two agree when B1
		/// = B2 = 1. Example: fsh 6 and fma 5 give 12.98.
		/// </summary>
		public static double CalculateLoadFBetaKsiE52(IsoDinSwitch isoDinSwitch, double constantB1, double parameterFsh, double constantB2, double parameterFma)
		{
			double loadFBetaKsiE52;
			if (isoDinSwitch == IsoDinSwitch.Iso)
			{
				loadFBetaKsiE52 = 1.33 * constantB1 * parameterFsh + constantB2 * parameterFma;
			}
			else
			{
				loadFBetaKsiE52 = 1.33 * parameterFsh + parameterFma;
			}
			return loadFBetaKsiE52;
		}

		/// <summary>
		/// Takes the absolute value of 1.33·B1·fsh − fHβ6, which keeps the result non-negative when
		/// fHβ6 exceeds the deflection term. Example: fsh 6 and fHβ6 10 give |7.98 − 10| = 2.02.
		/// </summary>
		public static double CalculateLoadFBetaKsiE53(IsoDinSwitch isoDinSwitch, double constantB1, double parameterFsh, double parameterFHBeta6)
		{
			double loadFBetaKsiE53;
			if (isoDinSwitch == IsoDinSwitch.Iso)
			{
				loadFBetaKsiE53 = Math.Abs(1.33 * constantB1 * parameterFsh - parameterFHBeta6);
			}
			else
			{
				double parameterFBeta = parameterFHBeta6;
				loadFBetaKsiE53 = Math.Abs(1.33 * parameterFsh - parameterFBeta);
			}
			return loadFBetaKsiE53;
		}

		/// <summary>
		/// fsh = (Fm·0.023/b) × the shaft factor, so it grows linearly with the unit load Fm/b.
		/// </summary>
		public static double CalculateParameterFsh(IsoShaftParameters isoShaftParameters, ArrangementFigure arrangementFigure, double torque, double pitchDiameterPinion, double workingDepth, double factorKA, double factorKV)
		{
			double loadFm = CalculateLoadFm(torque, pitchDiameterPinion, factorKA, factorKV);
			double secondPartEquation57and58 = CalculateSecondPartEquation57and58(isoShaftParameters, arrangementFigure, pitchDiameterPinion, workingDepth);
			return (loadFm * 0.023 / workingDepth) * secondPartEquation57and58;
		}

		/// <summary>
		/// Returns (|B* + K'·l·s/d²·(d/dsh)⁴ − 0.3| + 0.3)·(b/d)² with the signed K', so the
		/// bracket is never below 0.3. Examples: a K' term of 0.24 gives |0.94| + 0.3 = 1.24, and a
		/// K' term of −0.9 gives |−0.2| + 0.3 = 0.5.
		/// </summary>
		public static double CalculateSecondPartEquation57and58(IsoShaftParameters isoShaftParameters, ArrangementFigure arrangementFigure, double pitchDiameterPinion, double workingDepth)
		{
			double constantBStar = CalculateConstantBStar();
			double constantKDash = CalculateConstantKDash(isoShaftParameters, arrangementFigure, pitchDiameterPinion);
			return (Math.Abs(constantBStar + constantKDash * isoShaftParameters.LengthL * isoShaftParameters.OffsetS * Math.Pow(pitchDiameterPinion / isoShaftParameters.DiameterDsh, 4) / Math.Pow(pitchDiameterPinion, 2) - 0.3) + 0.3) * Math.Pow(workingDepth / pitchDiameterPinion, 2);
		}

		/// <summary>
		/// Chooses K' by arrangement type and by whether d/dsh ≥ 1.15. For example, d = 60 and dsh
		/// = 50 give a ratio of 1.2, so TypeA yields 0.48 rather than 0.8. An arrangement matching
		/// none of the five types keeps the default of 1.
		/// </summary>
		public static double CalculateConstantKDash(IsoShaftParameters isoShaftParameters, ArrangementFigure arrangementFigure, double pitchDiameterPinion)
		{
			double constantKDash = 1;
			if (pitchDiameterPinion / isoShaftParameters.DiameterDsh >= 1.15)
			{
				if (arrangementFigure == ArrangementFigure.TypeA)
				{
					constantKDash = 0.48;
				}
				else if (arrangementFigure == ArrangementFigure.TypeB)
				{
					constantKDash = -0.48;
				}
				else if (arrangementFigure == ArrangementFigure.TypeC)
				{
					constantKDash = 1.33;
				}
				else if (arrangementFigure == ArrangementFigure.TypeD)
				{
					constantKDash = -0.36;
				}
				else if (arrangementFigure == ArrangementFigure.TypeE)
				{
					constantKDash = -0.6;
				}
			}
			else
			{
				if (arrangementFigure == ArrangementFigure.TypeA)
				{
					constantKDash = 0.8;
				}
				else if (arrangementFigure == ArrangementFigure.TypeB)
				{
					constantKDash = -0.8;
				}
				else if (arrangementFigure == ArrangementFigure.TypeC)
				{
					constantKDash = 1.33;
				}
				else if (arrangementFigure == ArrangementFigure.TypeD)
				{
					constantKDash = -0.6;
				}
				else if (arrangementFigure == ArrangementFigure.TypeE)
				{
					constantKDash = -1;
				}
			}
			return constantKDash;
		}
		/// <summary>
		/// B* is the constant 1; it is used both inside the shaft term and as the threshold for
		/// contact patterns C and D.
		/// </summary>
		public static double CalculateConstantBStar()
		{
			return 1;
		}

		/// <summary>
		/// ISO combines the pinion and gear deviations as √(fp² + fg²), so 3 and 4 give 5; DIN uses
		/// the single fHβ passed in.
		/// </summary>
		public static double CalculateParameterFma(IsoDinSwitch isoDinSwitch, double parameterFHBeta, double parameterFHBetaPinion, double parameterFHBetaGear)
		{
			double parameterFma;
			if (isoDinSwitch == IsoDinSwitch.Iso)
			{
				parameterFma = Math.Sqrt((Math.Pow(parameterFHBetaPinion, 2) + Math.Pow(parameterFHBetaGear, 2)));
			}
			else
			{
				parameterFma = parameterFHBeta;
			}
			return parameterFma;
		}

		/// <summary>
		/// ISO scales cγα by 0.85, while DIN uses cγα unchanged.
		/// </summary>
		public static double CalculateСoefficientCGammaBeta(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double teethNumberPinion, double teethNumberGear, double offsetPinion, double offsetGear)
		{
			double coefficientCGammaAlfa = CalculateСoefficientCGammaAlfa(isoDinSwitch, estimatedParameters, gearingBorders, teethNumberPinion, teethNumberGear, offsetPinion, offsetGear);
			double coefficientCGammaBeta;
			if (isoDinSwitch == IsoDinSwitch.Iso)
			{
				coefficientCGammaBeta = 0.85 * coefficientCGammaAlfa;
			}
			else
			{
				coefficientCGammaBeta = coefficientCGammaAlfa;
			}
			return coefficientCGammaBeta;
		}

		/// <summary>
		/// cγα = c'·(0.75·εα + 0.25), with εα taken from the transverse contact ratio; εα = 1.6,
		/// for example, gives c'·1.45.
		/// </summary>
		public static double CalculateСoefficientCGammaAlfa(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double teethNumberPinion, double teethNumberGear, double offsetPinion, double offsetGear)
		{
			double coefficientCDash = CalculateСoefficientCDash(isoDinSwitch, estimatedParameters, teethNumberPinion, teethNumberGear, offsetPinion, offsetGear);
			double overlapCoefficientTransverce = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);
			return coefficientCDash * (0.75 * overlapCoefficientTransverce + 0.25);
		}

		/// <summary>
		/// c' = c'th·CM·CR·CB·cos β, with CM fixed at 0.8 and CR at 1, so only c'th, CB and the
		/// helix angle vary.
		/// </summary>
		public static double CalculateСoefficientCDash(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters, double teethNumberPinion, double teethNumberGear, double offsetPinion, double offsetGear)
		{
			double coefficientCDashTh = CalculateСoefficientCDashTh(estimatedParameters, teethNumberPinion, teethNumberGear, offsetPinion, offsetGear);
			double coefficientCM = CalculateСoefficientCM();
			double coefficientCR = CalculateСoefficientCR();
			double coefficientCB = CalculateСoefficientCB(isoDinSwitch, estimatedParameters);
			return coefficientCDashTh * coefficientCM * coefficientCR * coefficientCB * Math.Cos(estimatedParameters.RadToothLeaningAngle);
		}

		/// <summary>
		/// Evaluates a nine-term polynomial in the inverse virtual tooth numbers and the two
		/// offsets, then returns its reciprocal. A polynomial value of zero gives infinity, and a
		/// negative value gives a negative result.
		/// </summary>
		public static double CalculateСoefficientCDashTh(EstimatedParameters estimatedParameters, double teethNumberPinion, double teethNumberGear, double offsetPinion, double offsetGear)
		{
			double virtualSpurGearsTeethNumberPinion = CalculateVirtualSpurGearsTeethNumber(estimatedParameters, teethNumberPinion);
			double virtualSpurGearsTeethNumberGear = CalculateVirtualSpurGearsTeethNumber(estimatedParameters, teethNumberGear);
			double constC1 = 0.04723;
			double constC2 = 0.15551;
			double constC3 = 0.25791;
			double constC4 = -0.00635;
			double constC5 = -0.11654;
			double constC6 = -0.00193;
			double constC7 = -0.24188;
			double constC8 = 0.00529;
			double constC9 = 0.00182;
			double cGammaAlfa35 = constC1 + constC2 / virtualSpurGearsTeethNumberPinion + constC3 / virtualSpurGearsTeethNumberGear + constC4 * offsetPinion + constC5 * offsetPinion / virtualSpurGearsTeethNumberPinion + constC6 * offsetGear + constC7 * offsetGear / virtualSpurGearsTeethNumberGear + constC8 * Math.Pow(offsetPinion, 2) + constC9 * Math.Pow(offsetGear, 2);
			return 1 / cGammaAlfa35;
		}

		public static double CalculateСoefficientCM()
		{
			return 0.8;
		}

		public static double CalculateСoefficientCR()
		{
			return 1;
		}

		/// <summary>
		/// Dividing the pressure angle in radians by π/180 yields degrees. CB = (1 + 0.5·(k −
		/// hf/m))·(1 − 0.02·(20 − α°)), with k = 1.25 for ISO and 1.2 for DIN. Example: hf/m = 1.25
		/// and α = 20° give 1.0 for ISO and 0.975 for DIN.
		/// </summary>
		public static double CalculateСoefficientCB(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters)
		{
			double radianConvert = Math.PI / 180;
			double isoPartEquation = 1 + 0.5 * (1.25 - estimatedParameters.HfParameter / estimatedParameters.Module);
			double dinPartEquation = 1 + 0.5 * (1.2 - estimatedParameters.HfParameter / estimatedParameters.Module);
			double coefficientCB;
			if (isoDinSwitch == IsoDinSwitch.Iso)
			{
				coefficientCB = isoPartEquation * (1 - 0.02 * (20 - estimatedParameters.RadPressureAngle / radianConvert));
			}
			else
			{
				coefficientCB = dinPartEquation * (1 - 0.02 * (20 - estimatedParameters.RadPressureAngle / radianConvert));
			}
			return coefficientCB;
		}

		/// <summary>
		/// Returns z/(cos²βb·cos β), with βb taken from CalculateBetaB; since both cosines are at
		/// most 1 in magnitude, any helix angle raises the count above z.
		/// </summary>
		public static double CalculateVirtualSpurGearsTeethNumber(EstimatedParameters estimatedParameters, double teethNumber)
		{
			return teethNumber / (Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2) * Math.Cos(estimatedParameters.RadToothLeaningAngle));
		}

		/// <summary>
		/// Takes tooth height h = |da − df|/2 and N = b/h floored at 3, then raises KHβ to N²/(1 +
		/// N + N²). Example: N = 3 gives the exponent 9/13 ≈ 0.692, so KHβ 1.5 becomes about 1.32.
		/// The absolute value makes the order of the two diameters irrelevant.
		/// </summary>
		public static double CalculateFactorKFBeta(double workingDepth, double pinionDiameterDa, double pinionDiameterDf, double factorKHBeta)
		{
			double parameterRoot = Math.Abs(pinionDiameterDa - pinionDiameterDf) / 2;
			double parameterN = workingDepth / parameterRoot;
			if (parameterN < 3)
			{
				parameterN = 3;
			}
			double power = Math.Pow(parameterN, 2) / (1 + parameterN + Math.Pow(parameterN, 2));
			double factorKFBeta = Math.Pow(factorKHBeta, power);
			return factorKFBeta;
		}

		/// <summary>
		/// Uses εγ (the total contact ratio), FtH = Ft·KA·KV·KHβ, and the larger of the pinion and
		/// gear pitch deviations fpb. With X = cγα·(fpb − yα)/(FtH/b), the result is εγ/2·(0.9 +
		/// 0.4X) for εγ ≤ 2 and 0.9 + 0.4·√(2(εγ − 1)/εγ)·X above 2. At εγ = 2 both forms give 0.9
		/// + 0.4X.
		/// </summary>
		public static double CalculateFactorKHAlfa(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters, TypeModelData typeModelData, GearingBorders gearingBorders,
			double workingDepth, double teethNumberPinion, double teethNumberGear, double offsetPinion, double offsetGear, double parameterFPBPinion,
			double parameterFPBGear, double coefficientYAlfa, double tangentialLoadFt, double factorKA, double factorKV, double factorKHBeta, double factorZEpsilon)
		{
			const double halfBing = 2;
			double overlapRatio = OverlapCoefficientDinIso.TotalContactRatio(estimatedParameters, typeModelData, gearingBorders);
			double loadFtH = CalculateLoadFtH(tangentialLoadFt, factorKA, factorKV, factorKHBeta);
			double coefficientCGammaAlfa = CalculateСoefficientCGammaAlfa(isoDinSwitch, estimatedParameters, gearingBorders, teethNumberPinion, teethNumberGear, offsetPinion, offsetGear);
			double parameterFPB;
			if (parameterFPBPinion >= parameterFPBGear)
			{
				parameterFPB = parameterFPBPinion;
			}
			else
			{
				parameterFPB = parameterFPBGear;
			}
			double factorKHAlfa;

			if (overlapRatio <= halfBing)
			{
				factorKHAlfa = overlapRatio / 2 * (0.9 + 0.4 * coefficientCGammaAlfa * (parameterFPB - coefficientYAlfa) / (loadFtH / workingDepth));
			}
			else
			{
				factorKHAlfa = 0.9 + 0.4 * Math.Sqrt((2 * (overlapRatio - 1)) / overlapRatio) * coefficientCGammaAlfa * (parameterFPB - coefficientYAlfa) / (loadFtH / workingDepth);
			}

			// Caps the result at εγ/(εα·Zε²) and then floors it at 1. The floor runs last, so a
			// cap below 1 still yields 1. Example: εγ 2, εα 1.6 and Zε 0.9 give a cap of about
			// 1.543.
			double limitingValue = overlapRatio / (OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) * Math.Pow(factorZEpsilon, 2));

			if (factorKHAlfa > limitingValue)
			{
				factorKHAlfa = limitingValue;
			}

			if (factorKHAlfa < 1)
			{
				factorKHAlfa = 1;
			}
			return factorKHAlfa;
		}

		public static double CalculateLoadFtH(double tangentialLoadFt, double factorKA, double factorKV, double factorKHBeta)
		{
			return tangentialLoadFt * factorKA * factorKV * factorKHBeta;
		}

		/// <summary>
		/// Uses the same material groups as yβ. fpb is clamped only locally, because doubles are
		/// passed by value. For the first group the result is 160/σHlim·fpb: with fpb ≤ 80 and a
		/// cap of 12800/σHlim for 5 &lt; v ≤ 10, with fpb ≤ 40 and a cap of 6400/σHlim above 10,
		/// and with no limit at v ≤ 5. Example: σHlim 1500, fpb 20 and v 3 give 2.13.
		/// </summary>
		public static double CalculateCoefficientYAlfa(IsoMaterialsAbbreviation isoMaterialsAbbreviation, double parameterFpb, double revolution, double pitchDiameterPinion, double sigmaHlim)
		{
			double coefficientYAlfa;
			double tangentialVelocity = CalculateTangentialVelocity(revolution, pitchDiameterPinion);

			if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.St ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VAlloySteels ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCarbonSteels ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCastAlloySteels ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCastCarbonSteels ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGperl ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGbai ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GTSperl)
			{

				if (tangentialVelocity > 5 && tangentialVelocity <= 10)
				{
					if (parameterFpb > 80)
					{
						parameterFpb = 80;
					}
					coefficientYAlfa = 160 / sigmaHlim * parameterFpb;

					if (coefficientYAlfa > 12800 / sigmaHlim)
					{
						coefficientYAlfa = 12800 / sigmaHlim;
					}
				}
				else if (tangentialVelocity > 10)
				{
					if (parameterFpb > 40)
					{
						parameterFpb = 40;
					}
					coefficientYAlfa = 160 / sigmaHlim * parameterFpb;

					if (coefficientYAlfa > 6400 / sigmaHlim)
					{
						coefficientYAlfa = 6400 / sigmaHlim;
					}
				}
				else
				{
					coefficientYAlfa = 160 / sigmaHlim * parameterFpb;
				}
			}
			else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr)
			{
				if (tangentialVelocity > 5 && tangentialVelocity <= 10)
				{
					if (parameterFpb > 80)
					{
						parameterFpb = 80;
					}
					coefficientYAlfa = 0.275 * parameterFpb;

					if (coefficientYAlfa > 22)
					{
						coefficientYAlfa = 22;
					}
				}
				else if (tangentialVelocity > 10)
				{
					if (parameterFpb > 40)
					{
						parameterFpb = 40;
					}

					coefficientYAlfa = 0.275 * parameterFpb;

					if (coefficientYAlfa > 11)
					{
						coefficientYAlfa = 11;
					}

				}
				else
				{
					coefficientYAlfa = 0.275 * parameterFpb;
				}
			}
			else
			{
				// All other materials limit fpb to 40 and use 0.075·fpb, capped at 3 at every
				// speed.
				if (parameterFpb > 40)
					parameterFpb = 40;
				coefficientYAlfa = 0.075 * parameterFpb;
				if (coefficientYAlfa > 3)
					coefficientYAlfa = 3;
			}

			return coefficientYAlfa;
		}

		/// <summary>
		/// Starts from KHα and caps it: the ISO limit is εγ/(0.25εα + 0.75) and the DIN limit is
		/// εγ/(εα·Yε), both stored in the variable named totalContactRatio. It then floors the
		/// result at 1. Example: for ISO, εγ 2 and εα 1.6 give a limit of 2/1.15 ≈ 1.739.
		/// </summary>
		public static double CalculateFactorKFAlfa(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters, TypeModelData typeModelData, GearingBorders gearingBorders, double factorKHAlfa, double factorYEpsilon)
		{
			double factorKFAlfa = factorKHAlfa;
			double totalContactRatio;
			if (isoDinSwitch == IsoDinSwitch.Iso)
			{
				totalContactRatio = OverlapCoefficientDinIso.TotalContactRatio(estimatedParameters, typeModelData, gearingBorders) / (0.25 * OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) + 0.75);
			}
			else
			{
				totalContactRatio = OverlapCoefficientDinIso.TotalContactRatio(estimatedParameters, typeModelData, gearingBorders) / (OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) * factorYEpsilon);
			}

			if (factorKFAlfa > totalContactRatio)
			{
				factorKFAlfa = totalContactRatio;
			}

			if (factorKFAlfa < 1)
			{
				factorKFAlfa = 1;
			}

			return factorKFAlfa;
		}
	}
}
