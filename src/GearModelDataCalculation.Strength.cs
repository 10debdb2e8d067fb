/*
 * Computes, inside GearModelDataCalculation, the sampled strength curves of a gear pair along the
 * line of action and across the tooth width, and returns them in a Strength object. The single
 * method places kk+1 points on the segment between gearingBorders.FirstPoint and SecondPoint for
 * each of ll+1 end sections. At each point it finds where the pinion involute crosses the line
 * through IntersectionEvolGLine.CalcInt and records pinion and gear radii for the main tooth pair
 * and for neighbouring pairs, with a zero radius meaning no contact. Those radii then feed, in
 * order, the contact line length, the load share per width slice, the normal force, contact and
 * bending stress, sliding velocity and slipping coefficients. Slot 1 of ХDataArray (time) is the
 * shared abscissa that every curve and extremum copies.
 */
using System;
using SelroLia.Geometry;
using SelroLia.Geometry.Evolvents;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс для проведения расчётов геометрических параметров зуба.
    /// </summary>
    internal partial class GearModelDataCalculation
    {
        /// <summary>
        /// Builds the Strength result from geometry already computed by the caller. The arrays are
        /// sized from GearingPositionCount, EndSectionsCount and the overlap, so all of them share
        /// the same position and section indexing. Each later block reads arrays filled by the
        /// blocks before it: radii, then contact line lengths, then load shares, forces, stresses
        /// and velocities. The order of the blocks therefore cannot be changed without breaking
        /// those reads.
        /// </summary>
        private Strength CalculateStrength(GearingBorders gearingBorders, InputParameresStrength inpParam,
           ProfileRotationAngle profileRotationAngle, Diameters diameters, TypeModelData typeModelData,
           EstimatedParameters estimatedParameters, EvolInputData ped, Type gearingType,
           ExternalInternalDiameters externalInternalDiameters,
             OutParameters outParameters, GearingParameters gearingParameter, DomainDefinition domainDefinition,
            PowerCharacteristics powerCharacteristics, MinimumThrohoid minimumThrohoid)
        {
            // When neither flag below is set, this object is returned without any of the arrays
            // assigned in this method.
            var CalcStrength = new Strength();
            // The whole sampling and stress computation runs only when plots are requested or
            // offset optimisation needs the values.
            if (CalcOptions.ComputePlots || OffsetOptimisation.ComputeOffset)
            {
                // Number of tooth pairs taken into account at the same time, including the main
                // pair.
                double rounded;
                if (Data.TypeCalculationSpurGearContact == TypeCalculationSpurGearContact.OnlyOneTooth)
                {
                    rounded = 1;
                }
                else
                {
                    // Overlap is rounded up, so a GeneralOverlap of 1.6 gives 2 pairs and exactly
                    // 2.0 gives 2. Abs keeps the count positive if the overlap comes out negative.
                    rounded = Math.Ceiling(Math.Abs(outParameters.GeneralOverlap));
                }
                // kk is the index of the last point, so GearingPositionCount points are sampled,
                // numbered 0..kk.
                int kk = Data.OperatingCharacteristics.GearingPositionCount - 1; //Кол-во точек вдоль линии зацепления
                int ll = Data.OperatingCharacteristics.EndSectionsCount; //Кол-во торцевых сечений
                // Stress arrays are [position, 2, slice]: index 0 holds the time abscissa and
                // index 1 the value. The last dimension has ll slices, one between each pair of
                // neighbouring end sections.
                CalcStrength.ConactStressPinion = new double[kk + 1, 2, ll];
                CalcStrength.ConactStressGear = new double[kk + 1, 2, ll];
                // ХDataArray is [position, 4, section] over ll+1 section boundaries. Slot 0 holds
                // the rotation angle, slot 1 the time, slot 2 the x coordinate of the intersection
                // and slot 3 the distance from the first point.
                CalcStrength.ХDataArray = new double[kk + 1, 4, ll + 1];
                // Extremum arrays hold, per slice, the time in slot 0, the largest value in slot
                // 1, the position index in slot 2 and the slice index in slot 3. They start at
                // zero, so only positive values are ever recorded.
                CalcStrength.ExtremumConactStressPinion = new double[1, 4, ll];
                CalcStrength.ExtremumConactStressGear = new double[1, 4, ll];
                // MaxExtremum arrays use the same four slots, taken over all slices.
                CalcStrength.MaxExtremumConactStressPinion = new double[4];
                CalcStrength.MaxExtremumConactStressGear = new double[4];
                // Pair slots: slot 0 is the main pair, slots 1..rounded-1 are pairs one or more
                // steps ahead and slots rounded..2*rounded-2 are pairs behind. For rounded = 3, JJ
                // = 5, with slots 1 and 2 ahead and slots 3 and 4 behind; for rounded = 1, only
                // slot 0 exists.
                int JJ = 1 + 2 * (int)(rounded - 1);
                CalcStrength.PinionGeringRadius = new double[kk + 1, JJ, ll + 1];
                CalcStrength.GearGeringRadius = new double[kk + 1, JJ, ll + 1];
                CalcStrength.LengthContactLine = new double[kk + 1, 2];
                CalcStrength.XCoordinateGearingPoint = new double[kk + 1, JJ, ll + 1];
                CalcStrength.YCoordinateGearingPoint = new double[kk + 1, JJ, ll + 1];
                double x, y, PC, P, P1, P2, TT;
                double[] theta = new double[kk + 1];
                double[,] HP;
                double[,] HP1;
                double[,] HP2;
                // Per-slice working arrays for positions, pair slots and slices. DD holds contact
                // line length pieces, ZZ and PP the mean pinion and gear radii, EE the force, PD
                // the load share and alpha_x the mean x. X1 and Y1 hold coordinates at the ll+1
                // section boundaries.
                double[,,] DD = new double[kk + 1, JJ, ll];
                double[,,] ZZ = new double[kk + 1, JJ, ll];
                double[,,] PP = new double[kk + 1, JJ, ll];
                double[,,] EE = new double[kk + 1, JJ, ll];
                double[,,] PD = new double[kk + 1, JJ, ll];
                double[,,] X1 = new double[kk + 1, JJ, ll + 1];
                double[,,] Y1 = new double[kk + 1, JJ, ll + 1];
                double[,,] alpha_x = new double[kk + 1, JJ, ll];
                // Each end section iii is rotated by Tr*iii, spreading PinionAngle evenly over the
                // ll slices.
                double Tr = profileRotationAngle.PinionAngle / ll;//кусочек угла одного зуба
                double dCI = typeModelData.WorkPinionDepth / ll;// кусочек ширины зуба
                // With a chevron, only half of the width left after the groove is split into ll
                // slices. CoeffU and CoeffUP below then double each slice for the two halves. For
                // example, depth 100, groove 20 and ll 10 give dCI = 4, which is used as 8.
                if (Data.ChevronInput.HasChevron)
                {
                    dCI = 0.5 * (typeModelData.WorkPinionDepth - (double)Data.ChevronInput.Pinion.GrooveDepth) / ll;
                }

                double dCII = typeModelData.WorkGearDepth / ll;// кусочек ширины зуба
                if (Data.ChevronInput.HasChevron)
                {
                    dCII = 0.5 * (typeModelData.WorkGearDepth - (double)Data.ChevronInput.Gear.GrooveDepth) / ll;
                }

                // dx is the x step between sampled points. Delta is a tolerance of one millionth
                // of the x span, used when deciding whether an intersection lies on the segment.
                double dx = (gearingBorders.SecondPoint[0, 0] - gearingBorders.FirstPoint[0, 0]) / kk;
                double Delta = (gearingBorders.SecondPoint[0, 0] - gearingBorders.FirstPoint[0, 0]) / 1000000;
                CalcStrength.ExtremumContactLine = new double[1, 2];
                // Started very large so the first contact line length found replaces it, as the
                // search below keeps the minimum.
                CalcStrength.ExtremumContactLine[0, 1] = 10000000000;
                double DP = 0;
                CalcStrength.BendingStressPinion = new double[kk + 1, 2, ll];
                CalcStrength.BendingStressGear = new double[kk + 1, 2, ll];
                CalcStrength.ExtremumBendingStressPinion = new double[1, 4, ll];
                CalcStrength.ExtremumBendingStressGear = new double[1, 4, ll];
                CalcStrength.MaxExtremumBendingStressPinion = new double[4];
                CalcStrength.MaxExtremumBendingStressGear = new double[4];
                CalcStrength.SlippingVelocity = new double[kk + 1, 2, ll];
                CalcStrength.ExtremumSlippingVelocity = new double[1, 4, ll];
                CalcStrength.SlippingCoefficientPinion = new double[kk + 1, 2, ll];
                CalcStrength.SlippingCoefficientGear = new double[kk + 1, 2, ll];
                // Tracks the minimum sliding velocity (slot 0) and its position index (slot 1).
                // The large start value makes the first comparison succeed.
                double[,] MinPosition = new double[1, 2];
                MinPosition[0, 0] = 10000000000;
                CalcStrength.ExtremumSlippingCoefficientPinion = new double[1, 4, ll];
                CalcStrength.ExtremumSlippingCoefficientGear = new double[1, 4, ll];
                // d scales radii and widths before the force and bending calls; bending results
                // are divided by VZ.
                double d = 0.001;
                double VZ = 1000000;
                // Slope of the ray from the origin to the first point, which serves as the
                // reference direction for alphatau.
                double TGAlphaWStart = (gearingBorders.FirstPoint[0, 1]) / (gearingBorders.FirstPoint[0, 0]);
                int jjjj;

                double CoeffU;
                double CoeffUP;
                double alphatau;
                double[,,] DV, S;
                // Outer loop runs over all ll+1 section boundaries (0..ll inclusive); inner loop
                // runs over all kk+1 points on the line.
                for (int iii = 0; iii <= ll; iii++)
                {
                    for (int i = 0; i <= kk; i++)
                    {
                        // Interior points lie on the line y = tan(GearingAngle)*x +
                        // PinionWorkingDiameter/2. The last point is taken exactly at SecondPoint
                        // so accumulated rounding in dx*i cannot move it off the end.
                        if (i != kk)
                        {
                            x = gearingBorders.FirstPoint[0, 0] + dx * i;
                            y = Math.Tan(gearingBorders.GearingAngle) * x + gearingBorders.PinionWorkingDiameter / 2;
                        }
                        else
                        {
                            x = gearingBorders.SecondPoint[0, 0];
                            y = gearingBorders.SecondPoint[0, 1];
                        }

                        // Prevents division by zero in the slope y/x just below; 10E-11 equals
                        // 1e-10.
                        if (x == 0)
                        {
                            x = 10E-11;
                        }

                        // P is the distance from the origin, the pinion radius at the sampled
                        // point on the line.
                        P = Math.Sqrt(x * x + y * y);
                        // Difference between the TangentThickness-to-radius ratio at 2*FirstRadius
                        // and at 2*P. Half of it (PD2) is added to the rotation angle for this
                        // point.
                        double PD11 = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                                          estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter,
                                          typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                                          2 * gearingBorders.FirstRadius, Type.External, AnalysisType.Pinion,
                                          Data.GeometricCalculationStandard) / gearingBorders.FirstRadius -
                                      AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
                                          estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter,
                                          typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, 2 * P,
                                          Type.External, AnalysisType.Pinion,
                                          Data.GeometricCalculationStandard) / P;
                        double PD2 = PD11 / 2;
                        double TGAlphaW = (y) / (x);
                        // Angle between the ray to the current point and the ray to the first
                        // point, from tan(a-b) = (ta - tb)/(1 + ta*tb). At the first point this is
                        // zero by definition.
                        if (i != 0)
                        {
                            alphatau = Math.Atan(Math.Abs((TGAlphaW - TGAlphaWStart) / (1 + (TGAlphaW * TGAlphaWStart))));
                        }
                        else
                        {
                            alphatau = 0;
                        }

                        PC = alphatau + PD2;
                        theta[i] = PC;
                        // Distance along the line from the first point, stored in slot 3. P2 is
                        // reused below as the gear radius.
                        P2 = Math.Sqrt(Math.Pow(gearingBorders.FirstPoint[0, 0] - x, 2) +
        Math.Pow(gearingBorders.FirstPoint[0, 1] - y, 2));
                        // Slot 0 here holds only PC; it is overwritten below with TT, which also
                        // includes the section rotation.
                        CalcStrength.ХDataArray[i, 0, iii] = PC;
                        CalcStrength.ХDataArray[i, 3, iii] = P2;
                        TypeCalculationPlot type;
                        TypeSectionCalculation type2;
                        // Only section 0 is computed as General and the others as Secondary; the
                        // plot type is the same in both branches.
                        if (iii == 0)
                        {
                            type = Data.TypeCalculationPlot;
                            type2 = TypeSectionCalculation.General;
                        }
                        else
                        {
                            type = Data.TypeCalculationPlot;
                            type2 = TypeSectionCalculation.Secondary;
                        }
                        // Intersection of the involute with the line of action. The involute is
                        // rotated by the start angle, the section rotation Tr*iii and theta. The
                        // last argument is the mean of Da1/2 and RadiusIntersectionETPinion.Evol.
                        // Only the first row of the result is used.
                        HP = IntersectionEvolGLine.CalcInt(ped, gearingType, domainDefinition, type2, type, outParameters.StartAnglePinion + Tr * iii + theta[i],
                        gearingBorders.GearingAngle, gearingBorders.PinionWorkingDiameter,
                        (externalInternalDiameters.Da1 / 2 + domainDefinition.RadiusIntersectionETPinion.Evol) / 2);
                        x = HP[0, 0];
                        y = HP[0, 1];
                        // The intersection counts only if its x lies between FirstPoint and
                        // SecondPoint within Delta. Otherwise radii and coordinates are set to
                        // zero, and every later block treats a zero radius as no contact.
                        if (x - Delta <= gearingBorders.SecondPoint[0, 0] && x + Delta >= gearingBorders.FirstPoint[0, 0])
                        {
                            P1 = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
                            // Gear radius is measured from the gear centre at (0,
                            // CentralDistance).
                            P2 = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y - gearingBorders.CentralDistance, 2));
                            TT = theta[i] + Tr * iii;
                            X1[i, 0, iii] = x;
                            Y1[i, 0, iii] = y;
                        }
                        else
                        {
                            P1 = 0;
                            P2 = 0;
                            TT = theta[i] + Tr * iii;
                            X1[i, 0, iii] = 0;
                            Y1[i, 0, iii] = 0;
                        }
                        // TT is the same in both branches, so the slot 0 angle is kept even when
                        // the point is out of contact.
                        CalcStrength.ХDataArray[i, 0, iii] = TT;
                        CalcStrength.PinionGeringRadius[i, 0, iii] = P1;
                        CalcStrength.GearGeringRadius[i, 0, iii] = P2;

                        // Time is the rotation angle of section 0 in turns divided by
                        // RevolutionSec. Because [i,0,0] is always read, every section shares one
                        // time axis. For example, an angle of π and RevolutionSec 25 give 0.5/25 =
                        // 0.02.
                        CalcStrength.ХDataArray[i, 1, iii] = CalcStrength.ХDataArray[i, 0, 0] / (2 * Math.PI) / (powerCharacteristics.RevolutionSec);
                        // Stores the x of the intersection, even when it fell outside the segment.
                        CalcStrength.ХDataArray[i, 2, iii] = x;

                        // Neighbouring pairs ahead: the pinion angle is shifted forward by t steps
                        // of StepAnglePinion and the result is stored in slot t. The loop is
                        // skipped when rounded is 1.
                        for (int t = 1; t <= rounded - 1; t++)
                        {
                            HP1 = IntersectionEvolGLine.CalcInt(ped, gearingType, domainDefinition, TypeSectionCalculation.Secondary, type, outParameters.StartAnglePinion + gearingParameter.StepAnglePinion * t + Tr * iii + theta[i],
                            gearingBorders.GearingAngle, gearingBorders.PinionWorkingDiameter,
                            (externalInternalDiameters.Da1 / 2 + domainDefinition.RadiusIntersectionETPinion.Evol) / 2);
                            double xx = HP1[0, 0];
                            double yy = HP1[0, 1];
                            if (xx - Delta <= gearingBorders.SecondPoint[0, 0] && xx + Delta >= gearingBorders.FirstPoint[0, 0])
                            {
                                double P3 = Math.Sqrt(Math.Pow(xx, 2) + Math.Pow(yy, 2));
                                double P4 = Math.Sqrt(Math.Pow(xx, 2) + Math.Pow(yy - gearingBorders.CentralDistance, 2));
                                X1[i, t, iii] = xx;
                                Y1[i, t, iii] = yy;
                                CalcStrength.PinionGeringRadius[i, t, iii] = P3;
                                CalcStrength.GearGeringRadius[i, t, iii] = P4;
                            }
                            else
                            {
                                double P3 = 0;
                                double P4 = 0;
                                X1[i, t, iii] = 0;
                                Y1[i, t, iii] = 0;
                                CalcStrength.PinionGeringRadius[i, t, iii] = P3;
                                CalcStrength.GearGeringRadius[i, t, iii] = P4;
                            }
                        }
                        // Pairs behind: the angle is shifted back by t steps and the result is
                        // stored in slot t + rounded - 1, after the slots used for pairs ahead.
                        for (int t = 1; t <= rounded - 1; t++)
                        {
                            HP2 = IntersectionEvolGLine.CalcInt(ped, gearingType, domainDefinition, TypeSectionCalculation.Secondary, type, outParameters.StartAnglePinion - gearingParameter.StepAnglePinion * t + Tr * iii + theta[i],
                            gearingBorders.GearingAngle, gearingBorders.PinionWorkingDiameter,
                            (externalInternalDiameters.Da1 / 2 + domainDefinition.RadiusIntersectionETPinion.Evol) / 2);
                            double xx = HP2[0, 0];
                            double yy = HP2[0, 1];
                            if (xx - Delta <= gearingBorders.SecondPoint[0, 0] && xx + Delta >= gearingBorders.FirstPoint[0, 0])
                            {
                                double P3 = Math.Sqrt(Math.Pow(xx, 2) + Math.Pow(yy, 2));
                                double P4 = Math.Sqrt(Math.Pow(xx, 2) + Math.Pow(yy - gearingBorders.CentralDistance, 2));
                                X1[i, t + (int)rounded - 1, iii] = xx;
                                Y1[i, t + (int)rounded - 1, iii] = yy;
                                CalcStrength.PinionGeringRadius[i, t + (int)rounded - 1, iii] = P3;
                                CalcStrength.GearGeringRadius[i, t + (int)rounded - 1, iii] = P4;
                            }
                            else
                            {
                                double P3 = 0;
                                double P4 = 0;
                                X1[i, t + (int)rounded - 1, iii] = 0;
                                Y1[i, t + (int)rounded - 1, iii] = 0;
                                CalcStrength.PinionGeringRadius[i, t + (int)rounded - 1, iii] = P3;
                                CalcStrength.GearGeringRadius[i, t + (int)rounded - 1, iii] = P4;
                            }
                        }
                    }
                }
                // With a chevron both gear widths count twice, once for each half.
                jjjj = JJ;
                CoeffU = 1;
                CoeffUP = 1;
                if (Data.ChevronInput.HasChevron)
                {
                    CoeffU = 2;
                    CoeffUP = 2;
                }
                // Contact line piece per slice between sections iii and iii+1. If only one
                // boundary is in contact, its radius is used; otherwise the mean of the two is
                // used, which is zero when neither is in contact. The result is scaled by CoeffUP
                // and by ContactQuality as a fraction, so ContactQuality 80 gives 0.8.
                for (int iji = 0; iji < CalcStrength.PinionGeringRadius.GetLength(0); iji++)
                {
                    for (int ijj = 0; ijj < CalcStrength.PinionGeringRadius.GetLength(1); ijj++)
                    {
                        for (int iii = 0; iii < CalcStrength.PinionGeringRadius.GetLength(2) - 1; iii++)
                        {
                            if (CalcStrength.PinionGeringRadius[iji, ijj, iii] == 0 && CalcStrength.PinionGeringRadius[iji, ijj, iii + 1] != 0)
                            {
                                DD[iji, ijj, iii] = ContactLine.CalculateDL(estimatedParameters, diameters, CalcStrength.PinionGeringRadius[iji, ijj, iii + 1], dCI) * CoeffUP * (Data.OperatingCharacteristics.ContactQuality / 100);

                            }
                            else if (CalcStrength.PinionGeringRadius[iji, ijj, iii] != 0 && CalcStrength.PinionGeringRadius[iji, ijj, iii + 1] == 0)
                            {
                                DD[iji, ijj, iii] = ContactLine.CalculateDL(estimatedParameters, diameters, CalcStrength.PinionGeringRadius[iji, ijj, iii], dCI) * CoeffUP * (Data.OperatingCharacteristics.ContactQuality / 100);

                            }
                            else
                            {
                                DD[iji, ijj, iii] = ContactLine.CalculateDL(estimatedParameters, diameters, (CalcStrength.PinionGeringRadius[iji, ijj, iii] + CalcStrength.PinionGeringRadius[iji, ijj, iii + 1]) / 2, dCI) * CoeffUP * (Data.OperatingCharacteristics.ContactQuality / 100);
                            }
                        }
                    }
                }

                // For each position, slices are summed per pair slot and the pair totals are
                // summed again into H. For example, slices 1, 2, 3 in one pair and 2, 2, 2 in
                // another give 6 and 12, so H ends at 12.
                for (int iji = 0; iji <= kk; iji++)
                {
                    double[] H = new double[jjjj];
                    double[] TotalDL = new double[jjjj];
                    for (int iij = 0; iij < jjjj; iij++)
                    {
                        double[] D = new double[ll];
                        D[0] = DD[iji, iij, 0];
                        for (int iii = 1; iii <= ll - 1; iii++)
                        {
                            D[iii] = DD[iji, iij, iii] + D[iii - 1];
                        }
                        TotalDL[iij] = D[ll - 1];
                    }
                    H[0] = TotalDL[0];
                    for (int iij = 1; iij < jjjj; iij++)
                    {
                        H[iij] = H[iij - 1] + TotalDL[iij];
                    }
                    // LengthContactLine is [position, 2]: slot 0 is the time and slot 1 the total
                    // length over all pairs.
                    CalcStrength.LengthContactLine[iji, 1] = H[jjjj - 1];
                    CalcStrength.LengthContactLine[iji, 0] = CalcStrength.ХDataArray[iji, 1, 0];
                    // Keeps the shortest total contact line found and the time at which it occurs.
                    if (CalcStrength.ExtremumContactLine[0, 1] > CalcStrength.LengthContactLine[iji, 1])
                    {
                        CalcStrength.ExtremumContactLine[0, 1] = CalcStrength.LengthContactLine[iji, 1];
                        CalcStrength.ExtremumContactLine[0, 0] = CalcStrength.ХDataArray[iji, 1, 0];
                    }
                }
                // Load share of each slice: its length with the ContactQuality factor removed,
                // divided by the total length at that position. All pair slots are divided by the
                // same total.
                for (int iji = 0; iji < DD.GetLength(0); iji++)
                {
                    for (int ijj = 0; ijj < DD.GetLength(1); ijj++)
                    {
                        for (int iii = 0; iii < DD.GetLength(2); iii++)
                        {
                            PD[iji, ijj, iii] = DD[iji, ijj, iii] / (Data.OperatingCharacteristics.ContactQuality / 100) / CalcStrength.LengthContactLine[iji, 1];
                        }
                    }
                }

                // Mean pinion radius per slice (ZZ) and mean x (alpha_x), using the same one-sided
                // rule as the contact line pieces so a slice half in contact takes the radius of
                // its contacting edge.
                for (int iji = 0; iji < CalcStrength.PinionGeringRadius.GetLength(0); iji++)
                {
                    for (int ijj = 0; ijj < CalcStrength.PinionGeringRadius.GetLength(1); ijj++)
                    {
                        for (int iii = 0; iii < CalcStrength.PinionGeringRadius.GetLength(2) - 1; iii++)
                        {
                            if (CalcStrength.PinionGeringRadius[iji, ijj, iii] == 0 && CalcStrength.PinionGeringRadius[iji, ijj, iii + 1] != 0)
                            {
                                ZZ[iji, ijj, iii] = CalcStrength.PinionGeringRadius[iji, ijj, iii + 1];
                                alpha_x[iji, ijj, iii] = X1[iji, ijj, iii + 1];
                            }
                            else if (CalcStrength.PinionGeringRadius[iji, ijj, iii] != 0 && CalcStrength.PinionGeringRadius[iji, ijj, iii + 1] == 0)
                            {
                                ZZ[iji, ijj, iii] = CalcStrength.PinionGeringRadius[iji, ijj, iii];
                                alpha_x[iji, ijj, iii] = X1[iji, ijj, iii];
                            }
                            else
                            {
                                ZZ[iji, ijj, iii] = (CalcStrength.PinionGeringRadius[iji, ijj, iii] + CalcStrength.PinionGeringRadius[iji, ijj, iii + 1]) / 2;
                                alpha_x[iji, ijj, iii] = (X1[iji, ijj, iii] + X1[iji, ijj, iii + 1]) / 2;
                            }
                        }
                    }
                }
                // Same rule for the gear radius into PP. The loop bounds come from
                // PinionGeringRadius, which has the same shape as GearGeringRadius.
                for (int iji = 0; iji < CalcStrength.PinionGeringRadius.GetLength(0); iji++)
                {
                    for (int ijj = 0; ijj < CalcStrength.PinionGeringRadius.GetLength(1); ijj++)
                    {
                        for (int iii = 0; iii < CalcStrength.PinionGeringRadius.GetLength(2) - 1; iii++)
                        {
                            if (CalcStrength.GearGeringRadius[iji, ijj, iii] == 0 && CalcStrength.GearGeringRadius[iji, ijj, iii + 1] != 0)
                            {
                                PP[iji, ijj, iii] = CalcStrength.GearGeringRadius[iji, ijj, iii + 1];
                            }
                            else if (CalcStrength.GearGeringRadius[iji, ijj, iii] != 0 && CalcStrength.GearGeringRadius[iji, ijj, iii + 1] == 0)
                            {
                                PP[iji, ijj, iii] = CalcStrength.GearGeringRadius[iji, ijj, iii];
                            }
                            else
                            {
                                PP[iji, ijj, iii] = (CalcStrength.GearGeringRadius[iji, ijj, iii] + CalcStrength.GearGeringRadius[iji, ijj, iii + 1]) / 2;
                            }
                        }
                    }
                } //Средний радиус текущей точки после обработки

                // Normal force per slice: Torque divided by the scaled radius, times the load
                // share and the projection coefficient at that radius and x. Slices out of contact
                // get zero, avoiding a division by ZZ = 0.
                for (int iji = 0; iji < ZZ.GetLength(0); iji++)
                {
                    for (int ijj = 0; ijj < ZZ.GetLength(1); ijj++)
                    {
                        for (int iii = 0; iii < ZZ.GetLength(2); iii++)
                        {
                            if (ZZ[iji, ijj, iii] != 0)
                            {
                                EE[iji, ijj, iii] = powerCharacteristics.Torque / (ZZ[iji, ijj, iii] * d) * PD[iji, ijj, iii] * CoefficientPorjectionFroce.CalculateCoeff(estimatedParameters, gearingBorders, AnalysisType.Pinion, ZZ[iji, ijj, iii], alpha_x[iji, ijj, iii]);
                            }
                            else
                            {
                                EE[iji, ijj, iii] = 0;
                            }

                        }
                    }
                }
                // Contact stress is computed only for the main pair (slot 0). Pinion and gear
                // receive the same call with the same arguments, so both arrays hold equal values.
                for (int iji = 0; iji < ZZ.GetLength(0); iji++)
                {
                    for (int iii = 0; iii < ZZ.GetLength(2); iii++)
                    {
                        CalcStrength.ConactStressPinion[iji, 0, iii] = CalcStrength.ХDataArray[iji, 1, iii];
                        CalcStrength.ConactStressGear[iji, 0, iii] = CalcStrength.ХDataArray[iji, 1, iii];
                        // Checks contact only at boundary section iii, not iii+1, so the slice
                        // nearest a section whose point is out of contact gets zero stress.
                        if (CalcStrength.PinionGeringRadius[iji, 0, iii] != 0 && CalcStrength.GearGeringRadius[iji, 0, iii] != 0)
                        {
                            CalcStrength.ConactStressPinion[iji, 1, iii] = ContactStress.CalculateContactStress(gearingType, inpParam, ZZ[iji, 0, iii], PP[iji, 0, iii], EE[iji, 0, iii]);
                            CalcStrength.ConactStressGear[iji, 1, iii] = ContactStress.CalculateContactStress(gearingType, inpParam, ZZ[iji, 0, iii], PP[iji, 0, iii], EE[iji, 0, iii]);
                        }
                        else
                        {
                            CalcStrength.ConactStressPinion[iji, 1, iii] = 0;
                            CalcStrength.ConactStressGear[iji, 1, iii] = 0;
                        }
                        // Running maximum per slice, recording time, position and slice; strict >
                        // keeps the earliest position on ties.
                        if (CalcStrength.ConactStressPinion[iji, 1, iii] > CalcStrength.ExtremumConactStressPinion[0, 1, iii])
                        {
                            CalcStrength.ExtremumConactStressPinion[0, 1, iii] = CalcStrength.ConactStressPinion[iji, 1, iii];
                            CalcStrength.ExtremumConactStressPinion[0, 0, iii] = CalcStrength.ХDataArray[iji, 1, iii];
                            CalcStrength.ExtremumConactStressPinion[0, 2, iii] = iji;
                            CalcStrength.ExtremumConactStressPinion[0, 3, iii] = iii;
                        }
                        if (CalcStrength.ConactStressGear[iji, 1, iii] > CalcStrength.ExtremumConactStressGear[0, 1, iii])
                        {
                            CalcStrength.ExtremumConactStressGear[0, 1, iii] = CalcStrength.ConactStressGear[iji, 1, iii];
                            CalcStrength.ExtremumConactStressGear[0, 0, iii] = CalcStrength.ХDataArray[iji, 1, iii];
                            CalcStrength.ExtremumConactStressGear[0, 2, iii] = iji;
                            CalcStrength.ExtremumConactStressGear[0, 3, iii] = iii;
                        }
                    }
                }
                // Maximum over all slices; strict < keeps the first slice on ties, and slot 3
                // records that slice index.
                for (int iii = 0; iii < CalcStrength.ExtremumConactStressPinion.GetLength(2); iii++)
                {
                    if (CalcStrength.MaxExtremumConactStressPinion[1] < CalcStrength.ExtremumConactStressPinion[0, 1, iii])
                    {
                        CalcStrength.MaxExtremumConactStressPinion[1] = CalcStrength.ExtremumConactStressPinion[0, 1, iii];
                        CalcStrength.MaxExtremumConactStressPinion[0] = CalcStrength.ExtremumConactStressPinion[0, 0, iii];
                        CalcStrength.MaxExtremumConactStressPinion[2] = CalcStrength.ExtremumConactStressPinion[0, 2, iii];
                        CalcStrength.MaxExtremumConactStressPinion[3] = iii;
                    }
                    if (CalcStrength.MaxExtremumConactStressGear[1] < CalcStrength.ExtremumConactStressGear[0, 1, iii])
                    {
                        CalcStrength.MaxExtremumConactStressGear[1] = CalcStrength.ExtremumConactStressGear[0, 1, iii];
                        CalcStrength.MaxExtremumConactStressGear[0] = CalcStrength.ExtremumConactStressGear[0, 0, iii];
                        CalcStrength.MaxExtremumConactStressGear[2] = CalcStrength.ExtremumConactStressGear[0, 2, iii];
                        CalcStrength.MaxExtremumConactStressGear[3] = iii;
                    }
                }

                // Bending inputs from the minimum transverse section: the section width at the
                // critical radius is projected by the cosine of the angle that AngleOnDiameter
                // returns for that radius, for pinion and gear separately.
                double SnizebendingPinion = minimumThrohoid.MinTranceverseSection.Pinion;
                DP = minimumThrohoid.MinTranceverseSection.Gear;
                double PinionCriticalRadius = minimumThrohoid.CriticalRadius.Pinion;
                double wheelCriticalRadius = minimumThrohoid.CriticalRadius.Gear;
                double Snizebendingtop = SnizebendingPinion * Math.Cos(AngleOnDiameter.CalculateAngle(estimatedParameters, diameters, PinionCriticalRadius));
                double Snizebendingtop2 = DP * Math.Cos(AngleOnDiameter.CalculateAngle(estimatedParameters, diameters, wheelCriticalRadius));
                // Bending stress for the main pair only, using force EE, critical radius,
                // projected section, slice width (doubled for a chevron) and contact radius, all
                // scaled by d. The result is divided by VZ. Pinion uses ZZ and dCI; gear uses PP
                // and dCII.
                for (int iii = 0; iii < ZZ.GetLength(0); iii++)
                {
                    for (int iij = 0; iij < ZZ.GetLength(2); iij++)
                    {
                        CalcStrength.BendingStressPinion[iii, 1, iij] = BendingStress.CalculateStress(gearingType, AnalysisType.Pinion, EE[iii, 0, iij], PinionCriticalRadius * d, Snizebendingtop * d, dCI * CoeffUP * d, gearingBorders.GearingAngle, ZZ[iii, 0, iij] * d) / VZ;
                        CalcStrength.BendingStressGear[iii, 1, iij] = BendingStress.CalculateStress(gearingType, AnalysisType.Gear, EE[iii, 0, iij], wheelCriticalRadius * d, Snizebendingtop2 * d, dCII * CoeffU * d, gearingBorders.GearingAngle, PP[iii, 0, iij] * d) / VZ;
                        CalcStrength.BendingStressPinion[iii, 0, iij] = CalcStrength.ХDataArray[iii, 1, iij];
                        CalcStrength.BendingStressGear[iii, 0, iij] = CalcStrength.ХDataArray[iii, 1, iij];
                        // Per-slice maxima of bending stress, using the same four-slot layout and
                        // tie rule as contact stress.
                        if (CalcStrength.BendingStressPinion[iii, 1, iij] > CalcStrength.ExtremumBendingStressPinion[0, 1, iij])
                        {
                            CalcStrength.ExtremumBendingStressPinion[0, 1, iij] = CalcStrength.BendingStressPinion[iii, 1, iij];
                            CalcStrength.ExtremumBendingStressPinion[0, 0, iij] = CalcStrength.ХDataArray[iii, 1, iij];
                            CalcStrength.ExtremumBendingStressPinion[0, 2, iij] = iii;
                            CalcStrength.ExtremumBendingStressPinion[0, 3, iij] = iij;
                        }
                        if (CalcStrength.BendingStressGear[iii, 1, iij] > CalcStrength.ExtremumBendingStressGear[0, 1, iij])
                        {
                            CalcStrength.ExtremumBendingStressGear[0, 1, iij] = CalcStrength.BendingStressGear[iii, 1, iij];
                            CalcStrength.ExtremumBendingStressGear[0, 0, iij] = CalcStrength.ХDataArray[iii, 1, iij];
                            CalcStrength.ExtremumBendingStressGear[0, 2, iij] = iii;
                            CalcStrength.ExtremumBendingStressGear[0, 3, iij] = iij;
                        }
                    }
                }
                // Maxima of bending stress across slices, as for contact stress.
                for (int iii = 0; iii < CalcStrength.ExtremumBendingStressPinion.GetLength(2); iii++)
                {
                    if (CalcStrength.MaxExtremumBendingStressPinion[1] < CalcStrength.ExtremumBendingStressPinion[0, 1, iii])
                    {
                        CalcStrength.MaxExtremumBendingStressPinion[1] = CalcStrength.ExtremumBendingStressPinion[0, 1, iii];
                        CalcStrength.MaxExtremumBendingStressPinion[0] = CalcStrength.ExtremumBendingStressPinion[0, 0, iii];
                        CalcStrength.MaxExtremumBendingStressPinion[2] = CalcStrength.ExtremumBendingStressPinion[0, 2, iii];
                        CalcStrength.MaxExtremumBendingStressPinion[3] = iii;
                    }
                    if (CalcStrength.MaxExtremumBendingStressGear[1] < CalcStrength.ExtremumBendingStressGear[0, 1, iii])
                    {
                        CalcStrength.MaxExtremumBendingStressGear[1] = CalcStrength.ExtremumBendingStressGear[0, 1, iii];
                        CalcStrength.MaxExtremumBendingStressGear[0] = CalcStrength.ExtremumBendingStressGear[0, 0, iii];
                        CalcStrength.MaxExtremumBendingStressGear[2] = CalcStrength.ExtremumBendingStressGear[0, 2, iii];
                        CalcStrength.MaxExtremumBendingStressGear[3] = iii;
                    }
                }

                DV = new double[ZZ.GetLength(0), 1, 1];
                S = new double[ZZ.GetLength(0), 1, 1];
                for (int iii = 0; iii < ZZ.GetLength(0); iii++)
                {
                    for (int iik = 0; iik < ZZ.GetLength(2); iik++)
                    {
                        DV[iii, 0, 0] = NormalVelocity.CalculateNV(estimatedParameters, gearingBorders, AnalysisType.Pinion, powerCharacteristics.Revolution, alpha_x[iii, 0, 0], ZZ[iii, 0, 0]);
                        S[iii, 0, 0] = NormalVelocity.CalculateNV(estimatedParameters, gearingBorders, AnalysisType.Gear, powerCharacteristics.Revolution, alpha_x[iii, 0, 0], PP[iii, 0, 0]);
                        // Sliding velocity is the absolute difference of the normal velocities
                        // that NormalVelocity.CalculateNV gives for pinion and gear at the same
                        // mean x, using each body's own mean radius.
                        CalcStrength.SlippingVelocity[iii, 1, iik] = Math.Abs(
                    NormalVelocity.CalculateNV(estimatedParameters, gearingBorders, AnalysisType.Pinion, powerCharacteristics.Revolution, alpha_x[iii, 0, iik], ZZ[iii, 0, iik])
                    - NormalVelocity.CalculateNV(estimatedParameters, gearingBorders, AnalysisType.Gear, powerCharacteristics.Revolution, alpha_x[iii, 0, iik], PP[iii, 0, iik]));
                        CalcStrength.SlippingVelocity[iii, 0, iik] = CalcStrength.ХDataArray[iii, 1, iik];
                        if (CalcStrength.SlippingVelocity[iii, 1, iik] > CalcStrength.ExtremumSlippingVelocity[0, 1, iik])
                        {
                            CalcStrength.ExtremumSlippingVelocity[0, 1, iik] = CalcStrength.SlippingVelocity[iii, 1, iik];
                            CalcStrength.ExtremumSlippingVelocity[0, 0, iik] = CalcStrength.ХDataArray[iii, 1, iik];
                            CalcStrength.ExtremumSlippingVelocity[0, 2, iik] = iii;
                            CalcStrength.ExtremumSlippingVelocity[0, 3, iik] = iik;
                        }
                    }
                    // Finds the position with the smallest sliding velocity in slice 0; the first
                    // such position wins ties. It splits the slipping coefficient loops below.
                    if (CalcStrength.SlippingVelocity[iii, 1, 0] < MinPosition[0, 0])
                    {
                        MinPosition[0, 0] = CalcStrength.SlippingVelocity[iii, 1, 0];
                        MinPosition[0, 1] = iii;
                    }
                }
                // Up to and including the minimum position, each coefficient uses a forward
                // difference with the next point. The iin < count-1 guard stops it from reading
                // past the last position.
                for (int iin = 0; iin <= (int)MinPosition[0, 1]; iin++)
                {
                    if (iin < ZZ.GetLength(0) - 1)
                    {
                        for (int tr = 0; tr < ZZ.GetLength(2); tr++)
                        {
                            // Coefficient = sliding velocity divided by the profile speed, where
                            // the profile speed is the distance between the involute points at two
                            // neighbouring radii divided by their time difference. Both radii must
                            // be positive, otherwise 0 is stored.
                            if (ZZ[iin, 0, tr] > 0 && ZZ[iin + 1, 0, tr] > 0)
                            {
                                CalcStrength.SlippingCoefficientPinion[iin, 1, tr] = CalcStrength.SlippingVelocity[iin, 1, tr]
                                    / (Math.Sqrt(Math.Pow(Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, ZZ[iin, 0, tr])[0, 0] - Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, ZZ[iin + 1, 0, tr])[0, 0], 2)
                                    + Math.Pow(Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, ZZ[iin, 0, tr])[0, 1] - Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, ZZ[iin + 1, 0, tr])[0, 1], 2)) / (CalcStrength.ХDataArray[iin + 1, 1, tr] - CalcStrength.ХDataArray[iin, 1, tr]));
                            }
                            else
                            {
                                CalcStrength.SlippingCoefficientPinion[iin, 1, tr] = 0;
                            }
                            if (PP[iin, 0, tr] > 0 && PP[iin + 1, 0, tr] > 0)
                            {
                                CalcStrength.SlippingCoefficientGear[iin, 1, tr] = CalcStrength.SlippingVelocity[iin, 1, tr]
                        / (Math.Sqrt(Math.Pow(Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, PP[iin, 0, tr])[0, 0] - Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, PP[iin + 1, 0, tr])[0, 0], 2)
                        + Math.Pow(Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, PP[iin, 0, tr])[0, 1] - Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, PP[iin + 1, 0, tr])[0, 1], 2)) / (CalcStrength.ХDataArray[iin + 1, 1, tr] - CalcStrength.ХDataArray[iin, 1, tr]));
                            }
                            else
                            {
                                CalcStrength.SlippingCoefficientGear[iin, 1, tr] = 0;
                            }
                            CalcStrength.SlippingCoefficientPinion[iin, 0, tr] = CalcStrength.ХDataArray[iin, 1, tr];
                            CalcStrength.SlippingCoefficientGear[iin, 0, tr] = CalcStrength.ХDataArray[iin, 1, tr];
                        }
                    }
                }
                // After the minimum position a backward difference with the previous point is
                // used, so each side of the minimum takes its neighbour from its own side.
                for (int iin = (int)MinPosition[0, 1] + 1; iin < ZZ.GetLength(0); iin++)
                {
                    for (int tr = 0; tr < ZZ.GetLength(2); tr++)
                    {
                        if (ZZ[iin - 1, 0, tr] > 0 && ZZ[iin, 0, tr] > 0)
                        {
                            CalcStrength.SlippingCoefficientPinion[iin, 1, tr] = CalcStrength.SlippingVelocity[iin, 1, tr]
                                 / (Math.Sqrt(Math.Pow(Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, ZZ[iin - 1, 0, tr])[0, 0] - Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, ZZ[iin, 0, tr])[0, 0], 2)
                                 + Math.Pow(Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, ZZ[iin - 1, 0, tr])[0, 1] - Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0, ZZ[iin, 0, tr])[0, 1], 2)) / (CalcStrength.ХDataArray[iin, 1, tr] - CalcStrength.ХDataArray[iin - 1, 1, tr]));
                        }
                        else
                        {
                            CalcStrength.SlippingCoefficientPinion[iin, 1, tr] = 0;
                        }
                        if (PP[iin - 1, 0, tr] > 0 && PP[iin, 0, tr] > 0)
                        {
                            CalcStrength.SlippingCoefficientGear[iin, 1, tr] = CalcStrength.SlippingVelocity[iin, 1, tr]
                     / (Math.Sqrt(Math.Pow(Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, PP[iin - 1, 0, tr])[0, 0] - Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, PP[iin, 0, tr])[0, 0], 2)
                     + Math.Pow(Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, PP[iin - 1, 0, tr])[0, 1] - Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, 0, PP[iin, 0, tr])[0, 1], 2)) / (CalcStrength.ХDataArray[iin, 1, tr] - CalcStrength.ХDataArray[iin - 1, 1, tr]));
                        }
                        else
                        {
                            CalcStrength.SlippingCoefficientGear[iin, 1, tr] = 0;
                        }
                        CalcStrength.SlippingCoefficientPinion[iin, 0, tr] = CalcStrength.ХDataArray[iin, 1, tr];
                        CalcStrength.SlippingCoefficientGear[iin, 0, tr] = CalcStrength.ХDataArray[iin, 1, tr];
                    }
                }

                // Per-slice maxima of the slipping coefficients, for pinion and gear, with time,
                // position and slice recorded.
                for (int iji = 0; iji < CalcStrength.SlippingCoefficientPinion.GetLength(0); iji++)
                {
                    for (int iii = 0; iii < CalcStrength.SlippingCoefficientPinion.GetLength(2); iii++)
                    {
                        if (CalcStrength.ExtremumSlippingCoefficientPinion[0, 1, iii] < CalcStrength.SlippingCoefficientPinion[iji, 1, iii])
                        {
                            CalcStrength.ExtremumSlippingCoefficientPinion[0, 1, iii] = CalcStrength.SlippingCoefficientPinion[iji, 1, iii];
                            CalcStrength.ExtremumSlippingCoefficientPinion[0, 0, iii] = CalcStrength.ХDataArray[iji, 1, iii];
                            CalcStrength.ExtremumSlippingCoefficientPinion[0, 2, iii] = iji;
                            CalcStrength.ExtremumSlippingCoefficientPinion[0, 3, iii] = iii;
                        }
                        if (CalcStrength.ExtremumSlippingCoefficientGear[0, 1, iii] < CalcStrength.SlippingCoefficientGear[iji, 1, iii])
                        {
                            CalcStrength.ExtremumSlippingCoefficientGear[0, 1, iii] = CalcStrength.SlippingCoefficientGear[iji, 1, iii];
                            CalcStrength.ExtremumSlippingCoefficientGear[0, 0, iii] = CalcStrength.ХDataArray[iji, 1, iii];
                            CalcStrength.ExtremumSlippingCoefficientGear[0, 2, iii] = iji;
                            CalcStrength.ExtremumSlippingCoefficientGear[0, 3, iii] = iii;
                        }
                    }
                }
                // Copies the intersection coordinates of all pair slots and section boundaries
                // into the result; out-of-contact entries stay zero.
                for (int iji = 0; iji < X1.GetLength(0); iji++)
                {
                    for (int ijj = 0; ijj < X1.GetLength(1); ijj++)
                    {
                        for (int iii = 0; iii < X1.GetLength(2); iii++)
                        {
                            CalcStrength.XCoordinateGearingPoint[iji, ijj, iii] = X1[iji, ijj, iii];
                            CalcStrength.YCoordinateGearingPoint[iji, ijj, iii] = Y1[iji, ijj, iii];
                        }
                    }
                }
            }
            // Without plots or offset computation this is the bare Strength created at the start.
            return CalcStrength;
        }
    }
}
