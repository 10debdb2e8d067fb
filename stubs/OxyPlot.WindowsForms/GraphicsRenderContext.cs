// Stand-in for OxyPlot.WindowsForms (not the real library): a plain System.Drawing render context through which
// PlotView paints its PlotModel (lines, polygons, ellipses, rectangles and rotated, aligned texts).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace OxyPlot.WindowsForms
{
    /// <summary>
    /// Draws OxyPlot primitives on a <see cref="Graphics"/>.
    /// </summary>
    internal class GraphicsRenderContext : RenderContextBase, IDisposable
    {
        private readonly Graphics _g;
        private readonly GraphicsState _initialState;

        public GraphicsRenderContext(Graphics graphics)
        {
            _g = graphics;
            _initialState = _g.Save();
            _g.SmoothingMode = SmoothingMode.AntiAlias;
            _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        }

        public override void DrawLine(IList<ScreenPoint> points, OxyColor stroke, double thickness, double[] dashArray,
            LineJoin lineJoin, bool aliased)
        {
            if (points.Count < 2 || !stroke.IsVisible() || thickness <= 0)
            {
                return;
            }

            using (var pen = CreatePen(stroke, thickness, dashArray, lineJoin))
            {
                _g.SmoothingMode = aliased ? SmoothingMode.None : SmoothingMode.AntiAlias;
                _g.DrawLines(pen, ToPoints(points));
            }
        }

        public override void DrawPolygon(IList<ScreenPoint> points, OxyColor fill, OxyColor stroke, double thickness,
            double[] dashArray, LineJoin lineJoin, bool aliased)
        {
            if (points.Count < 2)
            {
                return;
            }

            _g.SmoothingMode = aliased ? SmoothingMode.None : SmoothingMode.AntiAlias;
            var pts = ToPoints(points);
            if (fill.IsVisible())
            {
                using (var brush = new SolidBrush(ToColor(fill)))
                {
                    _g.FillPolygon(brush, pts);
                }
            }

            if (stroke.IsVisible() && thickness > 0)
            {
                using (var pen = CreatePen(stroke, thickness, dashArray, lineJoin))
                {
                    _g.DrawPolygon(pen, pts);
                }
            }
        }

        public override void DrawEllipse(OxyRect rect, OxyColor fill, OxyColor stroke, double thickness)
        {
            var r = ToRectangle(rect);
            if (fill.IsVisible())
            {
                using (var brush = new SolidBrush(ToColor(fill)))
                {
                    _g.FillEllipse(brush, r);
                }
            }

            if (stroke.IsVisible() && thickness > 0)
            {
                using (var pen = CreatePen(stroke, thickness, null, LineJoin.Miter))
                {
                    _g.DrawEllipse(pen, r);
                }
            }
        }

        public override void DrawRectangle(OxyRect rect, OxyColor fill, OxyColor stroke, double thickness)
        {
            var r = ToRectangle(rect);
            if (fill.IsVisible())
            {
                using (var brush = new SolidBrush(ToColor(fill)))
                {
                    _g.FillRectangle(brush, r);
                }
            }

            if (stroke.IsVisible() && thickness > 0)
            {
                using (var pen = CreatePen(stroke, thickness, null, LineJoin.Miter))
                {
                    _g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                }
            }
        }

        public override void DrawText(ScreenPoint p, string text, OxyColor fill, string fontFamily, double fontSize,
            double fontWeight, double rotation, HorizontalAlignment halign, VerticalAlignment valign, OxySize? maxSize)
        {
            if (string.IsNullOrEmpty(text) || !fill.IsVisible())
            {
                return;
            }

            using (var font = CreateFont(fontFamily, fontSize, fontWeight))
            using (var brush = new SolidBrush(ToColor(fill)))
            {
                var size = _g.MeasureString(text, font);
                if (maxSize.HasValue)
                {
                    size.Width = Math.Min(size.Width, (float)maxSize.Value.Width);
                    size.Height = Math.Min(size.Height, (float)maxSize.Value.Height);
                }

                // Alignments are -1/0/1 (left/center/right, top/middle/bottom): the offset of the text box from p.
                float dx = halign == HorizontalAlignment.Left ? 0 : halign == HorizontalAlignment.Center ? -size.Width / 2 : -size.Width;
                float dy = valign == VerticalAlignment.Top ? 0 : valign == VerticalAlignment.Middle ? -size.Height / 2 : -size.Height;

                var state = _g.Save();
                _g.TranslateTransform((float)p.X, (float)p.Y);
                if (Math.Abs(rotation) > double.Epsilon)
                {
                    _g.RotateTransform((float)rotation);
                }

                _g.DrawString(text, font, brush, new RectangleF(dx, dy, size.Width, size.Height));
                _g.Restore(state);
            }
        }

        public override OxySize MeasureText(string text, string fontFamily, double fontSize, double fontWeight)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new OxySize(0, 0);
            }

            using (var font = CreateFont(fontFamily, fontSize, fontWeight))
            {
                var size = _g.MeasureString(text, font);
                return new OxySize(size.Width, size.Height);
            }
        }

        public override bool SetClip(OxyRect rect)
        {
            _g.SetClip(ToRectangle(rect));
            return true;
        }

        public override void ResetClip()
        {
            _g.ResetClip();
        }

        public void Dispose()
        {
            _g.Restore(_initialState);
        }

        private static Font CreateFont(string fontFamily, double fontSize, double fontWeight)
        {
            // OxyPlot sizes are device independent units (1/96 inch), that is pixels of the screen.
            var style = fontWeight >= FontWeights.Bold ? FontStyle.Bold : FontStyle.Regular;
            return new Font(string.IsNullOrEmpty(fontFamily) ? FontFamily.GenericSansSerif.Name : fontFamily,
                (float)Math.Max(fontSize, 1), style, GraphicsUnit.Pixel);
        }

        private static Pen CreatePen(OxyColor stroke, double thickness, double[] dashArray, LineJoin lineJoin)
        {
            var pen = new Pen(ToColor(stroke), (float)thickness);
            if (dashArray != null && dashArray.Length > 0)
            {
                pen.DashPattern = dashArray.Select(d => (float)Math.Max(d, 0.1)).ToArray();
            }

            pen.LineJoin = lineJoin == LineJoin.Round ? System.Drawing.Drawing2D.LineJoin.Round
                : lineJoin == LineJoin.Bevel ? System.Drawing.Drawing2D.LineJoin.Bevel : System.Drawing.Drawing2D.LineJoin.Miter;
            return pen;
        }

        private static Color ToColor(OxyColor c) => Color.FromArgb(c.A, c.R, c.G, c.B);

        private static RectangleF ToRectangle(OxyRect r) => new RectangleF((float)r.Left, (float)r.Top, (float)r.Width, (float)r.Height);

        private static PointF[] ToPoints(IList<ScreenPoint> points) => points.Select(p => new PointF((float)p.X, (float)p.Y)).ToArray();
    }
}
