/*
 * Computes, for pinion and gear, the radius where the Throhoid part of the tooth profile meets the
 * Evol part, and, for AtStandard manufacturing, an additional ellipse angle. Calculate fills a
 * fresh DomainDefinition in three stages. First it gets the intersection radii from
 * CalculateTEIntersection.Radius. For AtStandard it then replaces NaN or out-of-range Evol radii
 * with fallback values. Last, the ellipse angles are the difference between an ellipse point's
 * angle and a half-thickness angle. Each later stage reads the Evol radii written by the earlier
 * ones, so the stages must keep this order.
 */
using System;



namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Расчет области построения
    /// </summary>
    class DomainDefinitionCalculation
    {
        /// <summary>
        /// Both the Throhoid and Evol radii are set on every path; the AdditionalEllipseAngle
        /// fields are written only when type is AtStandard. The pinion intersection is always
        /// requested with Type.External, while the gear uses gearingType.
        /// </summary>
        public DomainDefinition Calculate(
            GearManufacturingType type,
            ThrohoidInputData ptd,
            EvolInputData ped,
            Type gearingType,
            GearingModelType modelType)
        { 
            DomainDefinition domainDefinition = new DomainDefinition();


            // For a rounded rack the intersection radius found is the Throhoid one. The matching
            // Evol radius comes from taking the Throhoid point at that radius, measuring its
            // distance from the origin, and asking Evolventa for the point at that distance. Both
            // calls are evaluated at a 45° parameter.
            if (type == GearManufacturingType.RoundedRack)
            {
                double[,] Coordinates = new double[1, 2];
                double[,] CoordinatesEvol = new double[1, 2];
                double Radius;
                domainDefinition.RadiusIntersectionETPinion.Throhoid = CalculateTEIntersection.Radius(type, ptd, ped, Type.External, AnalysisType.Pinion, TypeRotation.Left) ;
                Coordinates = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, 45 * Math.PI / 180, 0, domainDefinition.RadiusIntersectionETPinion.Throhoid);
                // The distance from the centre is sqrt(x² + y²); for example, a point (3, 4) gives
                // 5.
                Radius = Math.Sqrt(Math.Pow(Coordinates[0, 0], 2) + Math.Pow(Coordinates[0, 1], 2));
                CoordinatesEvol = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 45 * Math.PI / 180, Radius);
                domainDefinition.RadiusIntersectionETPinion.Evol = Math.Sqrt(Math.Pow(CoordinatesEvol[0, 0], 2) + Math.Pow(CoordinatesEvol[0, 1], 2));
                

                Coordinates = new double[1, 2];
                CoordinatesEvol = new double[1, 2];

                // The same sequence as for the pinion, but it passes gearingType, so an internal
                // gear is evaluated as internal.
                domainDefinition.RadiusIntersectionETGear.Throhoid = CalculateTEIntersection.Radius(type, ptd, ped, gearingType, AnalysisType.Gear, TypeRotation.Left) ;
                Coordinates = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, 45 * Math.PI / 180, 0, domainDefinition.RadiusIntersectionETGear.Throhoid);
                Radius = Math.Sqrt(Math.Pow(Coordinates[0, 0], 2) + Math.Pow(Coordinates[0, 1], 2));
                CoordinatesEvol = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, 45 * Math.PI / 180, Radius);
                domainDefinition.RadiusIntersectionETGear.Evol = Math.Sqrt(Math.Pow(CoordinatesEvol[0, 0], 2) + Math.Pow(CoordinatesEvol[0, 1], 2));
            }
            else
            {
                // For other manufacturing types the single intersection radius is taken as the
                // Evol radius and copied to Throhoid, so the two values agree.
                domainDefinition.RadiusIntersectionETPinion.Evol = CalculateTEIntersection.Radius(type, ptd, ped, Type.External, AnalysisType.Pinion, TypeRotation.Left) ;
                domainDefinition.RadiusIntersectionETGear.Evol = CalculateTEIntersection.Radius(type, ptd, ped, gearingType, AnalysisType.Gear, TypeRotation.Left) ;
                domainDefinition.RadiusIntersectionETPinion.Throhoid = domainDefinition.RadiusIntersectionETPinion.Evol;
                domainDefinition.RadiusIntersectionETGear.Throhoid = domainDefinition.RadiusIntersectionETGear.Evol;
            }


            // For AtStandard, a NaN radius, or one not above Df/2, is replaced by Df/2 plus the
            // rounding radius, and it becomes 0 if that is still below BasicDiameter/2. For
            // example, Df = 40 and RoundedRadius = 1 give 21, and with BasicDiameter = 44 this is
            // below 22, so the radius is set to 0.
            if (type == GearManufacturingType.AtStandard)
            {
                // The pinion check reads Df from ptd, while the gear checks below read it from
                // ped.
                if (double.IsNaN(domainDefinition.RadiusIntersectionETPinion.Evol) || domainDefinition.RadiusIntersectionETPinion.Evol <= ptd.Df.Pinion * 0.5)
                {
                    domainDefinition.RadiusIntersectionETPinion.Evol = ptd.Df.Pinion * 0.5 + ptd.RoundedRadius.Pinion;
                    if (domainDefinition.RadiusIntersectionETPinion.Evol < ped.BasicDiameter.Pinion * 0.5)
                    {
                        domainDefinition.RadiusIntersectionETPinion.Evol = 0;

                    }
                }
                if (gearingType == Type.External)
                {
                    if (double.IsNaN(domainDefinition.RadiusIntersectionETGear.Evol) || domainDefinition.RadiusIntersectionETGear.Evol <= ped.Df.Gear * 0.5)
                    {
                        domainDefinition.RadiusIntersectionETGear.Evol = ped.Df.Gear * 0.5 + ptd.RoundedRadius.Gear;
                        if (domainDefinition.RadiusIntersectionETGear.Evol < ped.BasicDiameter.Gear * 0.5)
                        {
                            domainDefinition.RadiusIntersectionETGear.Evol = 0;

                        }
                    }
                }
                if (gearingType == Type.Internal)
                {
                    // For an internal gear the radius is kept only when it lies strictly between
                    // Da/2 and Df/2. Otherwise it becomes Df/2 minus the rounding radius, with the
                    // same BasicDiameter/2 floor applied as before.
                    if (double.IsNaN(domainDefinition.RadiusIntersectionETGear.Evol) || domainDefinition.RadiusIntersectionETGear.Evol >= ped.Df.Gear * 0.5
                        || domainDefinition.RadiusIntersectionETGear.Evol <= ped.Da.Gear * 0.5)
                    {
                        domainDefinition.RadiusIntersectionETGear.Evol = ped.Df.Gear * 0.5 - ptd.RoundedRadius.Gear;
                        if (domainDefinition.RadiusIntersectionETGear.Evol < ped.BasicDiameter.Gear * 0.5)
                        {
                            domainDefinition.RadiusIntersectionETGear.Evol = 0;

                        }
                    }
                }
            }

            
            //При расчете надо определить положение точки пересечения эллипсов
            if (type == GearManufacturingType.AtStandard)
            {
                // The ellipse points are taken at the Evol radii produced by the fallback above,
                // using Right rotation for both pinion and gear.
                double[,] Ellipse_1 = Throhoid.EllipseCoordinateCalculation(
                   gearingType,
                   AnalysisType.Pinion,
                   TypeRotation.Right,
                   ptd.RadToothLeaningAngle,
                   ptd.RoundedRadius.Pinion,
                   ptd.Df.Pinion,
                   0,
                   0,
                   domainDefinition.RadiusIntersectionETPinion.Evol);

                double[,] Ellipse_2 = Throhoid.EllipseCoordinateCalculation(
                   gearingType,
                   AnalysisType.Gear,
                   TypeRotation.Right,
                   ptd.RadToothLeaningAngle,
                   ptd.RoundedRadius.Gear,
                   ptd.Df.Gear,
                   0,
                   0,
                   domainDefinition.RadiusIntersectionETGear.Evol);

                // atan(x / y) is the angle of the ellipse point measured from the y axis; for
                // example, x = 1 and y = 10 give about 0.0997 rad.
                double BetaPinion = Math.Atan(Ellipse_1[0, 0] / Ellipse_1[0, 1]);
                double BetaGear = Math.Atan(Ellipse_2[0, 0] / Ellipse_2[0, 1]);

                double BetaEvolPinion, BetaEvolGear;
                // Each BetaEvol is half the tooth thickness at diameter 2·Evol divided by the
                // radius Evol, which gives a half-thickness angle. For example, a thickness of 3
                // at radius 20 gives 0.075 rad. Cylindrical models use TangentThickness; all
                // others use the DinIso Type2 formula with half of AngleThicknessPitch.
                if (modelType == GearingModelType.Cylindrical)
                {

                    BetaEvolPinion = 0.5 * AdjustedToothThickness.TangentThickness(
                            ped.TanPresseAngle.Pinion,
                            ped.PresseAngle.Pinion,
                            ped.PitchDiameter.Pinion,
                            ped.TeethNumber.Pinion,
                            ped.Offset.Pinion,
                            2 * domainDefinition.RadiusIntersectionETPinion.Evol,
                            gearingType,
                            AnalysisType.Pinion,
                            ped.GeometricCalculationStandard) / domainDefinition.RadiusIntersectionETPinion.Evol;

                    BetaEvolGear = 0.5 * AdjustedToothThickness.TangentThickness(
                            ped.TanPresseAngle.Gear,
                            ped.PresseAngle.Gear,
                            ped.PitchDiameter.Gear,
                            ped.TeethNumber.Gear,
                            ped.Offset.Gear,
                            2 * domainDefinition.RadiusIntersectionETGear.Evol,
                            gearingType,
                            AnalysisType.Gear,
                            ped.GeometricCalculationStandard) / domainDefinition.RadiusIntersectionETGear.Evol;
                }
                else
                {
                    BetaEvolPinion = 0.5 * AdjustedToothThicknessDinIso.CalculateTransverseThicknessType2(
                            ped.TanPresseAngle.Pinion,
                            ped.PitchDiameter.Pinion,
                            0.5 * ptd.AngleThicknessPitch.Pinion,
                            2 * domainDefinition.RadiusIntersectionETPinion.Evol) / domainDefinition.RadiusIntersectionETPinion.Evol;

                    BetaEvolGear = 0.5 * AdjustedToothThicknessDinIso.CalculateTransverseThicknessType2(
                            ped.TanPresseAngle.Gear,
                            ped.PitchDiameter.Gear,
                            0.5 * ptd.AngleThicknessPitch.Gear,
                            2 * domainDefinition.RadiusIntersectionETGear.Evol) / domainDefinition.RadiusIntersectionETGear.Evol;
                }


                // With the numbers above, the result is 0.075 − 0.0997 ≈ −0.0247 rad.
                domainDefinition.AdditionalEllipseAnglePinion = -BetaPinion + BetaEvolPinion;
                domainDefinition.AdditionalEllipseAngleGear = -BetaGear + BetaEvolGear;
            }

            return domainDefinition;
        }
    }


}
