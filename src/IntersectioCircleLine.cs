/*
 * Intersects the line through (0, pinionWorkDiameter/2) with slope tan(gearingAngle) with the
 * circle of the given diameter centred at (0, centerDistance), using the quadratic formula.
 * CalculateCircleLine picks a root by side, part and gearing type, and CalculateLength measures
 * the point's distance from (0, pinionWorkDiameter/2).
 */
using System;
using SelroLia.Gears;

namespace SelroLia.Gears.Plugin
{
    class IntersectioCircleLine
    {
        public static double CalculateLength(Type geringType, AnalysisType typeObject, GearingPoint garingSide, double gearingAngle, double centerDistance, double pinionWorkDiameter, double diameter)
        {
            // Calls CalculateCircleLine twice with identical arguments, once per coordinate; the
            // result equals |x|/|cos(gearingAngle)|.
            double length = Math.Sqrt(Math.Pow(CalculateCircleLine(geringType, typeObject, garingSide, gearingAngle, centerDistance, pinionWorkDiameter, diameter)[0, 0], 2) + Math.Pow(CalculateCircleLine(geringType, typeObject, garingSide, gearingAngle, centerDistance, pinionWorkDiameter, diameter)[0, 1] - pinionWorkDiameter / 2, 2));
            return length;
        }

        public static double[,] CalculateCircleLine(Type geringType, AnalysisType typeObject, GearingPoint garingSide, double gearingAngle, double centerDistance, double pinionWorkDiameter, double diameter)
        {
            double[,] intersections = new double[1, 2];
            // x1 is the + root and x2 the − root, so x1 ≥ x2. For example gearingAngle 0,
            // centerDistance 50, pinionWorkDiameter 40 and diameter 70 give x1 = 18.03 and x2 =
            // −18.03.
            double x1 = (Math.Sqrt(-4 * Math.Pow(centerDistance, 2) + 4 * centerDistance * pinionWorkDiameter + Math.Pow(diameter, 2) * Math.Pow(Math.Tan(gearingAngle), 2) + Math.Pow(diameter, 2) - Math.Pow(pinionWorkDiameter, 2)) + 2 * centerDistance * Math.Tan(gearingAngle) - Math.Tan(gearingAngle) * pinionWorkDiameter) / (2 * (Math.Pow(Math.Tan(gearingAngle), 2) + 1));
            double x2 = -(Math.Sqrt(-4 * Math.Pow(centerDistance, 2) + 4 * centerDistance * pinionWorkDiameter + Math.Pow(diameter, 2) * Math.Pow(Math.Tan(gearingAngle), 2) + Math.Pow(diameter, 2) - Math.Pow(pinionWorkDiameter, 2)) - 2 * centerDistance * Math.Tan(gearingAngle) + Math.Tan(gearingAngle) * pinionWorkDiameter) / (2 * (Math.Pow(Math.Tan(gearingAngle), 2) + 1));
            // True unless a root is NaN, which happens when the line misses the circle and the
            // root's argument is negative.
            if (((x2 >= 0) || (x2 < 0)) && ((x1 >= 0) || (x1 < 0)))
            {
                if (garingSide == GearingPoint.Entry && typeObject == AnalysisType.Pinion)
                {
                    // When both roots are negative the one nearer 0, x1, is taken; otherwise x2.
                    if (x1 >= 0)
                    {
                        intersections[0, 0] = x2;
                    }
                    else
                    {
                        intersections[0, 0] = x1;
                    }
                }
                else if (garingSide == GearingPoint.Entry && typeObject == AnalysisType.Gear)
                {
                    // For the Gear the root depends only on gearing type, on either side: External
                    // takes x2, Internal x1.
                    if (geringType == Type.External)
                    {
                        intersections[0, 0] = x2;
                    }
                    else if (geringType == Type.Internal)
                    {
                        intersections[0, 0] = x1;
                    }
                }
                else if (garingSide == GearingPoint.Exit && typeObject == AnalysisType.Pinion)
                {
                    intersections[0, 0] = x1;
                }
                else if (garingSide == GearingPoint.Exit && typeObject == AnalysisType.Gear)
                {
                    if (geringType == Type.External)
                    {
                        intersections[0, 0] = x2;
                    }
                    else if (geringType == Type.Internal)
                    {
                        intersections[0, 0] = x1;
                    }
                }
            }
            else
            {
                if (garingSide == GearingPoint.Entry)
                {
                    // A missed circle puts the point far out along the line: negative for Entry,
                    // positive for Exit.
                    intersections[0, 0] = -1000000;
                }
                else if (garingSide == GearingPoint.Exit)
                {
                    intersections[0, 0] = 1000000;
                }
            }
            // y always comes from the line equation, so an unmatched side, part or type leaves x =
            // 0 and returns (0, pinionWorkDiameter/2).
            intersections[0, 1] = Math.Tan(gearingAngle) * intersections[0, 0] + pinionWorkDiameter / 2;
            return intersections;
        }
    }
}
