/*
 * Manages intersection feedback in the gearing preview. After each recalculation,
 * UpdateIntersectionControls hides intersection objects shown earlier, sets the next-intersection
 * button's state, icon and hint from the intersection count, refreshes the preview and zooms onto
 * the gearing line. The next-intersection button steps through intersections in a cycle, and the
 * zoom button switches between the gearing line and the preview's limits. Hiding the area, circle
 * and contact point is done in its own document change set.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Drawing;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Model2D;
using SelroLiaUtilsType = SelroLia.Gears.Plugin.Utils;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Handles intersection display for internal gearings.
    /// </summary>
    class IntersectionHandler
    {
        /// <summary>
        /// Index of the intersection shown last. It is reset to 0 on each update, so with three
        /// intersections the first click shows index 1, and with one intersection it wraps back to
        /// 0.
        /// </summary>
        private int _selectedIntersectionIndex;
        private readonly AnimationGearing _tempPair;
        private readonly Controls _controls;
        public event EventHandler OnNextIntersectionShown;
        private static Icon NoIntersections = SelroLiaUtilsType.LoadIcon("gear_ok");
        private static Icon HasIntersections = SelroLiaUtilsType.LoadIcon("gear_error");
        private bool _zoomed;
        /// <summary>
        /// The fraction of the gearing line's X and Y extent that is added as a margin when zooming
        /// in.
        /// </summary>
        private const double ZoomScale = 0.4;

        public IntersectionHandler(AnimationGearing tempPair, Controls _controls)
        {
            _tempPair = tempPair;
            this._controls = _controls;
            _controls.NextIntersection.Clicked += OnNextIntersectionButtonClicked;
            _controls.ToggleAnimationZoomControl.Clicked += OnZoomClicked;
        }

        private void OnZoomClicked(object sender, EventArgs e)
        {
            ToggleZoom();
        }

        /// <summary>
        /// Zooms or unzooms to the gearing line.
        /// </summary>
        private void ToggleZoom()
        {
            // The flag is flipped first; ZoomIn relies on this by setting it to false beforehand,
            // which forces the zoom-in branch.
            _zoomed = !_zoomed;
            var control = _controls.GearingPreviewControl;
            if (_zoomed)
            {
                GearingLine gearline = _tempPair.CalculatedGearData.GearData.GearingLine;
                double deltaX = ZoomScale * Math.Abs(gearline.End.X - gearline.Start.X);
                double deltaY = ZoomScale * Math.Abs(gearline.End.Y - gearline.Start.Y);
                Point topLeft = new Point(gearline.Start.X - deltaX, gearline.End.Y - deltaY);
                Point bottomRight = new Point(gearline.End.X + deltaX, gearline.Start.Y + deltaY);
                Rectangle r = new Rectangle(topLeft, bottomRight);
                control.SetZoomRectangle(r);
            }
            else
            {
                control.ZoomLimits();
            }
        }

        /// <summary>
        /// Hides intersection circle and areaInt.
        /// </summary>
        internal void HideIntersectionElements()
        {
            HideIntersectionElements(_tempPair.GearPair);
        }

        internal void UpdateIntersectionControls()
        {
            _selectedIntersectionIndex = 0;
            HideIntersectionElements(_tempPair.GearPair);
            // Reading GearData may run a full recalculation if the cached result was invalidated.
            var gdata = _tempPair.CalculatedGearData.GearData;
            if (gdata != null && gdata.GearingIntersections.Count > 0)
            {
                _controls.NextIntersection.IsEnabled = true;
                _controls.NextIntersection.Icon = HasIntersections;
                _controls.NextIntersection.HintText = Resources.IDS_NextIntersectionButtonLabel;
            }
            else
            {
                _controls.NextIntersection.IsEnabled = false;
                _controls.NextIntersection.Icon = NoIntersections;
                _controls.NextIntersection.HintText = Resources.IDS_NoIntersections;
            }
            _controls.UpdatePreview(_tempPair.GearPair);
            ZoomIn();
        }

        /// <summary>
        /// Forces the zoomed-in state whatever earlier toggles left, by clearing the flag and then
        /// toggling.
        /// </summary>
        private void ZoomIn()
        {
            _zoomed = false;
            ToggleZoom();
        }

        /// <summary>
        /// Shows intersections one by one if more one available.
        /// 
        /// </summary>
        private void OnNextIntersectionButtonClicked(object sender, EventArgs e)
        {
            GearData gdata = _tempPair.CalculatedGearData.GearData;
            if (gdata.GearingIntersections != null)
            {
                // The event is raised before the count check, so listeners are notified even when
                // there is nothing to show.
                OnNextIntersectionShown?.Invoke(this, EventArgs.Empty);
                int intersectionsCount = gdata.GearingIntersections.Count;
                if (intersectionsCount > 0)
                {
                    _selectedIntersectionIndex += 1;
                    if (_selectedIntersectionIndex >= intersectionsCount)
                    {
                        _selectedIntersectionIndex = 0;
                    }
                    GearingIntersection intersection = gdata.GearingIntersections[_selectedIntersectionIndex];
                    _tempPair.ShowIntersection(gdata, intersection);
                    _controls.GearingPreviewControl.Redraw();
                }
            }
        }

        protected void HideIntersectionElements(GearPair gearPair)
        {
            // All three hides share one change set named by the hide resource, and any of the
            // three objects that is absent is skipped.
            _tempPair.Document.BeginChanges(Resources.IDS_HideIntersectionAction);
            Area area = gearPair.IntersectionArea.Value;
            if (area != null)
                SelroLiaUtils.HideModelObject(area);
            CircleOutline circleOutline = gearPair.IntersectionCircle.Value;
            if (circleOutline != null)
                SelroLiaUtils.HideModelObject(circleOutline);
            CircleOutline contactPoint = gearPair.ContactPoint.Value;
            if (contactPoint != null)
                SelroLiaUtils.HideModelObject(contactPoint);
            _tempPair.Document.EndChanges();
        }
    }
}
