/*
 * Pairs coordinate systems that pass GostDrawingConnector.IsValid with straight outline lines of
 * one drawing projection, then keys those pairs by the 3D fragment that owns each coordinate
 * system. GetDocumentConnectors supplies the candidates. GetProjectionInfoList projects each
 * candidate's origin and a point on its Y axis into drawing-view coordinates, and keeps a line
 * that starts at the origin and runs along that axis. GetFragmentProjectionInfoMap and
 * GetFragments build on that list. Nothing is cached, so each call recomputes from the
 * projection's current state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    internal class ProjectionInfoGenerator
    {
        private readonly SimpleDrawingProjection _projection;

        public ProjectionInfoGenerator(SimpleDrawingProjection projection)
        {
            _projection = projection;
        }

        public List<Fragment3D> GetFragments()
        {
            return GetFragmentProjectionInfoMap().Select(pair => pair.Key).ToList();
        }

        /// <summary>
        /// Coordinate systems linked to the projection as parents take precedence. The whole
        /// document is searched only when none of those is valid.
        /// </summary>
        private List<LCS> GetDocumentConnectors()
        {
            var directConnectors = _projection.Parents
                .Where(p => p.Object.IsKindOf(ObjectType.LCS))
                .Select(p => p.Object)
                .Distinct()
                .OfType<LCS>()
                .Where(lcs => GostDrawingConnector.IsValid(lcs))
                .ToList();

            if (directConnectors.Any())
            {
                return directConnectors;
            }

            // Не нашли связь с ЛСК через родительские элементы - пробуем найти подходящую ЛСК по всему документу
            return Document3D.GetLCSs(_projection.Document)
                .Where(lcs => GostDrawingConnector.IsValid(lcs)).ToList();
        }

        /// <summary>
        /// A coordinate system with no Fragment3D parent, or with no matched line, is left out. If
        /// two coordinate systems share a fragment, the later one in connector order replaces the
        /// earlier entry.
        /// </summary>
        internal Dictionary<Fragment3D, ProjectionInfo> GetFragmentProjectionInfoMap()
        {
            var projections = GetProjectionInfoList();
            var fragmentMap = new Dictionary<Fragment3D, ProjectionInfo>();
            foreach (var lcs in GetDocumentConnectors())
            {
                if (lcs.Parents.FirstOrDefault(obj => obj.Object is Fragment3D)?.Object is Fragment3D fragment3D)
                {
                    var projectionInfo = projections.FirstOrDefault(info => info.Connector.LCS == lcs);
                    if (projectionInfo != null)
                    {
                        fragmentMap[fragment3D] = projectionInfo;
                    }
                }
            }

            return fragmentMap;
        }

        /// <summary>
        /// Returns null when the point is null, the projection has no page, or no drawing view
        /// shows that page, and the caller then skips the candidate.
        /// </summary>
        private Point3D TransformToDrawingViewCoordinates(Point3D point)
        {
            if (point == null)
            {
                return null;
            }
            var projectionPage = _projection.GetDrawingViewPage();
            if (projectionPage == null)
            {
                return null;
            }

            var drawingView = _projection
                .Document
                .GetDrawingViews()
                .Where(view => view.ShowPage == projectionPage)
                .FirstOrDefault();
            if (drawingView == null)
            {
                return null;
            }

            // The net effect is subtracting the view offset times PageScale: with scale 2, X1 100
            // and OriginX 40, the offset is 60, so a point at X 200 becomes 200/2 − 60 = 40, times
            // 2 = 80.
            var offsetX = drawingView.X1 - drawingView.OriginX;
            var offsetY = drawingView.Y1 - drawingView.OriginY;
            var scale = drawingView.PageScale;
            point *= 1 / scale;
            return new Point3D(point.X - offsetX, point.Y - offsetY, point.Z) * scale;
        }

        public List<ProjectionInfo> GetProjectionInfoList()
        {
            var connectors = GetDocumentConnectors();
            var projections = new List<ProjectionInfo>();
            foreach (var item in new ProjectionOutlineArray(_projection))
            {
                if (item is ProjectionOutline bindingLine)
                {
                    // Only straight outline lines without an end arrow are candidates for binding.
                    if (bindingLine.Geometry is LineGeometry geometry
                        && bindingLine.EndArrowType == ArrowType.None)
                    {
                        // Coordinate systems already matched by an earlier outline are not tried
                        // again. The filtered list is taken once per outline, so a single outline
                        // can still match more than one.
                        foreach (var lcs in connectors.Where(current => projections.All(info => info.Connector.LCS != current)).ToList())
                        {
                            // Проверяем что линия геометрии указывает на ЛСК
                            var drawingVector = new Direction(geometry.X2 - geometry.X1, geometry.Y2 - geometry.Y1, 0);
                            // The projected origin and a point one unit along the Y axis give the
                            // direction on the sheet that the line must follow. Only the origin is
                            // multiplied by 1000, not the added axis vector.
                            var xVector = lcs.Geometry.AxisY.Direction.NormalizedVector();
                            var lcsOrigin = new Point3D(lcs.Geometry.Origin) * 1000;
                            var lcsOriginConnect = lcsOrigin + xVector;
                            var points = new List<Point3D>
                            {
                                TransformToDrawingViewCoordinates(_projection.ProjectPoint(lcsOriginConnect)),
                                TransformToDrawingViewCoordinates(_projection.ProjectPoint(lcsOrigin)),
                            };
                            // If either point cannot be placed in the drawing view, this
                            // coordinate system is not tried against this line.
                            if (points.Any(point => point == null))
                            {
                                continue;
                            }

                            var point1 = points[0];
                            var point2 = points[1];
                            if (!drawingVector.Colinear(point1 - point2))
                            {
                                continue;
                            }

                            // The line must start at the projected origin, within the tolerance of
                            // Utils.DoublesAreEqual.
                            if (!Utils.DoublesAreEqual(point2.X, geometry.X1) || !Utils.DoublesAreEqual(point2.Y, geometry.Y1))
                            {
                                continue;
                            }

                            var directionProjection = new Direction(geometry.X2 - geometry.X1, geometry.Y2 - geometry.Y1, 0)
                                .NormalizedVector();

                            // Colinearity alone would accept a line pointing backwards. Requiring
                            // a dot product of unit vectors of at least 0.999 (about 2.6 degrees)
                            // demands the same direction, so a reversed line, giving −1, is
                            // rejected.
                            if ((point1 - point2).NormalizedVector() * directionProjection < 0.999)
                            {
                                continue;
                            }

                            projections.Add(new ProjectionInfo()
                            {
                                BindingLine = bindingLine,
                                Connector = new GostDrawingConnector(lcs)
                            });
                        }
                    }
                }
            }

            return projections;
        }

        /// <summary>
        /// Holds one match: the connector wraps the coordinate system, and the outline is the line
        /// matched to it.
        /// </summary>
        public class ProjectionInfo
        {
            /// <summary>
            /// Абстракция, за которую будем "вешать" подобие
            /// </summary>
            public GostDrawingConnector Connector { get; set; }

            /// <summary>
            /// Точка привязки дает точку позиционирования
            /// </summary>
            public ProjectionOutline BindingLine { get; set; }
        }
    }
}
