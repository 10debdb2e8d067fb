/*
 * Creates or updates a gear mate between a pair's pinion and gear fragments. After regenerating
 * the 3D model, it looks on each fragment for an edge axis parallel to the fragment's local Y
 * axis. It then sets the mate's ratios from the calculated 2D gear data, lets both fragments
 * rotate about Y, and stores the mate back in the pair's joint reference.
 */
using System;
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    class GearJoint
    {
        private readonly Document _document;
        private readonly GearPair _gearPair;
        private readonly GearData _gearData;

        public GearJoint(Document document, GearPair gearPair, GearData gearData)
        {
            _document = document;
            _gearPair = gearPair;
            _gearData = gearData;
        }

        internal void Create()
        {
            // The model is regenerated first so that the fragments' solids and edges match the
            // current geometry before the axes are searched.
            _document.Regenerate3D();
            Fragment3D pinionFragment = _gearPair.Pinion.Value;
            Fragment3D gearFragment = _gearPair.Gear.Value;
            ModelAxis pinionElement = GetJointElement(pinionFragment);
            ModelAxis gearElement = GetJointElement(gearFragment);

            // If either fragment has no valid solid or no matching edge, no mate is created or
            // changed.
            if (pinionElement != null && gearElement != null)
            {
                // An existing joint is reused, so repeated calls reconfigure the same mate instead
                // of adding another.
                Mate gearingJoint = _gearPair.Joint.Value ?? new Mate(_document);
                gearingJoint.Type = Mate.MateType.GearMate;
                gearingJoint.Element1 = pinionElement;
                gearingJoint.Element2 = gearElement;
                // Ratio 1 comes from GearModelDatas[0] and ratio 2 from GearModelDatas[1],
                // matching Element1 (pinion) and Element2 (gear).
                gearingJoint.AngAngRatio1 = _gearData.GearModelDatas[0].gearData2D.GearRatio;
                gearingJoint.AngAngRatio2 = _gearData.GearModelDatas[1].gearData2D.GearRatio;
                gearingJoint.ReversedDirection = true;
                FixFragmentFreedom(pinionFragment);
                FixFragmentFreedom(gearFragment);
                _gearPair.Joint.SetReference(gearingJoint);
            }
        }

        /// <summary>
        /// Устанавливает фрагменту правильные параметры, чтобы он мог нормально вращаться при работе сопряжения
        /// </summary>
        private static void FixFragmentFreedom(Fragment3D fragment)
        {
            fragment.FreedomPropertyContainer.EnableRotationY = true;
        }

        /// <summary>
        /// Выводит элемент (ось) к которому будет добавлено сопряжение в дереве модели.
        /// </summary>
        /// <returns>The joint element fragment.</returns>
        /// <param name="pinionFragment">Pinion fragment.</param>
        private ModelAxis GetJointElement(Fragment3D pinionFragment)
        {
            // The direction product is compared as a dot product. With unit directions, 0.999
            // accepts axes within about 2.6 degrees of the Y axis, pointing either way.
            const double Precision = 0.999;
            if (pinionFragment.Geometry.Solid?.Valid ?? false)
            {
                ModelBody body = pinionFragment.Geometry.Solid[0];
                var edges = body?.Edges.OfType<ModelEdge>();
                BaseDirection fragDir = pinionFragment.TargetLCS.Geometry.AxisY.Direction;
                var gearOrigin = pinionFragment.TargetLCS.Geometry.Origin;
                // Among edges that have a curve point and a Y-parallel axis, the one whose curve
                // point is farthest from the fragment origin is chosen; if none qualify, the
                // result is null.
                return edges.Where(f => f.Geometry.CurvePoint != null && f.Geometry.Axis != null && Math.Abs(fragDir * f.Geometry.Axis.Direction) > Precision)
                    .OrderByDescending(f => gearOrigin.Distance(f.Geometry.CurvePoint)).FirstOrDefault()?.Geometry?.Axis;
            }
            return null;
        }
    }
}
