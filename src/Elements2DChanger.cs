/*
 * Writes computed 2D tooth geometry into named constructions of a fragment document. SetElements
 * picks the pinion or gear data, then runs the Define steps in a fixed short-circuit chain. The
 * chain covers top and bottom arcs, four spline curves, optional chamfer lines, the revolve array
 * count and, for internal gears, the outer circle. Constructions are found by display name and the
 * revolve array by attribute; a missing one stops the chain and shows an error. Steps that ran
 * before a failure stay applied to the document.
 */
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model2D;

namespace SelroLia.Gears.Plugin
{
    class Elements2DChanger : IElementChanger
    {
        private GearPair gearPair;
        /// <summary>
        /// Read by derived changers; type is copied from the gear pair once, at construction, so
        /// later changes to its parameters are not seen.
        /// </summary>
        protected Type type;
        protected ToothType toothType;

        public Elements2DChanger(GearPair gearPair, ToothType toothType)
        {
            this.gearPair = gearPair;
            this.type = gearPair.Parameters.Type;
            this.toothType = toothType;
        }

        public virtual bool SetElements(Document fragmentDocument, GearData gearData)
        {
            // Index 0 of GearModelDatas holds the pinion and index 1 the gear. A null entry or a
            // null GeometryFirstMode fails the whole call.
            var gearPrecisionParameters = toothType == ToothType.Pinion ? gearPair.Parameters.PrecisionParameters.Pinion : gearPair.Parameters.PrecisionParameters.Gear;
            var gearData2D = toothType == ToothType.Pinion ? gearData.GearModelDatas[0]?.gearData2D : gearData.GearModelDatas[1]?.gearData2D;
            // The && chain stops at the first false step, leaving later constructions untouched.
            // The first and fourth curves take the Evolvent spline settings, and the second and
            // third take the Throhoid settings.
            if (gearData2D is var gearData2d && gearData2d != null && gearData2d.GeometryFirstMode is var geometryData2D && geometryData2D != null &&
                DefineTopArc(fragmentDocument, geometryData2D.TopArc) &&
                DefineBottomArc(fragmentDocument, geometryData2D.BottomArc) &&
                DefineCurve(fragmentDocument, Constants.firstCurveName, geometryData2D.FirstCurveContour, gearPrecisionParameters.Evolvent) &&
                DefineCurve(fragmentDocument, Constants.secondCurveName, geometryData2D.SecondCurveContour, gearPrecisionParameters.Throhoid) &&
                DefineCurve(fragmentDocument, Constants.thirdCurveName, geometryData2D.ThirdCurveContour, gearPrecisionParameters.Throhoid) &&
                DefineCurve(fragmentDocument, Constants.fourthCurveName, geometryData2D.FourthCurveContour, gearPrecisionParameters.Evolvent) &&
                DefineChamfer(fragmentDocument, gearData) &&
                DefineRevolveArray(fragmentDocument, Constants.revolveArrayAttributeName, geometryData2D.SegmentArrayCount))
            {
                // External gears, and internal ones with InnerGearRadius 0, need no outer circle.
                // Otherwise success also requires that circle to be found.
                if (type == Type.External || geometryData2D.InnerGearRadius == 0)
                    return true;
                else if (DefineOuterCircle(fragmentDocument, Constants.outerCircleName, geometryData2D.InnerGearRadius))
                    return true;
            }
            // Shown in addition to any more specific message a failed lookup has already raised.
            AlertUtils.ShowError(Properties.Resources.IDS_NotDefineParamsMsg);
            return false;
        }

        /// <summary>
        /// A disabled chamfer counts as success with nothing written. All four lines must resolve
        /// before any is written, so one missing name leaves all of them unchanged.
        /// </summary>
        bool DefineChamfer(Document fragmentDocument, GearData gearData)
        {            
            if (!gearPair.Parameters.ChamferParameters.Enabled)
                return true;
            var daDiameter = GetCircleConstructionByName(fragmentDocument, Constants.ChamferDiameterName);
            var depth = GetLineConstructionByName(fragmentDocument, Constants.ChamferDepthLineName);
            var offset1 = GetLineConstructionByName(fragmentDocument, Constants.ChamferOffset1Name);
            var offset2 = GetLineConstructionByName(fragmentDocument, Constants.ChamferOffset2Name);
            if (daDiameter == null || depth == null || offset1 == null || offset2 == null)
                return false;
            var chamferData = toothType == ToothType.Pinion ? gearData.GearsChamfers.Pinion : gearData.GearsChamfers.Gear;
            daDiameter.Param = new Parameter(chamferData.DaDiameter);
            depth.Param = new Parameter(chamferData.Depth);
            offset1.Param = new Parameter(chamferData.ChamferOffsetFirst);
            offset2.Param = new Parameter(chamferData.ChamferOffsetSecond);
            return true;
        }

