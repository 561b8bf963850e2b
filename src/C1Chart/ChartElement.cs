namespace C1.Win.C1Chart
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1ChartBase;
	using C1.Util.Localization;
	using C1.Util.VisualEffects;

	/// <summary>
	/// The base of the renderers that draw one chart group in the plot area (PlotRect.GetCanvas
	/// picks one by chart type): the plot, the group and the chart they draw for, the axes'
	/// mapping of data to pixels, log-scale filtering and the painting shared by the chart
	/// types.
	/// </summary>
	internal abstract class ChartElement
	{
		private PlotRect plotArea;
		private ChartGroup chartGroup;

		/// <summary>
		/// Set by the area renderer in 3D when the area's closing level lies inside the Y range.
		/// </summary>
		internal bool isFlipped;

		/// <summary>
		/// The last side face PaintASide drew, or null when it drew none.
		/// </summary>
		internal PointF[] visual;

		/// <summary>
		/// The pixel bounds of the axis ranges, set by <see cref="PrepareMap"/>.
		/// </summary>
		internal float _coordLeft;

		/// <summary>
		/// The pixel bounds of the axis ranges, set by <see cref="PrepareMap"/>.
		/// </summary>
		internal float _coordTop;

		/// <summary>
		/// The pixel bounds of the axis ranges, set by <see cref="PrepareMap"/>.
		/// </summary>
		internal float _coordRight;

		/// <summary>
		/// The pixel bounds of the axis ranges, set by <see cref="PrepareMap"/>.
		/// </summary>
		internal float _coordBottom;

		internal ChartElement(PlotRect plotArea, ChartGroup group)
		{
			this.plotArea = plotArea;
			this.chartGroup = group;
		}

		/// <summary>
		/// The plot area drawn in.
		/// </summary>
		internal PlotRect PlotArea
		{
			get { return plotArea; }
		}

		/// <summary>
		/// The chart group drawn.
		/// </summary>
		internal ChartGroup ChartGroup
		{
			get { return chartGroup; }
		}

		/// <summary>
		/// The chart control drawn for.
		/// </summary>
		internal C1Chart GetChart()
		{
			return plotArea.GetChart();
		}

		/// <summary>
		/// The chart area with the axes of the plot.
		/// </summary>
		internal PlotAxesArea GetAxes()
		{
			return plotArea.GetContainer();
		}

		/// <summary>
		/// The plot rectangle in float coordinates, the default bounds of series fills and of
		/// the DrawDataSeries event.
		/// </summary>
		internal RectangleF PlotBounds
		{
			get
			{
				Rectangle r = plotArea._rect;
				return new RectangleF(r.X, r.Y, r.Width, r.Height);
			}
		}

		/// <summary>
		/// The chart's visual effects engine.
		/// </summary>
		internal EffectsEngine EffectsPainter
		{
			get { return GetChart().SmartPainterEngine; }
		}

		/// <summary>
		/// True when visual effects are on, so the renderers collect effects instead of painting
		/// directly.
		/// </summary>
		internal bool HasVisualEffects
		{
			get
			{
				EffectsEngine engine = EffectsPainter;
				return engine != null && engine.Enabled;
			}
		}

		/// <summary>
		/// True when the chart is inverted: the X axis runs vertically and the Y axis
		/// horizontally.
		/// </summary>
		internal bool IsTransposed
		{
			get { return GetAxes().IsInverted(); }
		}

		/// <summary>
		/// True when the group's Y axis (Y2 for the second group) is reversed, so the areas close
		/// at its far side.
		/// </summary>
		internal bool IsValueAxisReversed
		{
			get { return GetAxisY().IsReversed(); }
		}

		/// <summary>
		/// True when the group's figures are outlined (ChartGroup.ShowOutline).
		/// </summary>
		internal bool HasBorders()
		{
			return chartGroup.ShowOutline;
		}

		/// <summary>
		/// The colour of the outlines: the plot area's fore colour.
		/// </summary>
		internal Color GetBorderColor()
		{
			return plotArea.Style.ForeColor;
		}

		/// <summary>
		/// The whole part of the quotient.
		/// </summary>
		internal int IntDivide(int dividend, int divisor)
		{
			return dividend / divisor;
		}

		/// <summary>
		/// A mapper from data to pixels for the scales and offsets of the X and Y axes
		/// (ChartAxis.GetScale, GetOffset); transposed for an inverted chart.
		/// </summary>
		internal CoordinateMapper CalcTransform(double scaleX, double scaleY, double offsetX, double offsetY, bool transposed)
		{
			return new CoordinateMapper(scaleX, scaleY, offsetX, offsetY, transposed);
		}

		/// <summary>
		/// Sets _coordLeft, _coordTop, _coordRight and _coordBottom to the pixel bounds of the
		/// data range (in log units on log axes) given.
		/// </summary>
		internal void PrepareMap(double minX, double minY, double maxX, double maxY, CoordinateMapper map)
		{
			PointF p1 = map.GetPoint(new DataPoint(minX, minY));
			PointF p2 = map.GetPoint(new DataPoint(maxX, maxY));
			_coordLeft = Math.Min(p1.X, p2.X);
			_coordRight = Math.Max(p1.X, p2.X);
			_coordTop = Math.Min(p1.Y, p2.Y);
			_coordBottom = Math.Max(p1.Y, p2.Y);
		}

		/// <summary>
		/// New points with the values on log axes replaced by their logarithms, ready for the
		/// mapper; a value at or below zero there, which has no logarithm, becomes the
		/// substitute (the hole value, or a closing level). Holes stay holes.
		/// </summary>
		internal DataPoint[] ApplyLogScale(DataPoint[] points, double substitute, ChartAxis axisX, ChartAxis axisY)
		{
			DataPoint[] result = new DataPoint[points.Length];
			for (int i = 0; i < points.Length; i++)
				result[i] = ApplyLogScale(points[i], substitute, axisX, axisY);
			return result;
		}

		/// <summary>
		/// A new point with the values on log axes replaced by their logarithms, as
		/// <see cref="ApplyLogScale(DataPoint[], double, ChartAxis, ChartAxis)"/>.
		/// </summary>
		internal DataPoint ApplyLogScale(DataPoint point, double substitute, ChartAxis axisX, ChartAxis axisY)
		{
			return new DataPoint(LogValue(point.X, substitute, axisX), LogValue(point.Y, substitute, axisY));
		}

		/// <summary>
		/// New points where a value at or below zero on a log axis is replaced by the substitute
		/// and all others are kept as they are: for values that are summed (stacked) before
		/// <see cref="ApplyLogScale(DataPoint[], double, ChartAxis, ChartAxis)"/> takes their
		/// logarithms.
		/// </summary>
		internal DataPoint[] RemoveLogArtifacts(DataPoint[] points, double substitute, bool logX, bool logY)
		{
			DataPoint[] result = new DataPoint[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				DataPoint p = points[i];
				result[i] = new DataPoint(logX && p.X <= 0 ? substitute : p.X, logY && p.Y <= 0 ? substitute : p.Y);
			}
			return result;
		}

		private double LogValue(double value, double substitute, ChartAxis axis)
		{
			if (!axis.GetLogScale() || chartGroup.ChartData.IsHole(value))
				return value;
			return value > 0 ? axis.ComputeLogValue(value) : substitute;
		}

		/// <summary>
		/// True when the series' data reach beyond the axis ranges, so its lines must be cut to
		/// the plot.
		/// </summary>
		internal bool IsClipPossible(ChartAxis axisX, ChartAxis axisY, ChartDataSeries series)
		{
			return series.MinX < axisX.GetMinimum() || series.MaxX > axisX.GetMaximum()
				|| series.MinY < axisY.GetMinimum() || series.MaxY > axisY.GetMaximum();
		}

		/// <summary>
		/// The pixel rectangle the series' data cover, stretched to the closing level baseline
		/// (a Y value, in log units on a log axis) unless it is NaN; empty for a series without
		/// data.
		/// </summary>
		internal RectangleF GetRectArea(ChartDataSeries series, double baseline)
		{
			if (series.Length == 0)
				return RectangleF.Empty;
			ChartAxis axisX = GetAxes().AxisX();
			ChartAxis axisY = GetAxisY();
			double minX = LogValue(series.MinX, axisX.GetMinimum(), axisX);
			double maxX = LogValue(series.MaxX, axisX.GetMinimum(), axisX);
			double minY = LogValue(series.MinY, axisY.GetMinimum(), axisY);
			double maxY = LogValue(series.MaxY, axisY.GetMinimum(), axisY);
			if (!double.IsNaN(baseline))
			{
				minY = Math.Min(minY, baseline);
				maxY = Math.Max(maxY, baseline);
			}
			CoordinateMapper map = CalcTransform(axisX.GetScale(), axisY.GetScale(), axisX.GetOffset(), axisY.GetOffset(), IsTransposed);
			PointF p1 = map.GetPoint(new DataPoint(minX, minY));
			PointF p2 = map.GetPoint(new DataPoint(maxX, maxY));
			return RectangleF.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
		}

		/// <summary>
		/// The parts of the polyline (in pixels) inside the rectangle, as pairs of start and end
		/// points; segments touching a NaN point are left out.
		/// </summary>
		internal PointF[] _getIntervalPoints(Rectangle r, DataPoint[] points)
		{
			ArrayList result = new ArrayList();
			for (int i = 0; i < points.Length - 1; i++)
			{
				double x1 = points[i].X;
				double y1 = points[i].Y;
				double x2 = points[i + 1].X;
				double y2 = points[i + 1].Y;
				if (double.IsNaN(x1) || double.IsNaN(y1) || double.IsNaN(x2) || double.IsNaN(y2))
					continue;
				if (ChartMath.ClipLine(r, ref x1, ref y1, ref x2, ref y2))
				{
					result.Add(new PointF((float)x1, (float)y1));
					result.Add(new PointF((float)x2, (float)y2));
				}
			}
			return (PointF[])result.ToArray(typeof(PointF));
		}

		/// <summary>
		/// Draws straight lines through the points.
		/// </summary>
		internal void _drawPolyline(Graphics g, Pen pen, PointF[] points)
		{
			g.DrawLines(pen, points);
		}

		/// <summary>
		/// Draws a smooth curve (cardinal spline) through the points.
		/// </summary>
		internal void _drawSplineCurve(Graphics g, Pen pen, PointF[] points)
		{
			g.DrawCurve(pen, points);
		}

		/// <summary>
		/// True when the side faces of 3D lines and areas must be painted from the last point to
		/// the first (and the end face is at the first point): when the front of the depth
		/// offset (dx, dy) lies ahead along the line's direction on the screen, so that the
		/// nearer faces come last.
		/// </summary>
		internal bool IsGoingLeftOrDown(float dx, float dy)
		{
			bool reversed = GetAxes().AxisX().IsReversed();
			if (IsTransposed)
				return (dy < 0) != reversed;
			return (dx > 0) != reversed;
		}

		/// <summary>
		/// Paints the side faces of a 3D line or area: for each segment of the polyline, moved by
		/// (offsetX, offsetY) and limited to the axis ranges' pixels (PrepareMap), the band to the
		/// same segment moved on by (depthX, depthY). The faces are painted from the last to the
		/// first when reverse is set, added to shapes with the series and the points' indexes
		/// (pointIndices, or -1), and the last one is kept in visual. Unless the brush is already
		/// shaded, a solid brush is shaded per face by its slope when the view shades faces.
		/// </summary>
		internal void PaintASide(Graphics g, Brush brush, Pen pen, PointF[] points, float offsetX, float offsetY, float depthX, float depthY, bool reverse, int seriesIndex, int[] pointIndices, ExtraShapeList shapes, bool shaded)
		{
			visual = null;
			View3D view = plotArea.view3D;
			int n = points.Length;
			for (int k = 0; k < n - 1; k++)
			{
				int i = reverse ? n - 2 - k : k;
				PointF p1 = points[i];
				PointF p2 = points[i + 1];
				if (float.IsNaN(p1.X) || float.IsNaN(p1.Y) || float.IsNaN(p2.X) || float.IsNaN(p2.Y))
					continue;
				p1 = new PointF(ChartMath.LimitToScreen(p1.X, _coordLeft, _coordRight) + offsetX, ChartMath.LimitToScreen(p1.Y, _coordTop, _coordBottom) + offsetY);
				p2 = new PointF(ChartMath.LimitToScreen(p2.X, _coordLeft, _coordRight) + offsetX, ChartMath.LimitToScreen(p2.Y, _coordTop, _coordBottom) + offsetY);
				PointF[] face = new PointF[] { p1, p2, new PointF(p2.X + depthX, p2.Y + depthY), new PointF(p1.X + depthX, p1.Y + depthY) };
				Brush faceBrush = brush;
				if (!shaded && brush is SolidBrush && view.Is3D)
				{
					float along = Math.Abs(IsTransposed ? p2.Y - p1.Y : p2.X - p1.X);
					float across = Math.Abs(IsTransposed ? p2.X - p1.X : p2.Y - p1.Y);
					FaceKind kind = across <= along ? FaceKind.TopFace : FaceKind.SideFace;
					faceBrush = new SolidBrush(view.ShadeColor(((SolidBrush)brush).Color, kind));
				}
				g.FillPolygon(faceBrush, face);
				if (faceBrush != brush)
					faceBrush.Dispose();
				if (pen != null)
					g.DrawPolygon(pen, face);
				if (shapes != null)
					shapes.Add(new SegmentEntry(seriesIndex, pointIndices != null ? pointIndices[i] : -1, face));
				visual = face;
			}
		}

		/// <summary>
		/// Adds a symbol, in the point style when one is given, to the effects drawn by the
		/// effects engine.
		/// </summary>
		internal void Layer(EffectCollection effects, SymbolRenderer symbol, PointStyle style, PointF center)
		{
			if (style != null)
				effects.Add(new SymbolEffect(style.SymbolStyle.Color, center, style.SymbolStyle.Shape, EffectsPainter.ToPixels(style.SymbolStyle.Size)));
			else if (symbol != null)
				effects.Add(new SymbolEffect(symbol.Color, center, (C1.Win.C1Chart.SymbolShapeEnum)symbol.Shape, EffectsPainter.ToPixels(symbol.Size)));
		}

		/// <summary>
		/// Draws the group's data.
		/// </summary>
		public abstract void Draw(Graphics g, Rectangle clipRect);

		/// <summary>
		/// Draws what lies behind the group's data: the alarm zones of the group.
		/// </summary>
		public virtual void DrawForeground(Graphics g, Rectangle clipRect)
		{
			plotArea.AlarmZones().Draw(g, chartGroup);
		}

		/// <summary>
		/// The group's Y axis: Y for the first group, Y2 for the second.
		/// </summary>
		private ChartAxis GetAxisY()
		{
			return chartGroup.DrawingOrder == 0 ? GetAxes().AxisY() : GetAxes().AxisY2();
		}
	}
}
