/*
 * Drives the built 2D gearing view in three ways: it sets both 2D fragments to a given meshing
 * angle, shows a tooth intersection with its marker and area, and steps an animation by elapsed
 * time. Each path gets a pinion angle, derives the gear angle through the ratio, flips it for
 * internal gearing and normalises both angles into 0 to 360 degrees. Every path except the
 * intersection path rotates the fragments only when both 2D fragments exist. Each path ends with a
 * light regeneration that skips projections and the full rebuild.
 */
using System;
using SelroLia.Drawing;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Gears.Plugin.ProxyObjects;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class CreateGearingCmd
    {
        /// <summary>
        /// The rotation and the contact update form one named change in the document, which
        /// EndChanges closes after the regeneration.
        /// </summary>
        internal static void RotateFragments(double ratio, GearingInfo gearingInfo, Document document, GearPair gearPair)
        {
            document.BeginChanges(Resources.IDS_NextIntersectionActionName);

            RotateToAngle(ratio, gearingInfo.PinionRotation, gearPair);

            UpdateContactPoint(gearPair.ContactPoint, gearingInfo.ContactPoint, gearPair.Parameters.Module);

            document.Regenerate(new RegenerateOptions()
            {
                Projections = false,
                Full = false,
                UpdateAllLinks = false
            });
            document.EndChanges();
        }

        /// <summary>
        /// Same rule as the 2D contact update: a point of exactly (0, 0) hides the marker;
        /// otherwise the marker is moved to the point, sized to a tenth of the module and shown.
        /// </summary>
        private static void UpdateContactPoint(ReferenceHolder<CircleOutline> holder, Point contactPoint, double module)
        {
            var contact = holder.Value;
            if (contact != null && (contactPoint.X != 0 || contactPoint.Y != 0))
            {
                var contactCenterNode = (FreeNode)contact.CenterNode;
                contactCenterNode.X = contactPoint.X;
                contactCenterNode.Y = contactPoint.Y;

                contact.Radius = 0.1 * module;
                SelroLiaUtils.ShowModelObject(contact);
            }
            else
            {
                SelroLiaUtils.HideModelObject(contact);
            }
        }

        /// <summary>
        /// The gear turns by the pinion angle divided by the ratio, negated for internal gearing:
        /// ratio 2 and pinion angle 90 give 45, or -45 for internal, which ClampAngle turns into
        /// 315.
        /// </summary>
        private static void RotateToAngle(double ratio, double pinionAngle, GearPair gearPair)
        {
            double gearAngle = pinionAngle / ratio;

            if (gearPair.Parameters.Type == Type.Internal)
                gearAngle *= -1;

            var pinion = gearPair.Pinion2D.GetValue() as Fragment;
            var gear = gearPair.Gear2D.GetValue() as Fragment;
            if (pinion != null && gear != null)
            {
                pinion.Angle = ClampAngle(pinionAngle);
                gear.Angle = ClampAngle(gearAngle);
            }
        }
        
        internal static Layer GetLayerByName(Document document, string name)
        {
            Layer layer = null;
            foreach (var candidate in document.GetLayers())
            {
                if (candidate.Name.Equals(name))
                {
                    layer = candidate;
                    break;
                }
            }

            return layer;
        }

        /// <summary>
        /// Unhides the gearing layer and rotates to the intersection angle using the gear entry's
        /// ratio. It then places the intersection circle at the intersection point with a radius of
        /// 0.15 times the module. The area built on that circle is shown and the contact marker is
        /// hidden.
        /// </summary>
        internal static void ShowIntersection(GearData gearData, GearingIntersection intersection, Document document, GearPair gearPair)
        {
            document.BeginChanges(Resources.IDS_NextIntersectionActionName);

            SelroLia.Model.Layer layer = GetLayerByName(document, Constants.GearingElementsLayerName);
            if (layer != null)
            {
                layer.Hidden = false;
            }

            RotateToAngle(gearData.GearModelDatas[1].gearData2D.GearRatio, intersection.PinionAngle, gearPair);
            
            var circle = gearPair.IntersectionCircle.GetValue() as CircleOutline;
            if (circle != null)
            {
                SelroLiaUtils.ShowModelObject(circle);

                var intersectionPoint = intersection.IntersectionPoint;

                circle.Radius = 0.15 * gearPair.Parameters.Module;
                var circleCenterNode = (FreeNode)circle.CenterNode;
                circleCenterNode.X = intersectionPoint.X;
                circleCenterNode.Y = intersectionPoint.Y;
            }

            var area = gearPair.IntersectionArea.Value;
            if (area != null)
            {
                SelroLiaUtils.ShowModelObject(area);
            }

            var contact = gearPair.ContactPoint.Value;
            if (contact != null)
            {
                SelroLiaUtils.HideModelObject(contact);
            }

            document.Regenerate(new RegenerateOptions()
            {
                Projections = false,
                Full = false,
                UpdateAllLinks = false
            });
            document.EndChanges();
        }

        /// <summary>
        /// Advances the animation by deltaTime after capping it at LimitNumberDelta * 1000. With
        /// RevolutionSec 1 the speed is 0.36 per unit, so Double speed and deltaTime 100 give 2 *
        /// 0.36 * 100 = 72; the % applies after both multiplications. The pinion turns by its ratio
        /// times that angle and the gear by the angle divided by its ratio. Both are negated unless
        /// reverse is set, then added to the current angles and clamped.
        /// </summary>
        internal static void Rotate2DFragments(Document document, GearPair gearPair, bool reverse, double deltaTime)
        {
            var gearData = CalculationVariants.GetItems(gearPair);
            var gearsModelData = gearData.GearModelDatas;

            // Requires exactly Constants.gearCount model entries, because entries 0 and 1 are read
            // below.
            if (gearsModelData == null || gearsModelData.Count != Constants.gearCount)
                return;

            double timeCoef = 1;

            // Speeds not listed keep the factor of 1.
            switch (gearPair.Parameters.AnimationSpeed)
            {
                case AnimationSpeed.Half:
                    timeCoef = 0.5;
                    break;
                case AnimationSpeed.Natural:
                    timeCoef = 1;
                    break;
                case AnimationSpeed.Double:
                    timeCoef = 2;
                    break;
            }

            deltaTime = Math.Min(deltaTime, gearData.PowerCharacteristics.LimitNumberDelta * 1000);

            //угловая скорость
            double angularSpeedSec = 360 * gearData.PowerCharacteristics.RevolutionSec / 1000;

            //угол поворота шестерни при заданном временном интервале
            double angle = timeCoef * angularSpeedSec * deltaTime % 360;

            //угол поворота шестерен
            double pinionAngle = gearsModelData[0].gearData2D.GearRatio * angle;
            double gearAngle = 1 / gearsModelData[1].gearData2D.GearRatio * angle;

            if (gearPair.Parameters.Type == Type.Internal)
                gearAngle *= -1;

            if (!reverse)
            {
                pinionAngle *= -1;
                gearAngle *= -1;
            }

            var pinion = gearPair.Pinion2D.GetValue() as Fragment;
            var gear = gearPair.Gear2D.GetValue() as Fragment;
            if (pinion != null && gear != null)
            {
                pinion.Angle = ClampAngle(pinion.Angle.Value + pinionAngle);
                gear.Angle = ClampAngle(gear.Angle.Value + gearAngle);

                document.Regenerate(new RegenerateOptions()
                {
                    Projections = false,
                    Full = false,
                    UpdateAllLinks = false
                });
            }
        }

        /// <summary>
        /// Adds whole turns until the angle is non-negative, then reduces it modulo 360 into [0,
        /// 360): -30 gives 330 and 725 gives 5.
        /// </summary>
        private static double ClampAngle(double angle)
        {
            while (angle < 0)
                angle += 360;
            return angle % 360;
        }
    }
}
