/*
 * Runs a full ISO- or DIN-mode contact and bending strength check for a pinion and gear pair and
 * returns it as an IsoOperationalAnalysisData. CalculateParamIso reads dialog inputs and
 * precomputed gear data, fills a scratch instance of this class step by step, and hands that
 * instance to MapToIsoOperationalAnalysisData. Almost every factor follows one rule: a user value
 * whose UseValue flag is set wins, otherwise a helper calculates it. The steps must keep their
 * order, because later factors read earlier results back from the scratch instance, such as KA
 * feeding KV, KV feeding KBeta and KAlfa, and all factors feeding the final stresses and service
 * lives.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Serves both as the entry point and as the mutable holder of intermediate results. Each call
    /// of CalculateParamIso creates its own instance, so two calculations never write into the same
    /// holder objects.
    /// </summary>
    internal class StandardOperationalСharacteristicsIso
    {
        /// <summary>
        /// Builds the result in a fixed sequence: pick the mode, derive the contact pattern figure,
        /// resolve shaft, hardness and thickness inputs, compute load cycles, then dynamic factors,
        /// contact factors and stresses, contact service life, bending factors and stresses, and
        /// bending service life. Inputs are only read from data and gearData, never assigned here.
        /// There are no null or range checks, so a missing sub-object throws at its first access
        /// and zero or negative values go straight into the arithmetic.
        /// </summary>
        public static IsoOperationalAnalysisData CalculateParamIso(DialogData data, GearData gearData, StandardValuesLoader standardValuesLoader)
        {
            // The instance only collects results: its holder properties start as fresh objects
            // from their initializers, are filled member by member below, and the whole instance
            // is passed to the mapper at the end.
            var standardOperationalСharacteristicsIso = new StandardOperationalСharacteristicsIso();

            // This mode flag goes to most calculation helpers below, so one set of methods can
            // follow either the ISO or the DIN variant of each formula.
            IsoDinSwitch isoDinSwitch;

            // Only the exact value Iso6336 selects ISO mode; every other OperatingStandard value
            // falls to DIN. The standard is read from the Gost branch of the parameters, while all
            // other ISO inputs below come from the Iso branch.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard == StandaridizedOperatingStandard.Iso6336)
            {
                isoDinSwitch = IsoDinSwitch.Iso;
            }
            else
            {
                isoDinSwitch = IsoDinSwitch.Din;
            }

            // Shortcut to the ISO input branch; several later lines reach the same members through
            // the full property path instead of this local.
            var iso = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso;

            // Arrangement, contact pattern variant and torque variant are the only inputs to the
            // figure choice, and the torque variant matters only for TypeD and TypeE.
            var arrangementFigure = iso.Gearing.ArrangementFigure;
            var contactPatternPositionVariant = iso.Gearing.ContactPatternPositionVariants;
            var torquePositionVariants = iso.Gearing.TorquePositionVariants;
            // FigureA is the fallback: it stays when the arrangement is none of TypeA to TypeE, or
            // when a variant is neither of the two values tested in the branches below.
            var figure = ContactPatternPosition.FigureA;

            // TypeA, TypeB and TypeC map to the pairs A/B, C/D and E/F: the mid-bearing-span
            // variant takes the first letter and the away-from-mid-span variant the second. For
            // example TypeB with the contact pattern away from mid span gives FigureD. The chosen
            // figure goes, together with arrangementFigure, to CalculateLoadFBetaKsi.
            if (arrangementFigure == ArrangementFigure.TypeA)
            {
                if (contactPatternPositionVariant == ContactPatternPositionVariants.InMidBearingSpan)
                {
                    figure = ContactPatternPosition.FigureA;
                }
                else if (contactPatternPositionVariant == ContactPatternPositionVariants.InAwayFromMidBearingSpan)
                {
                    figure = ContactPatternPosition.FigureB;
                }
            }
            else if (arrangementFigure == ArrangementFigure.TypeB)
            {
                if (contactPatternPositionVariant == ContactPatternPositionVariants.InMidBearingSpan)
                {
                    figure = ContactPatternPosition.FigureC;
                }
                else if (contactPatternPositionVariant == ContactPatternPositionVariants.InAwayFromMidBearingSpan)
                {
                    figure = ContactPatternPosition.FigureD;
                }
            }
            else if (arrangementFigure == ArrangementFigure.TypeC)
            {
                if (contactPatternPositionVariant == ContactPatternPositionVariants.InMidBearingSpan)
                {
                    figure = ContactPatternPosition.FigureE;
                }
                else if (contactPatternPositionVariant == ContactPatternPositionVariants.InAwayFromMidBearingSpan)
                {
                    figure = ContactPatternPosition.FigureF;
                }
            }
            else if (arrangementFigure == ArrangementFigure.TypeD)
            {
                // For TypeD the torque direction also decides: mid span with torque from pinion to
                // gear gives FigureA, mid span with torque away from pinion gives FigureC, and the
                // away-from-mid-span variant gives FigureB or FigureD in the same way. A torque
                // variant other than these two leaves the FigureA fallback in place.
                if (contactPatternPositionVariant == ContactPatternPositionVariants.InMidBearingSpan)
                {
                    if (torquePositionVariants == TorquePositionVariants.InDirectionFromPinionToGear)
                    {
                        figure = ContactPatternPosition.FigureA;
                    }
                    else if (torquePositionVariants == TorquePositionVariants.InAwayFromPinion)
                    {
                        figure = ContactPatternPosition.FigureC;
                    }
                }
                else if (contactPatternPositionVariant == ContactPatternPositionVariants.InAwayFromMidBearingSpan)
                {
                    if (torquePositionVariants == TorquePositionVariants.InDirectionFromPinionToGear)
                    {
                        figure = ContactPatternPosition.FigureB;
                    }
                    else if (torquePositionVariants == TorquePositionVariants.InAwayFromPinion)
                    {
                        figure = ContactPatternPosition.FigureD;
                    }
                }
            }
            else if (arrangementFigure == ArrangementFigure.TypeE)
            {
                // TypeE repeats the TypeD table case for case, so both arrangements yield the same
                // figure for the same contact and torque variants; only TypeC can produce FigureE
                // or FigureF.
                if (contactPatternPositionVariant == ContactPatternPositionVariants.InMidBearingSpan)
                {
                    if (torquePositionVariants == TorquePositionVariants.InDirectionFromPinionToGear)
                    {
                        figure = ContactPatternPosition.FigureA;
                    }
                    else if (torquePositionVariants == TorquePositionVariants.InAwayFromPinion)
                    {
                        figure = ContactPatternPosition.FigureC;
                    }
                }
                else if (contactPatternPositionVariant == ContactPatternPositionVariants.InAwayFromMidBearingSpan)
                {
                    if (torquePositionVariants == TorquePositionVariants.InDirectionFromPinionToGear)
                    {
                        figure = ContactPatternPosition.FigureB;
                    }
                    else if (torquePositionVariants == TorquePositionVariants.InAwayFromPinion)
                    {
                        figure = ContactPatternPosition.FigureD;
                    }
                }
            }

            // Material abbreviations select the table rows for limit stresses and are also passed
            // to nearly every per-member life, size and running factor below, so a change of
            // material changes many results at once.
            var pinionIsoMaterialsAbbreviation = iso.Pinion.IsoMaterialsAbbreviation;
            var gearIsoMaterialsAbbreviation = iso.Gear.IsoMaterialsAbbreviation;
            // Both pitting flags start as NonPermissible and nothing below reassigns them, so
            // every contact ZNT, limited-life permissible stress and contact service-life call
            // receives NonPermissible.
            var pinPitPermissible = IsoPitsPermissible.NonPermissible;
            var gearPitPermissible = IsoPitsPermissible.NonPermissible;

            // Shaft diameter, length and offset each take the user's pinion value when its
            // UseValue flag is set and otherwise the value from the geometric strength data. The
            // three choices are independent, so user and computed values can be mixed; only the
            // pinion entries of these inputs are read.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoLoadParameters.ShaftDiameter.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoShaftParameters.DiameterDsh = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoLoadParameters.ShaftDiameter.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoShaftParameters.DiameterDsh = gearData.IsoGeometricParametersForStrengthCal.IsoShaftParameters.DiameterDsh;
            }


            // Same user-or-geometry choice as the diameter, written into the same
            // IsoShaftParameters object that CalculateLoadFBetaKsi receives whole.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoLoadParameters.ShaftLength.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoShaftParameters.LengthL = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoLoadParameters.ShaftLength.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoShaftParameters.LengthL = gearData.IsoGeometricParametersForStrengthCal.IsoShaftParameters.LengthL;
            }


            // The offset completes the shaft data; all three values must be set before
            // CalculateLoadFBetaKsi runs further down.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoLoadParameters.ShaftOffset.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoShaftParameters.OffsetS = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoLoadParameters.ShaftOffset.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoShaftParameters.OffsetS = gearData.IsoGeometricParametersForStrengthCal.IsoShaftParameters.OffsetS;
            }

            // The lubricant viscosity class is used by the ZL factor of each member and by both ZW
            // calculations.
            var isoLubricantViscosityClass = iso.Gearing.ISOLubricantViscosityClass;
            // The accuracy grade comes from the accuracy analysis section rather than the ISO
            // branch; it feeds only the KV and YDT calculations.
            var isoAccuracyGrade = data.AccuracyAnalysisParameters.IsoAccuracyGrade;
            // These four values are read from .Value without looking at any UseValue flag, so
            // whatever those parameters hold is used directly.
            var fhBetaPinion = iso.Pinion.ParameterFhBeta.Value;
            var fhBetaGear = iso.Gear.ParameterFhBeta.Value;
            var fhBetaGradePinion = iso.Pinion.ParameterFhBetaGrade.Value;
            var fhBetaGradeGear = iso.Gear.ParameterFhBetaGrade.Value;
            var fpbPinion = iso.Pinion.ParameterFpb.Value;
            var fpbGear = iso.Gear.ParameterFpb.Value;
            double fhBeta;
            double fhBetaGrade;

            // The larger of the two fhBeta values is kept, for example pinion 12 and gear 15 gives
            // 15; a tie keeps the pinion value, which is the same number. The separate pinion and
            // gear values still go to CalculateLoadFBetaKsi alongside this maximum.
            if (fhBetaPinion >= fhBetaGear)
            {
                fhBeta = fhBetaPinion;
            }
            else
            {
                fhBeta = fhBetaGear;
            }

            // The grade maximum is taken independently of the value maximum, so the two can come
            // from different members: pinion 15 with grade 6 and gear 12 with grade 7 gives fhBeta
            // 15 and fhBetaGrade 7.
            if (fhBetaGradePinion >= fhBetaGradeGear)
            {
                fhBetaGrade = fhBetaGradePinion;
            }
            else
            {
                fhBetaGrade = fhBetaGradeGear;
            }

            // LoadStepNumber is used as the required life. It is multiplied by 60 and Revolution
            // to get cycles, and the computed ServiceLife values are cycles divided by 60 times
            // Revolution, so both sides of the final life check share one time unit.
            var lifeTimeYear = (double)iso.Gearing.LoadStepNumber;
            // Roughness values are cast to double once here; flank roughness of both members goes
            // into ZR and ZW, fillet roughness into the YRRelT factors.
            var flankSurfaceRoughnessPinion = (double)iso.Pinion.FlankSurfaceRoughness;
            var flankSurfaceRoughnessGear = (double)iso.Gear.FlankSurfaceRoughness;
            var filletSurfaceRoughnessPinion = (double)iso.Pinion.FilletSurfaceRoughness;
            var filletSurfaceRoughnessGear = (double)iso.Gear.FilletSurfaceRoughness;
            // Strength quality is the second key of the table lookups below, together with the
            // material abbreviation and the stress type.
            var isoStrengthTypeQualityPinion = iso.Pinion.IsoStrengthTypeQuality;
            var isoStrengthTypeQualityGear = iso.Gear.IsoStrengthTypeQuality;

            // Contact and bending rows are looked up separately because the stress type is part of
            // the lookup; each call builds a new IsoSigmaLimTableParameters and reads through the
            // shared standardValuesLoader.
            var isoSigmaLimTableParametersContactPinion = new IsoSigmaLimTableParameters().CalculateParam(pinionIsoMaterialsAbbreviation, isoStrengthTypeQualityPinion, IsoStrengthTypeStress.Contact, standardValuesLoader);
            var isoSigmaLimTableParametersContactGear = new IsoSigmaLimTableParameters().CalculateParam(gearIsoMaterialsAbbreviation, isoStrengthTypeQualityGear, IsoStrengthTypeStress.Contact, standardValuesLoader);
            // Table hardness and unit are defaults; the check flags record whether the user
            // replaced them and are passed to CalculateSigmaHFlim and CalculateFactorZW together
            // with the hardness and unit.
            var nominalHardnessContactPinion = isoSigmaLimTableParametersContactPinion.NominalHardness;
            var nominalHardnessContactGear = isoSigmaLimTableParametersContactGear.NominalHardness;
            var contactCheckHardnessPinion = false;
            var contactCheckHardnessGear = false;
            var typeHardnessUnitPinion = isoSigmaLimTableParametersContactPinion.TypeHardnessUnit;
            var typeHardnessUnitGear = isoSigmaLimTableParametersContactGear.TypeHardnessUnit;

            // A user flank hardness also brings the user's hardness unit, so a table unit is never
            // paired with a user hardness value.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.ContactCoefficients.ToothFlanksHardness.Pinion.UseValue)
            {
                nominalHardnessContactPinion = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.ContactCoefficients.ToothFlanksHardness.Pinion.Value;
                contactCheckHardnessPinion = true;
                typeHardnessUnitPinion = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.ContactCoefficients.TypeHardnessUnitPinion;
            }

            // Gear side of the same override; each member is decided on its own flag, so one
            // member may use table data while the other uses user data.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.ContactCoefficients.ToothFlanksHardness.Gear.UseValue)
            {
                nominalHardnessContactGear = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.ContactCoefficients.ToothFlanksHardness.Gear.Value;
                contactCheckHardnessGear = true;
                typeHardnessUnitGear = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.ContactCoefficients.TypeHardnessUnitGear;
            }

            // These stored values are what the result exports as ToothFlanksContactHardness; the
            // local variables holding the same numbers feed CalculateSigmaHFlim and
            // CalculateFactorZW below.
            standardOperationalСharacteristicsIso.IsoContactStressData.ToothFlanksContactHardness.Pinion = nominalHardnessContactPinion;
            standardOperationalСharacteristicsIso.IsoContactStressData.ToothFlanksContactHardness.Gear = nominalHardnessContactGear;
            standardOperationalСharacteristicsIso.IsoContactStressData.ToothFlanksContactHardnessUnitPinion = typeHardnessUnitPinion;
            standardOperationalСharacteristicsIso.IsoContactStressData.ToothFlanksContactHardnessUnitGear = typeHardnessUnitGear;

            // Bending lookups use the same materials and qualities with the bending stress type;
            // the resulting hardness feeds only the bending SigmaFlim calculation and the exported
            // bending hardness.
            var isoSigmaLimTableParametersBendingPinion = new IsoSigmaLimTableParameters().CalculateParam(pinionIsoMaterialsAbbreviation, isoStrengthTypeQualityPinion, IsoStrengthTypeStress.Bending, standardValuesLoader);
            var isoSigmaLimTableParametersBendingGear = new IsoSigmaLimTableParameters().CalculateParam(gearIsoMaterialsAbbreviation, isoStrengthTypeQualityGear, IsoStrengthTypeStress.Bending, standardValuesLoader);
            var nominalHardnessBendingPinion = isoSigmaLimTableParametersBendingPinion.NominalHardness;
            var nominalHardnessBendingGear = isoSigmaLimTableParametersBendingGear.NominalHardness;
            var bendingCheckHardnessPinion = false;
            var bendingCheckHardnessGear = false;
            var typeHardnessUnitBendingPinion = isoSigmaLimTableParametersBendingPinion.TypeHardnessUnit;
            var typeHardnessUnitBendingGear = isoSigmaLimTableParametersBendingGear.TypeHardnessUnit;

            // Bending overrides read BendingCoefficients, which carries its own flank hardness and
            // unit fields separate from the contact ones, so contact and bending hardness can
            // differ.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.BendingCoefficients.ToothFlanksHardness.Pinion.UseValue)
            {
                nominalHardnessBendingPinion = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.BendingCoefficients.ToothFlanksHardness.Pinion.Value;
                bendingCheckHardnessPinion = true;
                typeHardnessUnitBendingPinion = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.BendingCoefficients.TypeHardnessUnitPinion;
            }

            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.BendingCoefficients.ToothFlanksHardness.Gear.UseValue)
            {
                nominalHardnessBendingGear = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.BendingCoefficients.ToothFlanksHardness.Gear.Value;
                bendingCheckHardnessGear = true;
                typeHardnessUnitBendingGear = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.BendingCoefficients.TypeHardnessUnitGear;
            }

            // Stored only for export; the bending limit stress below uses the local hardness, unit
            // and flag variables, which hold the same values.
            standardOperationalСharacteristicsIso.IsoBendingStressData.ToothFlanksBendingHardness.Pinion = nominalHardnessBendingPinion;
            standardOperationalСharacteristicsIso.IsoBendingStressData.ToothFlanksBendingHardness.Gear = nominalHardnessBendingGear;
            standardOperationalСharacteristicsIso.IsoBendingStressData.ToothFlanksBendingHardnessUnitPinion = typeHardnessUnitBendingPinion;
            standardOperationalСharacteristicsIso.IsoBendingStressData.ToothFlanksBendingHardnessUnitGear = typeHardnessUnitBendingGear;


            // Tooth thickness is resolved per member and stored on the instance, because the YB
            // calculation later reads ThicknessSRPinion and ThicknessSRGear back from it.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoLoadParameters.ThicknessSR.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.ThicknessSRPinion = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoLoadParameters.ThicknessSR.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.ThicknessSRPinion = gearData.IsoGeometricParametersForStrengthCal.ThicknessSRPinion;
            }

            // The gear thickness has its own flag, independent of the pinion's.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoLoadParameters.ThicknessSR.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.ThicknessSRGear = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoLoadParameters.ThicknessSR.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.ThicknessSRGear = gearData.IsoGeometricParametersForStrengthCal.ThicknessSRGear;
            }

            // Yield strengths feed YDelta, YDeltaT and both YDeltaRelT variants of each member.
            var yieldStrengthPinion = (double)iso.Pinion.YieldStrength;
            var yieldStrengthGear = (double)iso.Gear.YieldStrength;
            // Each safety factor serves twice: it goes into the permissible-stress calculations
            // and is stored as SHmin or SFmin, the lower limit the computed safety factors are
            // checked against.
            var contactStressSafetyFactor = iso.Gearing.ContactStressSafetyFactor;
            var bendingStressSafetyFactor = iso.Gearing.BendingStressSafetyFactor;
            double workСross;
            // The smaller working depth is used, for example 30 and 28 gives 28, with the pinion
            // depth kept on a tie. It goes to KV, loadFBetaKsi, KHBeta, KFBeta and KHAlfa, while
            // the nominal stresses further down use each member's own depth.
            if (gearData.TypeModelData.WorkPinionDepth <= gearData.TypeModelData.WorkGearDepth)
            {
                workСross = gearData.TypeModelData.WorkPinionDepth;
            }
            else
            {
                workСross = gearData.TypeModelData.WorkGearDepth;
            }


            // Cycle counts are rounded up to whole cycles: netGear = ceil(life × 60 × Revolution),
            // netPinion = ceil(netGear / Ratio). With life 20000, Revolution 1500 and Ratio 3 this
            // gives 1.8e9 and 6e8. The pinion-side life factors and service-life calls receive
            // netGear, and the gear side receives netPinion.
            var netGear = Math.Ceiling(lifeTimeYear * 60 * gearData.PowerCharacteristics.Revolution);
            // The division runs in double arithmetic, so a zero Ratio yields an infinite or NaN
            // cycle count rather than an exception.
            var netPinion = Math.Ceiling(netGear / gearData.TypeModelData.Ratio);
            // The overlap ratio is computed once and used only by the KV calculation.
            var overlapCoefficient = OverlapCoefficientDinIso.OverlapRatio(gearData.EstimatedParameters, gearData.TypeModelData);

            // Local aliases for the contact and bending override sets; most UseValue checks below
            // go through them.
            IsoContactCoefficients isoContactCoefficients = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.ContactCoefficients;
            IsoBendingCoefficients isoBendingCoefficients = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.BendingCoefficients;


            // Limit stresses are calculated even when the user overrides SigmaHlim; the override
            // only decides which value is stored. The flag, unit and hardness passed here are the
            // possibly user-replaced contact values.
            var isoStressLimCalculationContactPinion = new IsoStressLimCalculation().CalculateSigmaHFlim(isoSigmaLimTableParametersContactPinion, standardValuesLoader, contactCheckHardnessPinion, typeHardnessUnitPinion, nominalHardnessContactPinion);
            var isoStressLimCalculationContactGear = new IsoStressLimCalculation().CalculateSigmaHFlim(isoSigmaLimTableParametersContactGear, standardValuesLoader, contactCheckHardnessGear, typeHardnessUnitGear, nominalHardnessContactGear);
            // Later steps read SigmaHlim from IsoContactStressData, not from the local calculation
            // results, so a user value reaches YBeta, YAlfa, ZL, Zv, ZR, SigmaHG and the contact
            // service life.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoContactStresses.SigmaHlim.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoContactStresses.SigmaHlim.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion = isoStressLimCalculationContactPinion.SigmaHFlim;
            }

            // Gear SigmaHlim follows the same rule with its own flag.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoContactStresses.SigmaHlim.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoContactStresses.SigmaHlim.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear = isoStressLimCalculationContactGear.SigmaHFlim;
            }

            // The tangential load depends only on torque and pinion pitch diameter; it must be set
            // before KHAlfa and both nominal contact and bending stresses, which read it from the
            // instance.
            standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt = IsoDynamicParametersCalculation.CalculateTangentialLoadFt(gearData.PowerCharacteristics.Torque, gearData.Diameters.PinionPitchDiameter);

            // KA is resolved from the contact set only; the next assignment copies it to the
            // bending side, so there is no separate bending KA override.
            if (isoContactCoefficients.FactorKAContact.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH = isoContactCoefficients.FactorKAContact.Value;
            }
            else
            {
                // CalculateFactorKA takes no arguments, so a computed KA does not depend on any
                // data of this gear pair.
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH = IsoDynamicParametersCalculation.CalculateFactorKA();
            }

            // The copy must come after the contact KA is final, otherwise bending would get the
            // initial value of the holder.
            standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.BendingF = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH;

            // KV reads the resolved contact KA, so KA must be assigned first. A user contact KV
            // also reaches bending through the copy below unless a bending KV is given.
            if (isoContactCoefficients.FactorKVContact.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH = isoContactCoefficients.FactorKVContact.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH = IsoDynamicParametersCalculation.CalculateFactorKV(isoDinSwitch, gearData.EstimatedParameters,
                    standardValuesLoader, isoAccuracyGrade, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH,
                    gearData.PowerCharacteristics.Torque, gearData.PowerCharacteristics.Revolution, gearData.Diameters.PinionPitchDiameter,
                    gearData.TypeModelData.PinionTeethNumber, gearData.TypeModelData.Ratio, workСross, overlapCoefficient);
            }

            // Unlike KA, bending KV has its own override; without it the bending value copies the
            // contact KV resolved just above.
            if (isoBendingCoefficients.FactorKVBending.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.BendingF = isoBendingCoefficients.FactorKVBending.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.BendingF = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH;
            }

            // This intermediate load is built from the figure, shaft data, helix deviations,
            // torque, pinion diameter, working depth and the resolved contact KA and KV. It is
            // computed even when a user KBeta override is present, because YBeta below also needs
            // it.
            var loadFBetaKsi = IsoDynamicParametersCalculation.CalculateLoadFBetaKsi(isoDinSwitch, standardOperationalСharacteristicsIso.IsoShaftParameters, arrangementFigure, figure,
                fhBeta, fhBetaGrade, fhBetaPinion, fhBetaGear, gearData.PowerCharacteristics.Torque, gearData.Diameters.PinionPitchDiameter,
                workСross, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH);
            // The coefficient is computed per member from its material, speed, pinion pitch
            // diameter and stored SigmaHlim; both calls pass the pinion pitch diameter.
            var coefficientYBetaPinion = IsoDynamicParametersCalculation.CalculateCoefficientYBeta(pinionIsoMaterialsAbbreviation, gearData.PowerCharacteristics.Revolution, gearData.Diameters.PinionPitchDiameter, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion, loadFBetaKsi);
            var coefficientYBetaGear = IsoDynamicParametersCalculation.CalculateCoefficientYBeta(gearIsoMaterialsAbbreviation, gearData.PowerCharacteristics.Revolution, gearData.Diameters.PinionPitchDiameter, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear, loadFBetaKsi);
            // The two member values are averaged, for example 8 and 12 give 10; only this average
            // reaches KHBeta.
            var coefficientYBetaAvg = (coefficientYBetaPinion + coefficientYBetaGear) / 2;

            // Computed KHBeta uses the averaged YBeta and loadFBetaKsi together with the resolved
            // KA and KV.
            if (isoContactCoefficients.FactorKBetaContact.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.ContactH = isoContactCoefficients.FactorKBetaContact.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.ContactH = IsoDynamicParametersCalculation.CalculateFactorKHBeta(isoDinSwitch, gearData.EstimatedParameters,
                    gearData.GearingBorders, gearData.PowerCharacteristics.Torque, gearData.Diameters.PinionPitchDiameter,
                    workСross, gearData.TypeModelData.PinionTeethNumber, gearData.TypeModelData.GearTeethNumber,
                    gearData.TypeModelData.OffsetFirstObj, gearData.TypeModelData.OffsetSecondObj, coefficientYBetaAvg, loadFBetaKsi,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH);
            }

            // Without a bending override, KFBeta is derived from the resolved contact KHBeta
            // together with the working depth, Da1 and Df1, so a user contact KBeta also flows
            // into bending.
            if (isoBendingCoefficients.FactorKBetaBending.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.BendingF = isoBendingCoefficients.FactorKBetaBending.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.BendingF = IsoDynamicParametersCalculation.CalculateFactorKFBeta(workСross,
                    gearData.ExternalInternalDiameters.Da1, gearData.ExternalInternalDiameters.Df1,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.ContactH);
            }

            // ZEpsilon and YEpsilon are resolved before the KAlfa factors because KHAlfa reads
            // ZEpsilon and KFAlfa reads YEpsilon from the instance.
            if (isoContactCoefficients.FactorZEpsilon.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZEpsilon = isoContactCoefficients.FactorZEpsilon.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZEpsilon = IsoContactStressCalculation.CalculateFactorZEpsilon(gearData.EstimatedParameters,
                    gearData.TypeModelData, gearData.GearingBorders);
            }

            // YEpsilon enters bending only through KFAlfa; the nominal bending stress call does
            // not take it.
            if (isoBendingCoefficients.FactorYEpsilon.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYEpsilon = isoBendingCoefficients.FactorYEpsilon.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYEpsilon = IsoBendingStressCalculation.CalculateFactorYEpsilon(gearData.EstimatedParameters, gearData.GearingBorders);
            }

            // Same per-member scheme as YBeta, here with each member's fpb deviation and stored
            // SigmaHlim; the average goes only to KHAlfa.
            var coefficientYAlfaPinion = IsoDynamicParametersCalculation.CalculateCoefficientYAlfa(pinionIsoMaterialsAbbreviation, fpbPinion, gearData.PowerCharacteristics.Revolution, gearData.Diameters.PinionPitchDiameter, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion);
            var coefficientYAlfaGear = IsoDynamicParametersCalculation.CalculateCoefficientYAlfa(gearIsoMaterialsAbbreviation, fpbGear, gearData.PowerCharacteristics.Revolution, gearData.Diameters.PinionPitchDiameter, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear);
            var coefficientYAlfaAvg = (coefficientYAlfaPinion + coefficientYAlfaGear) / 2;

            // Computed KHAlfa is the last load factor and takes every earlier one: Ft, KA, KV,
            // KHBeta and ZEpsilon, along with both fpb values and the averaged YAlfa.
            if (isoContactCoefficients.FactorKAlfaContact.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.ContactH = isoContactCoefficients.FactorKAlfaContact.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.ContactH = IsoDynamicParametersCalculation.CalculateFactorKHAlfa(isoDinSwitch, gearData.EstimatedParameters,
                    gearData.TypeModelData, gearData.GearingBorders, workСross, gearData.TypeModelData.PinionTeethNumber, gearData.TypeModelData.GearTeethNumber,
                    gearData.TypeModelData.OffsetFirstObj, gearData.TypeModelData.OffsetSecondObj, fpbPinion, fpbGear, coefficientYAlfaAvg,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.ContactH,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZEpsilon);
            }

            // Computed KFAlfa derives from the resolved contact KHAlfa and YEpsilon, so overriding
            // either of those changes the bending result too.
            if (isoBendingCoefficients.FactorKAlfaBending.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.BendingF = isoBendingCoefficients.FactorKAlfaBending.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.BendingF = IsoDynamicParametersCalculation.CalculateFactorKFAlfa(isoDinSwitch,
                    gearData.EstimatedParameters, gearData.TypeModelData, gearData.GearingBorders,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.ContactH, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYEpsilon);
            }

            // ZH comes from the gear type, teeth numbers and center distance unless overridden; it
            // enters both nominal contact stresses.
            if (isoContactCoefficients.FactorZH.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZH = isoContactCoefficients.FactorZH.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZH = IsoContactStressCalculation.CalculateFactorZH(data.Type, gearData.EstimatedParameters,
                    gearData.TypeModelData.PinionTeethNumber, gearData.TypeModelData.GearTeethNumber, gearData.TypeModelData.CenterDistance);
            }


            // ZB and ZD have no user override and are calculated from identical arguments; ZB
            // scales the pinion contact stress and ZD the gear contact stress in CalculateSigmaH.
            standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBPinion = IsoContactStressCalculation.CalculateFactorZB(data.Type, gearData.EstimatedParameters,
                gearData.TypeModelData, gearData.Diameters, gearData.ExternalInternalDiameters, gearData.GearingBorders,
                gearData.TypeModelData.PinionTeethNumber, gearData.TypeModelData.GearTeethNumber, gearData.TypeModelData.CenterDistance);

            // The gear counterpart of ZB, stored separately and exported as FactorZDGear.
            standardOperationalСharacteristicsIso.IsoContactStressData.FactorZDGear = IsoContactStressCalculation.CalculateFactorZD(data.Type, gearData.EstimatedParameters,
                gearData.TypeModelData, gearData.Diameters, gearData.ExternalInternalDiameters, gearData.GearingBorders,
                gearData.TypeModelData.PinionTeethNumber, gearData.TypeModelData.GearTeethNumber, gearData.TypeModelData.CenterDistance);

            // ZE is built from the elastic modulus and Poisson ratio of both materials and has no
            // override; these material values sit outside the ISO branch of the inputs.
            standardOperationalСharacteristicsIso.IsoContactStressData.FactorZE = IsoContactStressCalculation.CalculateFactorZE(data.OperatingCharacteristics.PinionMaterial.ElasticModulus,
                data.OperatingCharacteristics.GearMaterial.ElasticModulus, data.OperatingCharacteristics.PinionMaterial.PoissonRatio, data.OperatingCharacteristics.GearMaterial.PoissonRatio);

            // ZBeta is a single value for the pair and is used in both nominal contact stresses.
            if (isoContactCoefficients.FactorZBeta.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBeta = isoContactCoefficients.FactorZBeta.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBeta = IsoContactStressCalculation.CalculateFactorZBeta(isoDinSwitch, gearData.EstimatedParameters);
            }


            // ZNT for the reference load takes the member's cycle count as passed here, netGear
            // for the pinion and netPinion for the gear; the static variants below differ only in
            // the load type argument.
            if (isoContactCoefficients.FactorZNT.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT.Pinion = isoContactCoefficients.FactorZNT.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT.Pinion = IsoContactStressCalculation.CalculateFactorZNT(isoDinSwitch, pinionIsoMaterialsAbbreviation, pinPitPermissible, IsoStrengthTypeLoad.Reference, netGear);
            }

            // The gear ZNT has its own override flag independent of the pinion's.
            if (isoContactCoefficients.FactorZNT.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT.Gear = isoContactCoefficients.FactorZNT.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT.Gear = IsoContactStressCalculation.CalculateFactorZNT(isoDinSwitch, gearIsoMaterialsAbbreviation, gearPitPermissible, IsoStrengthTypeLoad.Reference, netPinion);
            }

            // Static ZNT values feed only the static limit stresses SigmaHGStatic.
            if (isoContactCoefficients.FactorZNTStatic.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNTStatic.Pinion = isoContactCoefficients.FactorZNTStatic.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNTStatic.Pinion = IsoContactStressCalculation.CalculateFactorZNT(isoDinSwitch, pinionIsoMaterialsAbbreviation, pinPitPermissible, IsoStrengthTypeLoad.Static, netGear);
            }

            if (isoContactCoefficients.FactorZNTStatic.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNTStatic.Gear = isoContactCoefficients.FactorZNTStatic.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNTStatic.Gear = IsoContactStressCalculation.CalculateFactorZNT(isoDinSwitch, gearIsoMaterialsAbbreviation, gearPitPermissible, IsoStrengthTypeLoad.Static, netPinion);
            }

            // ZL, Zv and ZR are per member because each call takes that member's stored SigmaHlim;
            // the viscosity class, speed and roughness inputs are shared between the two calls.
            if (isoContactCoefficients.FactorZL.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Pinion = isoContactCoefficients.FactorZL.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Pinion = IsoContactStressCalculation.CalculateFactorZL(isoDinSwitch, isoLubricantViscosityClass, standardValuesLoader,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion);
            }

            if (isoContactCoefficients.FactorZL.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Gear = isoContactCoefficients.FactorZL.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Gear = IsoContactStressCalculation.CalculateFactorZL(isoDinSwitch, isoLubricantViscosityClass, standardValuesLoader,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear);
            }

            // Both Zv calls pass Revolution and the pinion pitch diameter, so the members differ
            // only through their SigmaHlim.
            if (isoContactCoefficients.FactorZv.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Pinion = isoContactCoefficients.FactorZv.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Pinion = IsoContactStressCalculation.CalculateFactorZv(gearData.PowerCharacteristics.Revolution, gearData.Diameters.PinionPitchDiameter,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion);
            }

            if (isoContactCoefficients.FactorZv.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Gear = isoContactCoefficients.FactorZv.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Gear = IsoContactStressCalculation.CalculateFactorZv(gearData.PowerCharacteristics.Revolution, gearData.Diameters.PinionPitchDiameter,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear);
            }

            // Both ZR calls pass both flank roughness values; again only SigmaHlim distinguishes
            // pinion from gear.
            if (isoContactCoefficients.FactorZR.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Pinion = isoContactCoefficients.FactorZR.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Pinion = IsoContactStressCalculation.CalculateFactorZR(isoDinSwitch, data.Type, gearData.Diameters, gearData.GearingBorders,
                    flankSurfaceRoughnessPinion, flankSurfaceRoughnessGear, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion);
            }

            if (isoContactCoefficients.FactorZR.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Gear = isoContactCoefficients.FactorZR.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Gear = IsoContactStressCalculation.CalculateFactorZR(isoDinSwitch, data.Type, gearData.Diameters, gearData.GearingBorders,
                    flankSurfaceRoughnessPinion, flankSurfaceRoughnessGear, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear);
            }

            // ZW is one value for the pair: the call receives both members' table rows, check
            // flags, units and hardness, plus lubricant, roughness, speed and diameter data.
            if (isoContactCoefficients.FactorZW.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW = isoContactCoefficients.FactorZW.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW = IsoContactStressCalculation.CalculateFactorZW(isoDinSwitch, isoSigmaLimTableParametersContactPinion, isoSigmaLimTableParametersContactGear,
                    IsoStrengthTypeLoad.Reference, isoLubricantViscosityClass, contactCheckHardnessPinion, typeHardnessUnitPinion, nominalHardnessContactPinion,
                    contactCheckHardnessGear, typeHardnessUnitGear, nominalHardnessContactGear, standardValuesLoader, data.Type, gearData.Diameters, gearData.GearingBorders, flankSurfaceRoughnessPinion, flankSurfaceRoughnessGear,
                    gearData.PowerCharacteristics.Revolution, gearData.Diameters.PinionPitchDiameter);
            }

            // The static ZW repeats the same call with the Static load type; it feeds only the
            // static limits.
            if (isoContactCoefficients.FactorZWStatic.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZWStatic = isoContactCoefficients.FactorZWStatic.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZWStatic = IsoContactStressCalculation.CalculateFactorZW(isoDinSwitch, isoSigmaLimTableParametersContactPinion, isoSigmaLimTableParametersContactGear,
                    IsoStrengthTypeLoad.Static, isoLubricantViscosityClass, contactCheckHardnessPinion, typeHardnessUnitPinion, nominalHardnessContactPinion,
                    contactCheckHardnessGear, typeHardnessUnitGear, nominalHardnessContactGear, standardValuesLoader, data.Type, gearData.Diameters, gearData.GearingBorders, flankSurfaceRoughnessPinion, flankSurfaceRoughnessGear,
                    gearData.PowerCharacteristics.Revolution, gearData.Diameters.PinionPitchDiameter);
            }

            // Reference ZX can be overridden per member, while the static ZX right after is always
            // calculated.
            if (isoContactCoefficients.FactorZX.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Pinion = isoContactCoefficients.FactorZX.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Pinion = IsoContactStressCalculation.CalculateFactorZX(isoDinSwitch, IsoStrengthTypeLoad.Reference,
                    pinionIsoMaterialsAbbreviation, gearData.EstimatedParameters);
            }

            if (isoContactCoefficients.FactorZX.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Gear = isoContactCoefficients.FactorZX.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Gear = IsoContactStressCalculation.CalculateFactorZX(isoDinSwitch, IsoStrengthTypeLoad.Reference,
                    gearIsoMaterialsAbbreviation, gearData.EstimatedParameters);
            }


            // Static ZX has no override and feeds only the static limit stresses.
            standardOperationalСharacteristicsIso.IsoContactStressData.FactorZXStatic.Pinion = IsoContactStressCalculation.CalculateFactorZX(isoDinSwitch, IsoStrengthTypeLoad.Static,
                pinionIsoMaterialsAbbreviation, gearData.EstimatedParameters);
            standardOperationalСharacteristicsIso.IsoContactStressData.FactorZXStatic.Gear = IsoContactStressCalculation.CalculateFactorZX(isoDinSwitch, IsoStrengthTypeLoad.Static,
                gearIsoMaterialsAbbreviation, gearData.EstimatedParameters);

            // Nominal contact stress uses Ft, the pinion's own working depth, pinion pitch
            // diameter, Ratio and the four factors ZH, ZE, ZEpsilon and ZBeta, which must all be
            // resolved first.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH0.Pinion = IsoContactStressCalculation.CalculateSigmaH0(standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt,
                gearData.TypeModelData.WorkPinionDepth, gearData.Diameters.PinionPitchDiameter, gearData.TypeModelData.Ratio,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZH, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZE,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZEpsilon, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBeta);

            // The gear call differs from the pinion call only in using WorkGearDepth; the pinion
            // pitch diameter and Ratio are the same.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH0.Gear = IsoContactStressCalculation.CalculateSigmaH0(standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt,
                gearData.TypeModelData.WorkGearDepth, gearData.Diameters.PinionPitchDiameter, gearData.TypeModelData.Ratio,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZH, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZE,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZEpsilon, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBeta);

            // Actual contact stress applies the member's ZB or ZD and the four contact load
            // factors KA, KV, KHBeta and KHAlfa to SigmaH0.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion = IsoContactStressCalculation.CalculateSigmaH(standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBPinion,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH0.Pinion, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH,
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.ContactH,
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.ContactH);

            // The gear uses ZD where the pinion uses ZB; all load factors are the same contact
            // values for both.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear = IsoContactStressCalculation.CalculateSigmaH(standardOperationalСharacteristicsIso.IsoContactStressData.FactorZDGear,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH0.Gear, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH,
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.ContactH,
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.ContactH);


            // A user SigmaHG replaces the computed limit outright, and the permissible stresses
            // and safety factors below are then based on it.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoContactStresses.SigmaHG.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Pinion = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoContactStresses.SigmaHG.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Pinion = IsoContactStressCalculation.CalculateSigmaHG(standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT.Pinion, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Pinion, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Pinion,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Pinion, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Pinion);
            }


            // The computed gear limit combines its SigmaHlim with its ZNT, ZL, Zv, ZR and ZX and
            // the pair-wide ZW.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoContactStresses.SigmaHG.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Gear = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoContactStresses.SigmaHG.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Gear = IsoContactStressCalculation.CalculateSigmaHG(standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT.Gear, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Gear, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Gear,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Gear, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Gear);
            }


            // The static limit passes 1 for ZL, Zv and ZR, so only ZNTStatic, ZWStatic and
            // ZXStatic modify SigmaHlim here; each member can still override the result.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoContactStresses.SigmaHGStatic.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Pinion = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoContactStresses.SigmaHGStatic.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Pinion = IsoContactStressCalculation.CalculateSigmaHG(standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNTStatic.Pinion, 1, 1, 1,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZWStatic, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZXStatic.Pinion);
            }

            // Gear static limit follows the same rule with its own flag.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoContactStresses.SigmaHGStatic.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Gear = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso.IsoContactStresses.SigmaHGStatic.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Gear = IsoContactStressCalculation.CalculateSigmaHG(standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNTStatic.Gear, 1, 1, 1,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZWStatic, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZXStatic.Gear);
            }

            // Permissible stresses come from each limit and the single contact safety factor, for
            // both the reference and static cases.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHP.Pinion = IsoContactStressCalculation.CalculateSigmaHP(contactStressSafetyFactor, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Pinion);
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHP.Gear = IsoContactStressCalculation.CalculateSigmaHP(contactStressSafetyFactor, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Gear);
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPStatic.Pinion = IsoContactStressCalculation.CalculateSigmaHP(contactStressSafetyFactor, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Pinion);
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPStatic.Gear = IsoContactStressCalculation.CalculateSigmaHP(contactStressSafetyFactor, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Gear);

            // The limited-life permissible stress combines SigmaHP and SigmaHPStatic with the
            // member's material, pitting flag and cycle count, so both must be computed before
            // this call.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPLimitedLife.Pinion = IsoContactStressCalculation.CalculateSigmaHPLonglife(isoDinSwitch, pinionIsoMaterialsAbbreviation, pinPitPermissible,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHP.Pinion, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPStatic.Pinion, netGear);
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPLimitedLife.Gear = IsoContactStressCalculation.CalculateSigmaHPLonglife(isoDinSwitch, gearIsoMaterialsAbbreviation, gearPitPermissible,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHP.Gear, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPStatic.Gear, netPinion);

            // SH compares the actual stress with the limit; SHStatic reuses the same SigmaH
            // against SigmaHGStatic, so only the limit side differs.
            standardOperationalСharacteristicsIso.IsoContactStressData.SH.Pinion = IsoContactStressCalculation.CalculateSH(standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Pinion);
            standardOperationalСharacteristicsIso.IsoContactStressData.SH.Gear = IsoContactStressCalculation.CalculateSH(standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Gear);
            standardOperationalСharacteristicsIso.IsoContactStressData.SHStatic.Pinion = IsoContactStressCalculation.CalculateSH(standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Pinion);
            standardOperationalСharacteristicsIso.IsoContactStressData.SHStatic.Gear = IsoContactStressCalculation.CalculateSH(standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Gear);

            // SHmin becomes the lower limit for SH and SHStatic in the result and is also an input
            // to ServiceLifeCycles below.
            standardOperationalСharacteristicsIso.IsoContactStressData.SHmin = contactStressSafetyFactor;

            // ServiceLifeCycles returns a cycle count, converted to time on the next assignment.
            // It receives the pair-wide ZW and the member's ZL, Zv, ZR and ZX but not ZNT.
            var serviceLifePinion = IsoContactStressCalculation.ServiceLifeCycles(isoDinSwitch, pinionIsoMaterialsAbbreviation, pinPitPermissible, standardOperationalСharacteristicsIso.IsoContactStressData.SHmin,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Pinion,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Pinion, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Pinion, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Pinion,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Pinion, netGear);
            // Pinion life = floor(cycles / (60 × Revolution)); for example 9e8 cycles at
            // Revolution 1500 gives 9e8 / 90000 = 10000. Math.Floor drops any fraction, so the
            // result never rounds up toward the required life.
            standardOperationalСharacteristicsIso.IsoContactStressData.ServiceLife.Pinion = Math.Floor(serviceLifePinion / (60 * gearData.PowerCharacteristics.Revolution));

            // The gear call uses netPinion and the gear's own stresses and factors with the shared
            // ZW.
            var serviceLifeGear = IsoContactStressCalculation.ServiceLifeCycles(isoDinSwitch, gearIsoMaterialsAbbreviation, gearPitPermissible, standardOperationalСharacteristicsIso.IsoContactStressData.SHmin,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear, standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Gear,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Gear, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Gear, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Gear,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW, standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Gear, netPinion);
            // The gear side first multiplies by Ratio, the inverse of netPinion = netGear / Ratio:
            // 3e8 cycles with Ratio 3 and Revolution 1500 give floor(9e8 / 90000) = 10000.
            standardOperationalСharacteristicsIso.IsoContactStressData.ServiceLife.Gear = Math.Floor(serviceLifeGear * gearData.TypeModelData.Ratio / (60 * gearData.PowerCharacteristics.Revolution));

            // The required life is stored unconverted and becomes the lower limit for
            // ContactServiceLife.
            standardOperationalСharacteristicsIso.IsoContactStressData.DefineServiceLife = lifeTimeYear;

            // The angle is computed per member from its offset and teeth number plus the cutter
            // teeth number and shift, and is then shared by that member's YF, YS and YDelta.
            var angleTetaPinion = IsoBendingStressCalculation.CalculateAngleTeta(isoDinSwitch, data.Type, gearData.EstimatedParameters, gearData.TypeModelData.OffsetFirstObj,
                gearData.TypeModelData.PinionTeethNumber, data.GearCutterInput.GearCutterTeethNumber, (double)data.GearCutterInput.GearCutterShift);
            var angleTetaGear = IsoBendingStressCalculation.CalculateAngleTeta(isoDinSwitch, data.Type, gearData.EstimatedParameters, gearData.TypeModelData.OffsetSecondObj,
                gearData.TypeModelData.GearTeethNumber, data.GearCutterInput.GearCutterTeethNumber, (double)data.GearCutterInput.GearCutterShift);

            // YF and YS use member-specific diameters: the pinion calls pass PinionPitchDiameter
            // and Da1, the gear calls GearPitchDiameter and Da2.
            if (isoBendingCoefficients.FactorYF.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF.Pinion = isoBendingCoefficients.FactorYF.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF.Pinion = IsoBendingStressCalculation.CalculateFactorYF(isoDinSwitch, data.Type, gearData.EstimatedParameters,
                    gearData.GearingBorders, gearData.Diameters.PinionPitchDiameter, gearData.ExternalInternalDiameters.Da1, gearData.TypeModelData.OffsetFirstObj, gearData.TypeModelData.PinionTeethNumber,
                    data.GearCutterInput.GearCutterTeethNumber, (double)data.GearCutterInput.GearCutterShift, angleTetaPinion);
            }

            // The gear YF call passes OffsetSecondObj and GearTeethNumber together with the gear's
            // own angle.
            if (isoBendingCoefficients.FactorYF.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF.Gear = isoBendingCoefficients.FactorYF.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF.Gear = IsoBendingStressCalculation.CalculateFactorYF(isoDinSwitch, data.Type, gearData.EstimatedParameters,
                    gearData.GearingBorders, gearData.Diameters.GearPitchDiameter, gearData.ExternalInternalDiameters.Da2, gearData.TypeModelData.OffsetSecondObj, gearData.TypeModelData.GearTeethNumber,
                    data.GearCutterInput.GearCutterTeethNumber, (double)data.GearCutterInput.GearCutterShift, angleTetaGear);
            }

            // YS takes the same arguments as YF; a computed YS is also needed later by YDeltaRelT
            // and the nominal bending stress.
            if (isoBendingCoefficients.FactorYS.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Pinion = isoBendingCoefficients.FactorYS.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Pinion = IsoBendingStressCalculation.CalculateFactorYS(isoDinSwitch, data.Type, gearData.EstimatedParameters,
                    gearData.GearingBorders, gearData.Diameters.PinionPitchDiameter, gearData.ExternalInternalDiameters.Da1, gearData.TypeModelData.OffsetFirstObj, gearData.TypeModelData.PinionTeethNumber,
                    data.GearCutterInput.GearCutterTeethNumber, (double)data.GearCutterInput.GearCutterShift, angleTetaPinion);
            }

            if (isoBendingCoefficients.FactorYS.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Gear = isoBendingCoefficients.FactorYS.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Gear = IsoBendingStressCalculation.CalculateFactorYS(isoDinSwitch, data.Type, gearData.EstimatedParameters,
                    gearData.GearingBorders, gearData.Diameters.GearPitchDiameter, gearData.ExternalInternalDiameters.Da2, gearData.TypeModelData.OffsetSecondObj, gearData.TypeModelData.GearTeethNumber,
                    data.GearCutterInput.GearCutterTeethNumber, (double)data.GearCutterInput.GearCutterShift, angleTetaGear);
            }


            // CalculateFactorYST takes no arguments, so a computed YST is the same for both
            // members unless one is overridden.
            if (isoBendingCoefficients.FactorYST.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Pinion = isoBendingCoefficients.FactorYST.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Pinion = IsoBendingStressCalculation.CalculateFactorYST();
            }

            if (isoBendingCoefficients.FactorYST.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Gear = isoBendingCoefficients.FactorYST.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Gear = IsoBendingStressCalculation.CalculateFactorYST();
            }


            // YBeta is shared by both members and enters both nominal bending stresses.
            if (isoBendingCoefficients.FactorYBeta.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYBeta = isoBendingCoefficients.FactorYBeta.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYBeta = IsoBendingStressCalculation.CalculateFactorYBeta(gearData.EstimatedParameters, gearData.TypeModelData);
            }


            // YB reads the tooth thickness stored on the instance earlier, which may itself be a
            // user value, along with Da1 and Df1.
            if (isoBendingCoefficients.FactorYB.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB.Pinion = isoBendingCoefficients.FactorYB.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB.Pinion = IsoBendingStressCalculation.CalculateFactorYB(data.Type, gearData.EstimatedParameters, gearData.ExternalInternalDiameters.Da1,
                    gearData.ExternalInternalDiameters.Df1, standardOperationalСharacteristicsIso.ThicknessSRPinion);
            }

            // Gear YB uses Da2, Df2 and ThicknessSRGear.
            if (isoBendingCoefficients.FactorYB.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB.Gear = isoBendingCoefficients.FactorYB.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB.Gear = IsoBendingStressCalculation.CalculateFactorYB(data.Type, gearData.EstimatedParameters, gearData.ExternalInternalDiameters.Da2,
                    gearData.ExternalInternalDiameters.Df2, standardOperationalСharacteristicsIso.ThicknessSRGear);
            }


            // YDT is shared by both members and, like KV, uses the accuracy grade.
            if (isoBendingCoefficients.FactorYDT.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDT = isoBendingCoefficients.FactorYDT.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDT = IsoBendingStressCalculation.CalculateFactorYDT(gearData.EstimatedParameters,
                    gearData.GearingBorders, isoAccuracyGrade);
            }

            // Bending YNT takes the same cycle counts as contact ZNT: netGear for the pinion and
            // netPinion for the gear.
            if (isoBendingCoefficients.FactorYNT.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT.Pinion = isoBendingCoefficients.FactorYNT.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT.Pinion = IsoBendingStressCalculation.CalculateFactorYNT(isoDinSwitch, pinionIsoMaterialsAbbreviation, IsoStrengthTypeLoad.Reference, netGear);
            }

            if (isoBendingCoefficients.FactorYNT.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT.Gear = isoBendingCoefficients.FactorYNT.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT.Gear = IsoBendingStressCalculation.CalculateFactorYNT(isoDinSwitch, gearIsoMaterialsAbbreviation, IsoStrengthTypeLoad.Reference, netPinion);
            }


            // Static YNT feeds only the static bending limits.
            if (isoBendingCoefficients.FactorYNTStatic.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic.Pinion = isoBendingCoefficients.FactorYNTStatic.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic.Pinion = IsoBendingStressCalculation.CalculateFactorYNT(isoDinSwitch, pinionIsoMaterialsAbbreviation, IsoStrengthTypeLoad.Static, netGear);
            }

            if (isoBendingCoefficients.FactorYNTStatic.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic.Gear = isoBendingCoefficients.FactorYNTStatic.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic.Gear = IsoBendingStressCalculation.CalculateFactorYNT(isoDinSwitch, gearIsoMaterialsAbbreviation, IsoStrengthTypeLoad.Static, netPinion);
            }


            // YDelta and YDeltaT have no override and are always computed; they feed YDeltaRelT
            // when that factor is calculated.
            standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDelta.Pinion = IsoBendingStressCalculation.CalculateFactorYDelta(isoDinSwitch, pinionIsoMaterialsAbbreviation,
                yieldStrengthPinion, data.Type, gearData.EstimatedParameters, gearData.TypeModelData.OffsetFirstObj, gearData.TypeModelData.PinionTeethNumber,
                data.GearCutterInput.GearCutterTeethNumber, (double)data.GearCutterInput.GearCutterShift, angleTetaPinion);
            standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDelta.Gear = IsoBendingStressCalculation.CalculateFactorYDelta(isoDinSwitch, gearIsoMaterialsAbbreviation,
                yieldStrengthGear, data.Type, gearData.EstimatedParameters, gearData.TypeModelData.OffsetSecondObj, gearData.TypeModelData.GearTeethNumber,
                data.GearCutterInput.GearCutterTeethNumber, (double)data.GearCutterInput.GearCutterShift, angleTetaGear);

            // YDeltaT depends only on the mode, material and yield strength.
            standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaT.Pinion = IsoBendingStressCalculation.CalculateFactorYDeltaT(isoDinSwitch, pinionIsoMaterialsAbbreviation, yieldStrengthPinion);
            standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaT.Gear = IsoBendingStressCalculation.CalculateFactorYDeltaT(isoDinSwitch, gearIsoMaterialsAbbreviation, yieldStrengthGear);

            // Reference YDeltaRelT takes the member's resolved YS, so YS must be assigned before
            // this step.
            if (isoBendingCoefficients.FactorYDeltaRelT.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Pinion = isoBendingCoefficients.FactorYDeltaRelT.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Pinion = IsoBendingStressCalculation.CalculateFactorYDeltaRelT(isoDinSwitch, IsoStrengthTypeLoad.Reference, pinionIsoMaterialsAbbreviation,
                    yieldStrengthPinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDelta.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaT.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Pinion);
            }

            if (isoBendingCoefficients.FactorYDeltaRelT.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Gear = isoBendingCoefficients.FactorYDeltaRelT.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Gear = IsoBendingStressCalculation.CalculateFactorYDeltaRelT(isoDinSwitch, IsoStrengthTypeLoad.Reference, gearIsoMaterialsAbbreviation,
                    yieldStrengthGear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDelta.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaT.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Gear);
            }


            // The static YDeltaRelT repeats the call with the Static load type and has its own
            // override flags.
            if (isoBendingCoefficients.FactorYDeltaRelTStatic.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic.Pinion = isoBendingCoefficients.FactorYDeltaRelTStatic.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic.Pinion = IsoBendingStressCalculation.CalculateFactorYDeltaRelT(isoDinSwitch, IsoStrengthTypeLoad.Static, pinionIsoMaterialsAbbreviation,
                    yieldStrengthPinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDelta.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaT.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Pinion);
            }

            if (isoBendingCoefficients.FactorYDeltaRelTStatic.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic.Gear = isoBendingCoefficients.FactorYDeltaRelTStatic.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic.Gear = IsoBendingStressCalculation.CalculateFactorYDeltaRelT(isoDinSwitch, IsoStrengthTypeLoad.Static, gearIsoMaterialsAbbreviation,
                    yieldStrengthGear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDelta.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaT.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Gear);
            }


            // Reference YRRelT can be overridden per member; the static values after it are always
            // computed, kept in locals and used only in SigmaFGStatic.
            if (isoBendingCoefficients.FactorYRRelT.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Pinion = isoBendingCoefficients.FactorYRRelT.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Pinion = IsoBendingStressCalculation.CalculateFactorYRRelT(isoDinSwitch, IsoStrengthTypeLoad.Reference, pinionIsoMaterialsAbbreviation,
                    filletSurfaceRoughnessPinion);
            }

            if (isoBendingCoefficients.FactorYRRelT.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Gear = isoBendingCoefficients.FactorYRRelT.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Gear = IsoBendingStressCalculation.CalculateFactorYRRelT(isoDinSwitch, IsoStrengthTypeLoad.Reference, gearIsoMaterialsAbbreviation,
                    filletSurfaceRoughnessGear);
            }

            // These static values are not stored on the holder and so do not appear in the mapped
            // result.
            var factorYRRelTStaticPinion = IsoBendingStressCalculation.CalculateFactorYRRelT(isoDinSwitch, IsoStrengthTypeLoad.Static, pinionIsoMaterialsAbbreviation, filletSurfaceRoughnessPinion);
            var factorYRRelTStaticGear = IsoBendingStressCalculation.CalculateFactorYRRelT(isoDinSwitch, IsoStrengthTypeLoad.Static, gearIsoMaterialsAbbreviation, filletSurfaceRoughnessGear);

            // Reference YX can be overridden per member; CalculateFactorYX takes no mode switch.
            if (isoBendingCoefficients.FactorYX.Pinion.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Pinion = isoBendingCoefficients.FactorYX.Pinion.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Pinion = IsoBendingStressCalculation.CalculateFactorYX(IsoStrengthTypeLoad.Reference, pinionIsoMaterialsAbbreviation, gearData.EstimatedParameters);
            }

            if (isoBendingCoefficients.FactorYX.Gear.UseValue)
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Gear = isoBendingCoefficients.FactorYX.Gear.Value;
            }
            else
            {
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Gear = IsoBendingStressCalculation.CalculateFactorYX(IsoStrengthTypeLoad.Reference, gearIsoMaterialsAbbreviation, gearData.EstimatedParameters);
            }

            // Static YX, like static YRRelT, lives only in locals and feeds only SigmaFGStatic.
            var factorYxStaticPinion = IsoBendingStressCalculation.CalculateFactorYX(IsoStrengthTypeLoad.Static, pinionIsoMaterialsAbbreviation, gearData.EstimatedParameters);
            var factorYxStaticGear = IsoBendingStressCalculation.CalculateFactorYX(IsoStrengthTypeLoad.Static, gearIsoMaterialsAbbreviation, gearData.EstimatedParameters);

            // Nominal bending stress uses Module, Ft, the member's own working depth and its YF,
            // YS and YB, plus the shared YBeta and YDT.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF0.Pinion = IsoBendingStressCalculation.CalculateSigmaF0(isoDinSwitch,
                gearData.EstimatedParameters.Module, standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt, gearData.TypeModelData.WorkPinionDepth,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYBeta,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDT);

            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF0.Gear = IsoBendingStressCalculation.CalculateSigmaF0(isoDinSwitch,
                gearData.EstimatedParameters.Module, standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt, gearData.TypeModelData.WorkGearDepth,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYBeta,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDT);


            // The bending limit comes from the bending table row and bending hardness through the
            // same CalculateSigmaHFlim used for contact; unlike SigmaHlim there is no user
            // override for SigmaFlim.
            var isoStressLimCalculationBendingPinion = new IsoStressLimCalculation().CalculateSigmaHFlim(isoSigmaLimTableParametersBendingPinion, standardValuesLoader,
                bendingCheckHardnessPinion, typeHardnessUnitBendingPinion, nominalHardnessBendingPinion);
            var isoStressLimCalculationBendingGear = new IsoStressLimCalculation().CalculateSigmaHFlim(isoSigmaLimTableParametersBendingGear, standardValuesLoader,
                bendingCheckHardnessGear, typeHardnessUnitBendingGear, nominalHardnessBendingGear);

            // SigmaFlim feeds both bending limits and the bending service-life calls.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Pinion = isoStressLimCalculationBendingPinion.SigmaHFlim;
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Gear = isoStressLimCalculationBendingGear.SigmaHFlim;
            // Actual bending stress applies the bending-side KA, KV, KFBeta and KFAlfa resolved
            // earlier.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Pinion = IsoBendingStressCalculation.CalculateSigmaF(standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF0.Pinion,
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.BendingF, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.BendingF,
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.BendingF, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.BendingF);

            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Gear = IsoBendingStressCalculation.CalculateSigmaF(standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF0.Gear,
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.BendingF, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.BendingF,
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.BendingF, standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.BendingF);


            // SigmaFG combines SigmaFlim with YST, YNT, YDeltaRelT, YRRelT and YX of the member.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG.Pinion = IsoBendingStressCalculation.CalculateSigmaFG(standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Pinion);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG.Gear = IsoBendingStressCalculation.CalculateSigmaFG(standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Gear);

            // The static version swaps in static YNT, YDeltaRelT, YRRelT and YX but keeps the same
            // YST.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Pinion = IsoBendingStressCalculation.CalculateSigmaFG(standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic.Pinion,
                factorYRRelTStaticPinion, factorYxStaticPinion);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Gear = IsoBendingStressCalculation.CalculateSigmaFG(standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic.Gear,
                factorYRRelTStaticGear, factorYxStaticGear);

            // Permissible bending stresses use the single bending safety factor for both the
            // reference and static limits.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFP.Pinion = IsoBendingStressCalculation.CalculateSigmaFP(bendingStressSafetyFactor, standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG.Pinion);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFP.Gear = IsoBendingStressCalculation.CalculateSigmaFP(bendingStressSafetyFactor, standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG.Gear);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPStatic.Pinion = IsoBendingStressCalculation.CalculateSigmaFP(bendingStressSafetyFactor, standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Pinion);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPStatic.Gear = IsoBendingStressCalculation.CalculateSigmaFP(bendingStressSafetyFactor, standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Gear);

            // The limited-life bending permissible stress needs both SigmaFP and SigmaFPStatic;
            // unlike the contact counterpart it takes no mode switch.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPLimitedLife.Pinion = IsoBendingStressCalculation.CalculateSigmaFPLongLife(pinionIsoMaterialsAbbreviation,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFP.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPStatic.Pinion, netGear);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPLimitedLife.Gear = IsoBendingStressCalculation.CalculateSigmaFPLongLife(gearIsoMaterialsAbbreviation,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFP.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPStatic.Gear, netPinion);

            // SFStatic reuses the same SigmaF against the static limit, mirroring SH and SHStatic.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SF.Pinion = IsoBendingStressCalculation.CalculateSF(standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG.Pinion);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SF.Gear = IsoBendingStressCalculation.CalculateSF(standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG.Gear);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SFStatic.Pinion = IsoBendingStressCalculation.CalculateSF(standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Pinion);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SFStatic.Gear = IsoBendingStressCalculation.CalculateSF(standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Gear);
            // SFmin becomes the lower limit for SF and SFStatic and is passed to the bending
            // service-life calls.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin = bendingStressSafetyFactor;

            // Bending service-life cycles use SigmaF, SigmaFlim and SigmaFGStatic with YST,
            // YDeltaRelT, YRRelT and YX, but not YNT.
            var serviceLifePinionBending = IsoBendingStressCalculation.ServiceLifeCycles(isoDinSwitch, pinionIsoMaterialsAbbreviation, standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Pinion, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Pinion, netGear);

            // Converted to time as for contact: cycles / (60 × Revolution), rounded down.
            standardOperationalСharacteristicsIso.IsoBendingStressData.ServiceLife.Pinion = Math.Floor(serviceLifePinionBending / (60 * gearData.PowerCharacteristics.Revolution));

            // The gear call uses netPinion and the gear's own stresses and factors.
            var serviceLifeGearBending = IsoBendingStressCalculation.ServiceLifeCycles(isoDinSwitch, gearIsoMaterialsAbbreviation, standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Gear, standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Gear, netPinion);

            // The gear side multiplies by Ratio before dividing, matching the contact gear life
            // conversion.
            standardOperationalСharacteristicsIso.IsoBendingStressData.ServiceLife.Gear = Math.Floor(serviceLifeGearBending * gearData.TypeModelData.Ratio / (60 * gearData.PowerCharacteristics.Revolution));

            // The required life becomes the lower limit for BendingServiceLife.
            standardOperationalСharacteristicsIso.IsoBendingStressData.DefineServiceLife = lifeTimeYear;

            // Mapping is the final step; intermediate values such as SigmaH0, SigmaF0 and
            // TangentialLoadFt stay on the scratch instance and are not part of the result.
            var isoAllParam = MapToIsoOperationalAnalysisData(standardOperationalСharacteristicsIso);

            return isoAllParam;
        }

        /// <summary>
        /// Copies factor values into flat properties and wraps each checked quantity as a
        /// StandardizedParameter with a value, a limit and a LimitCondition. Stresses get an
        /// UpperLimit with LessOrEqual; safety factors and service lives get a LowerLimit with
        /// GreaterOrEqual. ContactStressParameter and BendingStressParameter use nested
        /// initializers without new, so they assign into objects the new IsoOperationalAnalysisData
        /// must already hold; a null member there throws NullReferenceException.
        /// </summary>
        public static IsoOperationalAnalysisData MapToIsoOperationalAnalysisData(StandardOperationalСharacteristicsIso standardOperationalСharacteristicsIso)
        {
            // Each stress is checked three times against different upper limits: SigmaH against
            // SigmaHP, SigmaHPStatic and SigmaHPLimitedLife, and SigmaF against the matching
            // SigmaFP values. For example SigmaH 1100 with SigmaHP 1200 meets LessOrEqual, and SH
            // 1.1 against SHmin 1.0 meets GreaterOrEqual.
            return new IsoOperationalAnalysisData()
            {
                FactorKAContact = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH,
                FactorKAlfaContact = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.ContactH,
                FactorKBetaContact = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.ContactH,
                FactorKVContact = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH,

                FactorZBeta = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBeta,
                FactorZBPinion = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBPinion,
                FactorZDGear = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZDGear,
                FactorZE = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZE,
                FactorZEpsilon = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZEpsilon,
                FactorZH = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZH,
                FactorZL = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL,
                FactorZNT = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT,
                FactorZNTStatic = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNTStatic,
                FactorZR = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR,
                FactorZv = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv,
                FactorZW = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW,
                FactorZWStatic = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZWStatic,
                FactorZX = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX,
                SigmaHlim = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim,
                SigmaHG = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG,
                SigmaHGStatic = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic,
                ToothFlanksContactHardness = standardOperationalСharacteristicsIso.IsoContactStressData.ToothFlanksContactHardness,
                ToothFlanksContactHardnessUnitPinion = standardOperationalСharacteristicsIso.IsoContactStressData.ToothFlanksContactHardnessUnitPinion,
                ToothFlanksContactHardnessUnitGear = standardOperationalСharacteristicsIso.IsoContactStressData.ToothFlanksContactHardnessUnitGear,

                ContactStressParameter =
                {
                    SigmaH = { Pinion = new StandardizedParameter{  Value = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion, UpperLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHP.Pinion, LimitCondition = LimitCondition.LessOrEqual},
                            Gear = new StandardizedParameter{   Value = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear, UpperLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHP.Gear, LimitCondition = LimitCondition.LessOrEqual} },

                    SigmaHforSt = { Pinion = new StandardizedParameter{  Value = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion, UpperLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPStatic.Pinion, LimitCondition = LimitCondition.LessOrEqual },
                              Gear = new StandardizedParameter{  Value = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear, UpperLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPStatic.Gear, LimitCondition = LimitCondition.LessOrEqual} },

                    SigmaHforLimitedLife = { Pinion = new StandardizedParameter{  Value = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion, UpperLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPLimitedLife.Pinion, LimitCondition = LimitCondition.LessOrEqual },
                                             Gear = new StandardizedParameter{   Value = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear, UpperLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPLimitedLife.Gear, LimitCondition = LimitCondition.LessOrEqual} },

                    SH = { Pinion = new StandardizedParameter{  Value = standardOperationalСharacteristicsIso.IsoContactStressData.SH.Pinion, LowerLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SHmin, LimitCondition = LimitCondition.GreaterOrEqual},
                        Gear =  new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoContactStressData.SH.Gear, LowerLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SHmin, LimitCondition = LimitCondition.GreaterOrEqual} },

                    SHStatic = { Pinion = new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoContactStressData.SHStatic.Pinion, LowerLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SHmin, LimitCondition = LimitCondition.GreaterOrEqual},
                        Gear = new StandardizedParameter{ Value = standardOperationalСharacteristicsIso.IsoContactStressData.SHStatic.Gear, LowerLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SHmin, LimitCondition = LimitCondition.GreaterOrEqual} },

                    ContactServiceLife =
                    {
                        Pinion = new StandardizedParameter {Value = standardOperationalСharacteristicsIso.IsoContactStressData.ServiceLife.Pinion , LowerLimit = standardOperationalСharacteristicsIso.IsoContactStressData.DefineServiceLife, LimitCondition = LimitCondition.GreaterOrEqual},
                        Gear = new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoContactStressData.ServiceLife.Gear , LowerLimit = standardOperationalСharacteristicsIso.IsoContactStressData.DefineServiceLife, LimitCondition = LimitCondition.GreaterOrEqual}
                    }

                },

                FactorKABending = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.BendingF,
                FactorKAlfaBending = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.BendingF,
                FactorKBetaBending = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.BendingF,
                FactorKVBending = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.BendingF,

                FactorYB = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB,
                FactorYBeta = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYBeta,
                FactorYDeltaRelT = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT,
                FactorYDeltaRelTStatic = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic,
                FactorYDT = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDT,
                FactorYEpsilon = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYEpsilon,
                FactorYF = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF,
                FactorYNT = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT,
                FactorYNTStatic = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic,
                FactorYRRelT = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT,
                FactorYS = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS,
                FactorYST = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST,
                FactorYX = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX,
                SigmaFlim = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim,
                SigmaFG = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG,
                SigmaFGStatic = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic,
                ToothFlanksBendingHardness = standardOperationalСharacteristicsIso.IsoBendingStressData.ToothFlanksBendingHardness,
                ToothFlanksBendingHardnessUnitPinion = standardOperationalСharacteristicsIso.IsoBendingStressData.ToothFlanksBendingHardnessUnitPinion,
                ToothFlanksBendingHardnessUnitGear = standardOperationalСharacteristicsIso.IsoBendingStressData.ToothFlanksBendingHardnessUnitGear,
                BendingStressParameter =
                {
                    SigmaF = { Pinion = new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Pinion, UpperLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFP.Pinion, LimitCondition = LimitCondition.LessOrEqual},
                        Gear = new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Gear, UpperLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFP.Gear, LimitCondition = LimitCondition.LessOrEqual} },

                    SigmaFforSt = { Pinion = new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Pinion, UpperLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPStatic.Pinion, LimitCondition = LimitCondition.LessOrEqual},
                        Gear = new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Gear, UpperLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPStatic.Gear, LimitCondition = LimitCondition.LessOrEqual} },

                    SigmaFforLimitedLife = { Pinion = new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Pinion, UpperLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPLimitedLife.Pinion, LimitCondition = LimitCondition.LessOrEqual},
                        Gear = new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Gear, UpperLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPLimitedLife.Gear, LimitCondition = LimitCondition.LessOrEqual} },

                    SF = { Pinion = new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SF.Pinion, LowerLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin, LimitCondition = LimitCondition.GreaterOrEqual},
                        Gear =  new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SF.Gear, LowerLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin, LimitCondition = LimitCondition.GreaterOrEqual} },

                    SFStatic = { Pinion = new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SFStatic.Pinion, LowerLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin, LimitCondition = LimitCondition.GreaterOrEqual},
                        Gear = new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SFStatic.Gear, LowerLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin, LimitCondition = LimitCondition.GreaterOrEqual} },

                    BendingServiceLife =
                    {
                        Pinion =  new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoBendingStressData.ServiceLife.Pinion , LowerLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.DefineServiceLife, LimitCondition = LimitCondition.GreaterOrEqual},
                            Gear = new StandardizedParameter{Value = standardOperationalСharacteristicsIso.IsoBendingStressData.ServiceLife.Gear , LowerLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.DefineServiceLife, LimitCondition = LimitCondition.GreaterOrEqual}
                    }

                }
            };
        }

        /// <summary>
        /// Pinion tooth thickness, filled from user or geometric data during the calculation and
        /// read back by the YB calculation; it is not part of the mapped result.
        /// </summary>
        public double ThicknessSRPinion { get; set; }

        /// <summary>
        /// Gear counterpart of ThicknessSRPinion, read by the gear YB calculation.
        /// </summary>
        public double ThicknessSRGear { get; set; }

        /// <summary>
        /// The holder properties are created by their initializers so a fresh instance can take
        /// nested writes at once; replacing one with null before the calculation would make those
        /// writes throw.
        /// </summary>
        public IsoDynamicParametersData IsoDynamicParametersData { get; set; } = new IsoDynamicParametersData();

        /// <summary>
        /// Collects every contact factor, limit, stress, safety factor and service life written
        /// during the calculation; the mapper reads most of it.
        /// </summary>
        public IsoContactStressData IsoContactStressData { get; set; } = new IsoContactStressData();

        /// <summary>
        /// Bending counterpart of IsoContactStressData, filled in the second half of the
        /// calculation.
        /// </summary>
        public IsoBendingStressData IsoBendingStressData { get; set; } = new IsoBendingStressData();

        /// <summary>
        /// Shaft diameter, length and offset resolved from user or geometric data and passed whole
        /// to CalculateLoadFBetaKsi.
        /// </summary>
        public IsoShaftParameters IsoShaftParameters { get; set; } = new IsoShaftParameters();
    }
}