        /// <summary>
        /// Returns the first construction whose DisplayName equals the name by ordinal,
        /// case-sensitive comparison. A match of another type shows an error and yields null. No
        /// match yields null silently, leaving the caller's false result to report it.
        /// </summary>
        protected static CircleConstruction GetCircleConstructionByName(Document document, string name)
        {
            var constructions = document.GetConstructions();
            if (constructions != null)
            {
                foreach (var construction in constructions)
                {
                    if (string.Equals(name, construction.DisplayName))
                    {
                        var circleConstruction = construction as CircleConstruction;
                        if (!(construction is CircleConstruction))
                        {
                            AlertUtils.ShowError(Properties.Resources.IDS_NotDefineConstructionMsg);
                        }
                        return circleConstruction;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes innerGearRadius as the circle's parameter. Returns false when no circle
        /// construction has that name.
        /// </summary>
        static bool DefineOuterCircle(Document document, string outerCircleName, double innerGearRadius)
        {
            var construction = GetCircleConstructionByName(document, outerCircleName);
            if (construction is var circleConstruction && circleConstruction != null)
            {
                circleConstruction.Param = new Parameter(innerGearRadius);
                return true;
            }            
            return false;
        }

        /// <summary>
        /// Sets the array in Step mode, passing 360, 360 divided by the segment count, and the
        /// count. Example: 24 segments give a step of 15 with a count of 24.
        /// </summary>
        static bool DefineRevolveArray(Document document, string attribName, int arraySegments)
        {
            var revolveArray = GetRevolveArrayById(document, attribName);
            if (revolveArray != null)
            {
                revolveArray.SetRowParameters(RevolveArrayParameters.Step, new Parameter(360), new Parameter(360.0 / arraySegments), new Parameter(arraySegments));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Takes the first document object carrying the attribute. An error is shown both when none
        /// exists and when that object is not a RevolveArray.
        /// </summary>
        protected static RevolveArray GetRevolveArrayById(Document document, string attribName)
        {
            var construction = document.GetObjects().Where(obj => obj.GetAttributes().HaveAttribute(attribName)).FirstOrDefault();
            if (construction != null)
            {
                if (construction is RevolveArray revolveArray)
                    return revolveArray;
            }
            AlertUtils.ShowError(Properties.Resources.IDS_NotDefineRevolveArrayMsg);
            return null;
        }

        /// <summary>
        /// Same lookup and error rules as GetCircleConstructionByName, applied to line
        /// constructions.
        /// </summary>
        protected static LineConstruction GetLineConstructionByName(Document document, string lineName)
        {
            var constructions = document.GetConstructions();
            if (constructions != null)
            {
                foreach (var construction in constructions)
                {
                    if (string.Equals(lineName, construction.DisplayName))
                    {
                        var lineConstruction = construction as LineConstruction;
                        if (!(construction is LineConstruction))
                        {
                            AlertUtils.ShowError(Properties.Resources.IDS_NotDefineConstructionMsg);
                        }
                        return lineConstruction;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Each arc is held in six line constructions storing X and Y of its start, middle and end
        /// points. All six must exist before any is written.
        /// </summary>
        static bool DefineTopArc(Document fragmentDocument, CircleArcData topArc)
        {
            var x1Line = GetLineConstructionByName(fragmentDocument, Constants.TopArcX1Name);
            var y1Line = GetLineConstructionByName(fragmentDocument, Constants.TopArcY1Name);
            var x2Line = GetLineConstructionByName(fragmentDocument, Constants.TopArcX2Name);
            var y2Line = GetLineConstructionByName(fragmentDocument, Constants.TopArcY2Name);
            var x3Line = GetLineConstructionByName(fragmentDocument, Constants.TopArcX3Name);
            var y3Line = GetLineConstructionByName(fragmentDocument, Constants.TopArcY3Name);
            if (x1Line == null || y1Line == null || x2Line == null || y2Line == null || x3Line == null || y3Line == null)
                return false;
            x1Line.Param = new Parameter(topArc.StartPoint.X);
            y1Line.Param = new Parameter(topArc.StartPoint.Y);
            x2Line.Param = new Parameter(topArc.MiddlePoint.X);
            y2Line.Param = new Parameter(topArc.MiddlePoint.Y);
            x3Line.Param = new Parameter(topArc.EndPoint.X);
            y3Line.Param = new Parameter(topArc.EndPoint.Y);
            return true;
        }

        /// <summary>
        /// Same scheme as DefineTopArc, using the bottom arc construction names.
        /// </summary>
        static bool DefineBottomArc(Document fragmentDocument, CircleArcData bottomArc)
        {
            var x1Line = GetLineConstructionByName(fragmentDocument, Constants.BottomArcX1Name);
            var y1Line = GetLineConstructionByName(fragmentDocument, Constants.BottomArcY1Name);
            var x2Line = GetLineConstructionByName(fragmentDocument, Constants.BottomArcX2Name);
            var y2Line = GetLineConstructionByName(fragmentDocument, Constants.BottomArcY2Name);
            var x3Line = GetLineConstructionByName(fragmentDocument, Constants.BottomArcX3Name);
            var y3Line = GetLineConstructionByName(fragmentDocument, Constants.BottomArcY3Name);
            if (x1Line == null || y1Line == null || x2Line == null || y2Line == null || x3Line == null || y3Line == null)
                return false;
            x1Line.Param = new Parameter(bottomArc.StartPoint.X);
            y1Line.Param = new Parameter(bottomArc.StartPoint.Y);
            x2Line.Param = new Parameter(bottomArc.MiddlePoint.X);
            y2Line.Param = new Parameter(bottomArc.MiddlePoint.Y);
            x3Line.Param = new Parameter(bottomArc.EndPoint.X);
            y3Line.Param = new Parameter(bottomArc.EndPoint.Y);
            return true;
        }

        /// <summary>
        /// Unlike the circle and line lookups, a name with no match also shows an error, and that
        /// message includes the missing name.
        /// </summary>
        static SplineConstruction GetSplineConstruction(Document document, string outlineName)
        {
            var constructions = document.GetConstructions();
            if (constructions != null)
            {
                foreach (var construction in constructions)
                {
                    if (string.Equals(outlineName, construction.DisplayName))
                    {
                        if (construction is SplineConstruction spline)
                            return spline;
                        AlertUtils.ShowError(Properties.Resources.IDS_NotDefineCurveTypeMsg);
                        return null;
                    }
                }
            }
            AlertUtils.ShowError(Properties.Resources.IDS_NotFindConstructionMsg + " : " + outlineName);
            return null;
        }

        void EditSpline(SplineConstruction splineConstruction, Contour contour)
        {
        }

        /// <summary>
        /// Replaces all spline points with the contour points in order, each given Parameter(1).
        /// Deleting from the highest index down keeps the indices still to be deleted valid.
        /// </summary>
        static void Change(SplineConstruction splineConstruction, Contour contour)
        {
            for (int i = splineConstruction.PointCount - 1; i >= 0; i--)
            {
                splineConstruction.DeletePoint(i);
            }
            for (int i = 0; i < contour.Points.Count; i++)
            {
                splineConstruction.AddPoint(new SelroLia.Drawing.Point(contour.Points[i].X, contour.Points[i].Y), new Parameter(1));
            }
        }

        /// <summary>
        /// A null or empty contour fails the step without looking up the spline. Points are
        /// replaced before the degree is set from the precision parameters.
        /// </summary>
        bool DefineCurve(Document fragmentDocument, string curveName, Contour contour, SplineParameters splineParameters)
        {
            if (contour != null && contour.Points.Count > 0)
            {
                var curveConstruction = GetSplineConstruction(fragmentDocument, curveName);
                if (curveConstruction == null)
                    return false;
                Change(curveConstruction, contour);
                curveConstruction.SetDegree(splineParameters.Degree);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always returns false for this changer.
        /// </summary>
        public bool Changes3D()
        {
            return false;
        }
    }
}
