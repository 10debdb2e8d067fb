/*
 * A WinForms OxyPlot view that draws one red line from Points and decorates it with annotations.
 * Callers set Points, Extremum, HighlightedPoint and DisplayedLabelText, then call Redraw, which
 * copies the points into the series, rebuilds every annotation and invalidates the plot. Both axes
 * draw an arrow head at their maximum. The vertical axis labels only the values in MajorTicks,
 * which the annotation rebuild sets to the highlighted Y or to zero. Helper classes draw a diamond
 * marker with an outlined value label and a text line centred above the plot area.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Math = System.Math;

/// need link System.Windows.Forms.dll
namespace SelroLia.Gears.Plugin
{
	using System.Collections.Generic;

	using OxyPlot;
	using OxyPlot.Annotations;
	using OxyPlot.Axes;
	using OxyPlot.Series;
	using OxyPlot.WindowsForms;

	using SelroLia.Drawing;

	class PlotControl : PlotView
	{
		private PlotModel _model;
		public List<Point> Points { get; set; }

		/// <summary>
		/// In OxyPlot's line tracker, slot {2} is the X value and slot {4} is the Y value, both
		/// shown here to two decimals.
		/// </summary>
		private LineSeries lineSeries = new LineSeries { Color = OxyColors.Red, TrackerFormatString = "({2:0.##}; {4:0.##})", };

		private FilterAxis _verticalAxis;

		public Point Extremum { get; set; }
		public Point HighlightedPoint { get; set; }

		public string DisplayedLabelText { get; set; }

		public PlotControl(string horizontalAxisLabel, string horizontalUnit, string verticalAxisLabel, string verticalUnit)
		{
			Points = new List<SelroLia.Drawing.Point>();

			// OxyThickness takes left, top, right and bottom in pixels.
			_model = new PlotModel { PlotMargins = new OxyThickness(60, 25, 10, 35), PlotAreaBorderThickness = new OxyThickness(0) };
			_model.Series.Add(lineSeries);

			// Padding extends the axis by a fraction of the data range at each end; for example,
			// data from 0 to 50 with 0.1 spans about -5 to 55.
			_model.Axes.Add(new ArrowAxis
			{
				Position = AxisPosition.Bottom,
				TitlePosition = 1,
				AxislineThickness = 1,
				AxislineStyle = LineStyle.Solid,
				Title = horizontalAxisLabel,
				Unit = horizontalUnit,
				IsPanEnabled = false,
				IsZoomEnabled = false,
				MaximumPadding = 0.1,
				MinimumPadding = 0.1
			});

			// A reference to the vertical axis is kept so that its title, unit and major ticks can
			// be changed later.
			_verticalAxis = new FilterAxis
			{
				Position = AxisPosition.Left,
				TitlePosition = 1,
				AxislineThickness = 1,
				AxislineStyle = LineStyle.Solid,
				Title = verticalAxisLabel,
				Unit = verticalUnit,
				IsPanEnabled = false,
				IsZoomEnabled = false,
				MaximumPadding = 0.2,
				MinimumPadding = 0.1
			};

			_model.Axes.Add(_verticalAxis);

			// Fills and annotates once so that the model is consistent with the initial empty
			// point list before it is assigned to the view.
			FillLineSeries();
			RebuildAnnotations();
			Model = _model;

			Dock = System.Windows.Forms.DockStyle.Bottom;
			Location = new System.Drawing.Point(0, 0);
			Size = new System.Drawing.Size(200, 200);
			TabIndex = 0;
		}

		public void SetVerticalAxisLabels(string title, string unit)
		{
			_verticalAxis.Title = title;
			_verticalAxis.Unit = unit;
		}

		/// <summary>
		/// The public properties take effect only here; setting them alone does not change what is
		/// drawn.
		/// </summary>
		public void Redraw()
		{
			FillLineSeries();
			RebuildAnnotations();
			_model.InvalidatePlot(true);
		}

		private void RebuildAnnotations()
		{
			_model.Annotations.Clear();

			// The vertical line marks the X of the last point in the list, which is the right edge
			// of the curve only if Points is ordered by X.
			if (Points.Count > 0)
			{
				_model.Annotations.Add(new LineAnnotation
				{
					Type = LineAnnotationType.Vertical,
					X = Points[Points.Count - 1].X,
					Color = OxyColors.Black,
				});
			}

			// A value of (0,0) stands for no extremum; any other value draws the marker.
			if ((Extremum.X != 0) || (Extremum.Y != 0))
			{
				_model.Annotations.Add(CreateMaximumPointAnnotation(Extremum));
			}

			if ((HighlightedPoint.X != 0) || (HighlightedPoint.Y != 0))
			{
				// The horizontal line runs from the left edge to the highlighted X, and the
				// vertical line through that X spans the full height.
				_model.Annotations.Add(new LineAnnotation
				{
					Type = LineAnnotationType.Horizontal,
					Y = HighlightedPoint.Y,
					MaximumX = HighlightedPoint.X,
					Color = OxyColors.Black,
				});

				_model.Annotations.Add(new LineAnnotation
				{
					Type = LineAnnotationType.Vertical,
					X = HighlightedPoint.X,
					Color = OxyColors.Black,
				});
				// The single labelled vertical tick becomes the highlighted Y rounded to two
				// decimals, for example 12.3456 gives 12.35. Without a highlight the single tick
				// is 0.
				_verticalAxis.MajorTicks = new List<double>() { Math.Round(HighlightedPoint.Y, 2) };
			}
			else
				_verticalAxis.MajorTicks = new List<double>() { 0 };

			if(!String.IsNullOrEmpty(DisplayedLabelText))
			{
				_model.Annotations.Add(new OverlayTextAnnotation {
				    Text = DisplayedLabelText,
				});
			}
		}

		private void FillLineSeries()
		{
			lineSeries.Points.Clear();

			foreach (var v in Points)
			{
				lineSeries.Points.Add(new DataPoint(v.X, v.Y));
			}
		}

		private PointAnnotation CreateMaximumPointAnnotation(SelroLia.Drawing.Point maxPoint)
		{
			// Invariant culture makes the label use a dot as the decimal separator under any
			// system locale.
			return new CustomPointAnnotation
			{
				X = maxPoint.X,
				Y = maxPoint.Y,
				Text = Math.Round(maxPoint.Y, 2).ToString(CultureInfo.InvariantCulture),
				Shape = MarkerType.Diamond,
				Fill = OxyColors.Red,
				TextHorizontalAlignment = HorizontalAlignment.Center,
				TextVerticalAlignment = VerticalAlignment.Bottom,
			};
		}
	}

	class CustomPointAnnotation : PointAnnotation
	{
		/// <summary>
		/// Draws the marker, then draws the label four times in dark gray shifted one pixel left,
		/// right, up and down, and finally in black at the centre, which gives the text an outline.
		/// </summary>
		public override void Render(IRenderContext rc)
		{
			var actualPosition = Transform(X, Y);

			var clippingRectangle = GetClippingRect();
			rc.DrawMarker(clippingRectangle, actualPosition, Shape, CustomOutline, Size, Fill, Stroke, StrokeThickness);
			if (!string.IsNullOrEmpty(Text))
			{
				HorizontalAlignment ha;
				VerticalAlignment va;
				GetActualTextAlignment(out ha, out va);
				// OxyPlot alignment enums hold -1, 0 or 1. Center gives dx 0, and Bottom gives dy
				// of -(Size + TextMargin), which lifts the text above the marker; the extra 5 then
				// moves it back down slightly.
				double dx = -(int)ha * (Size + TextMargin);
				double dy = -(int)va * (Size + TextMargin);
				ScreenPoint pt1 = actualPosition + new ScreenVector(dx, dy + 5);

				DrawText(rc, clippingRectangle, ha, va, pt1 + new ScreenVector(1, 0));
				DrawText(rc, clippingRectangle, ha, va, pt1 + new ScreenVector(-1, 0));
				DrawText(rc, clippingRectangle, ha, va, pt1 + new ScreenVector(0, -1));
				DrawText(rc, clippingRectangle, ha, va, pt1 + new ScreenVector(0, 1));

				rc.DrawClippedText(clippingRectangle, pt1, Text, OxyColors.Black, ActualFont, ActualFontSize, ActualFontWeight, TextRotation, ha, va);
			}
		}

		private void DrawText(IRenderContext rc, OxyRect clippingRectangle, HorizontalAlignment ha, VerticalAlignment va, ScreenPoint shadowPosition)
		{
			rc.DrawClippedText(clippingRectangle, shadowPosition, Text, OxyColors.DarkGray, ActualFont, ActualFontSize, ActualFontWeight, TextRotation, ha, va);
		}

		/// <summary>
		/// Returns the alignments exactly as set, with no adjustment for rotation.
		/// </summary>
		protected void GetActualTextAlignment(out HorizontalAlignment ha, out VerticalAlignment va)
		{
			ha = TextHorizontalAlignment;
			va = TextVerticalAlignment;
		}
	}

	internal class FilterAxis : ArrowAxis
	{
		public List<double> MajorTicks { get; set; }

		public FilterAxis()
		{
			MajorTicks = new List<double>() { 0 };
		}

		/// <summary>
		/// Minor ticks come from the normal step across the visible range, capped at 1000 values.
		/// The major ticks and their labels are exactly MajorTicks, so only those values are
		/// labelled.
		/// </summary>
		public override void GetTickValues(out IList<double> majorLabelValues, out IList<double> majorTickValues, out IList<double> minorTickValues)
		{
			minorTickValues = CreateTickValues(ActualMinimum, ActualMaximum, ActualMinorStep, 1000);
			// The same list object is returned, so assigning a new MajorTicks list is how
			// RebuildAnnotations changes the labels.
			majorTickValues = MajorTicks;
			majorLabelValues = majorTickValues;
		}
	}

	internal class ArrowAxis : LinearAxis
	{
		/// <summary>
		/// After the normal axis drawing, adds a black triangle beyond the axis maximum. On the
		/// bottom axis its tip is 18 pixels right of the maximum and its base is at 4 pixels. On
		/// the left axis the tip is 18 pixels above, because screen Y grows downward.
		/// </summary>
		public override void Render(IRenderContext rc, int pass)
		{
			base.Render(rc, pass);
			var a = new List<ScreenPoint>();
			if (IsHorizontal())
			{
				var p = Transform(ActualMaximum);
				a.Add(new ScreenPoint(p + 4, PlotModel.PlotArea.Bottom - 4));
				a.Add(new ScreenPoint(p + 18, PlotModel.PlotArea.Bottom));
				a.Add(new ScreenPoint(p + 4, PlotModel.PlotArea.Bottom + 4));
			}
			else
			{
				var p = Transform(ActualMaximum);
				a.Add(new ScreenPoint(PlotModel.PlotArea.Left - 4, p - 4));
				a.Add(new ScreenPoint(PlotModel.PlotArea.Left, p - 18));
				a.Add(new ScreenPoint(PlotModel.PlotArea.Left + 4, p - 4));
			}
			rc.DrawPolygon(a, OxyColors.Black, OxyColors.Undefined);
		}
	}

	public class OverlayTextAnnotation : TextAnnotation
	{
		public OverlayTextAnnotation()
		{
			// Red is only the default; callers can still set TextColor afterwards.
			TextColor = OxyColors.Red;
		}

		/// <summary>
		/// After the base rendering, draws the text again horizontally centred on the plot area at
		/// half its height above the top edge. For example, 14-pixel-high text with the plot top at
		/// 25 is placed at y 18.
		/// </summary>
		public override void Render(IRenderContext rc)
		{
			base.Render(rc);
			var textSize = rc.MeasureText(Text, ActualFont, ActualFontSize, ActualFontWeight);
			var x = PlotModel.PlotArea.Center.X;
			var y = PlotModel.PlotArea.Top - textSize.Height / 2;
			var pos = new ScreenPoint(x, y);
			rc.DrawMathText(pos, Text, GetSelectableFillColor(ActualTextColor), ActualFont, ActualFontSize, ActualFontWeight, TextRotation, TextHorizontalAlignment, TextVerticalAlignment);
		}
	}
}
