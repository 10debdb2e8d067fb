/*
 * Rebuilds the hatched area of a 2D gear fragment after the base class has written the tooth
 * geometry. SetElements lets Elements2DChanger fill the named constructions, regenerates the
 * document, then finds or creates the area on the front workplane page and refills its contours.
 * GetSortItem turns the outlines attached to the gear profile object into endpoint records.
 * AttachSegment chains them end to end, and GetSortedOutlines turns the chain into contour
 * segments. An internal gear gets a second contour made from the outer circle outline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Drawing;
using SelroLia.Model;
using SelroLia.Model.Model2D;

namespace SelroLia.Gears.Plugin
{
    class Animation2DElementsChanger : Elements2DChanger
    {
        public Animation2DElementsChanger(GearPair gearPair, ToothType toothType) : base(gearPair, toothType) { }
        
        public override bool SetElements(Document fragmentDocument, GearData gearData)
        {
            var result = base.SetElements(fragmentDocument, gearData);
            // Runs a partial regeneration, without a bill of materials update, so the outlines
            // read below are rebuilt from the parameters the base call just wrote.
            fragmentDocument.Regenerate(new RegenerateOptions() { Full = false, UpdateBillOfMaterials = false });
            var page = fragmentDocument.GetPages().Where(p => p.Name == Constants.frontWorkplanePageName).FirstOrDefault();
            var area = fragmentDocument.GetAreas().Where(a => a.Page == page).FirstOrDefault();
            // An existing area on that page is reused with its contours cleared, so repeated calls
            // do not stack contours. Otherwise a diagonal-hatched area is created there, coloured
            // 103 for the pinion and 127 for the gear.
            if (area != null)
                area.DeleteAllContours();
            else
                area = new Area(fragmentDocument) { FillStyle = AreaFillStyle.Diagonal, Color = toothType == ToothType.Pinion ? 103 : 127, Page = page };
            
            // Only outlines that are parents of the gear profile object are used. When that object
            // is missing, no contour is added and the base result is still returned.
            if (fragmentDocument.GetObjectByName(Constants.GearProfileName) is var outlines && outlines != null)
            {
                var items = outlines.Parents.Where(p => p.Object is Outline).Select(p => p.Object).Cast<Outline>();

                var contour = area.AppendContour();
                GetSortedOutlines(contour, items);

                // Internal gears of the Gear tooth type get a second contour. It holds only the
                // outline whose parents include the outer circle construction, added with
                // Direction true.
                if (type == Type.Internal && toothType == ToothType.Gear)
                {
                    var contour2 = area.AppendContour();
                    var outlineOuterCircle = items.Where(c => c.Parents.Where(parent => parent.Object.DisplayName == Constants.outerCircleName).Any()).FirstOrDefault();
                    new OutlineContourSegment(contour2) { Outline = outlineOuterCircle, Direction = true };
                }                    
            }
            // The result comes only from the base step; the area work above does not change it.
            return result;
        }

        /// <summary>
        /// Keeps only polyline and arc outlines, then chains them starting from the first one, and
        /// First throws when none remain. Example: A runs P0 to P1, B runs P2 to P1 and C runs P2
        /// to P3. The calls yield (A,false), then (B,true) prepended, then (C,false) prepended.
        /// Segments are created in the order C, B, A.
        /// </summary>
        private IEnumerable<OutlineContourSegment> GetSortedOutlines(SelroLia.Model.Model2D.Contour contour, IEnumerable<Outline> items)
        {
            var sortItems = items.Select(i => GetSortItem(i)).Where(i => i != null).ToList();

            var first = sortItems.First();

            var segments = new List<Tuple<Outline, bool>>();
            var firstPoint = first.Start;
            var lastPoint = first.Start;

            var count = sortItems.Count;
            var list = new List<OutlineContourSegment>();

            // One AttachSegment call per item, so each item is attached at most once; items that
            // never match an open end are left out of the contour.
            for (int i = 0; i < count; i++)
            {
                AttachSegment(sortItems, segments, ref firstPoint, ref lastPoint);
            }

            for (int i = 0; i < segments.Count; i++)
            {
                var outline = segments[i].Item1;
                var direction = segments[i].Item2;
                var segment = new OutlineContourSegment(contour) { Outline = outline, Direction = direction };
            }
            return list;
        }

        /// <summary>
        /// Attaches the first remaining item with an endpoint at firstPoint, prepends it, removes
        /// it from the source list and moves firstPoint to its other end. A match on Start records
        /// false and a match on End records true; when nothing matches, the call changes nothing.
        /// </summary>
        void AttachSegment(List<SortItem> sourceItems, List<Tuple<Outline, bool>> segments, ref SelroLia.Drawing.Point firstPoint, ref SelroLia.Drawing.Point lastPoint)
        {
            for (int i = 0; i < sourceItems.Count; i++)
            {
                var sortItem = sourceItems[i];
                var name = sortItem.Outline.DisplayName;
                if (AreEqual(sortItem.Start, firstPoint))
                {
                    firstPoint = sortItem.End;
                    segments.Insert(0, new Tuple<Outline, bool>(sortItem.Outline, false));
                    sourceItems.RemoveAt(i);
                    break;
                }
                if (AreEqual(sortItem.End, firstPoint))
                {
                    firstPoint = sortItem.Start;
                    segments.Insert(0, new Tuple<Outline, bool>(sortItem.Outline, true));
                    sourceItems.RemoveAt(i);
                    break;
                }                
            }
        }

        /// <summary>
        /// Points match when Utils.DoublesAreEqual accepts both X and Y with 0.02 passed as the
        /// tolerance, so ends that nearly touch still chain.
        /// </summary>
        private bool AreEqual(SelroLia.Drawing.Point start, SelroLia.Drawing.Point end)
        {
            return Utils.DoublesAreEqual(start.X, end.X, 0.02) && Utils.DoublesAreEqual(start.Y, end.Y, 0.02);
        }

        /// <summary>
        /// A polyline's ends are its first and last vertices, and an arc's are its stored start and
        /// end. Any other geometry gives null, which the caller filters out.
        /// </summary>
        private SortItem GetSortItem(Outline arg)
        {
            if (arg.Geometry is PolylineGeometry polyline)
            {
                var start = new SelroLia.Drawing.Point(polyline.GetX(0), polyline.GetY(0));
                var end = new SelroLia.Drawing.Point(polyline.GetX(polyline.Count - 1), polyline.GetY(polyline.Count - 1));
                return new SortItem() { Start = start, End = end, Outline = arg };
            }
            else if (arg.Geometry is CircleArcGeometry arc)
            {
                var start = new SelroLia.Drawing.Point(arc.StartX, arc.StartY);
                var end = new SelroLia.Drawing.Point(arc.EndX, arc.EndY);
                return new SortItem() { Start = start, End = end, Outline = arg };
            }
            return null;
        }
    }

    /// <summary>
    /// Endpoints of one outline, used only while chaining outlines into a contour.
    /// </summary>
    class SortItem
    {
        public SelroLia.Drawing.Point Start { get; set; }
        public SelroLia.Drawing.Point End { get; set; }
        public Outline Outline { get; set; }
    }
}
