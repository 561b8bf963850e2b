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
	/// The plot cache of a group drawn on cartesian axes: the scales and offsets the renderer
	/// drew with, so that pixels and data convert into each other, and the 3D shapes drawn.
	/// </summary>
	internal class ChartPlotContext : C1.Win.C1Chart.HighlightTracker
	{
		private ChartAxis axisX;
		private ChartAxis axisY;
		private bool transposed;
		private double horizontalScale;
		private double horizontalOffset;
		private double verticalScale;
		private double verticalOffset;
		private CoordinateMapper mapper;
		private int[][] bubbleExtents;
		private ExtraShapeList shapes;

		/// <summary>
		/// A cache for the group, on the X axis and on the group's Y axis (Y2 for the second
		/// group).
		/// </summary>
		internal ChartPlotContext(PlotRect plotArea, ChartGroup group) : base(plotArea, group)
		{
			PlotAxesArea axes = plotArea.GetContainer();
			axisX = axes.AxisX();
			axisY = group.DrawingOrder == 0 ? axes.AxisY() : axes.AxisY2();
		}

		/// <summary>
		/// Sets the scales and offsets of the X and Y axes (ChartAxis.GetScale, GetOffset) the
		/// group is drawn with, and whether the chart is transposed (inverted).
		/// </summary>
		internal void SetScale(bool transposed, double scaleX, double scaleY, double offsetX, double offsetY)
		{
			this.transposed = transposed;
			if (transposed)
			{
				horizontalScale = scaleY;
				horizontalOffset = offsetY;
				verticalScale = scaleX;
				verticalOffset = offsetX;
			}
			else
			{
				horizontalScale = scaleX;
				horizontalOffset = offsetX;
				verticalScale = scaleY;
				verticalOffset = offsetY;
			}
			mapper = new CoordinateMapper(scaleX, scaleY, offsetX, offsetY, transposed);
		}

		/// <summary>
		/// Keeps the pixel size of each bubble drawn, by series and point.
		/// </summary>
		internal void _setIndMap(int[][] extents)
		{
			bubbleExtents = extents;
		}

		/// <summary>
		/// The X axis of the group.
		/// </summary>
		internal ChartAxis XAxis
		{
			get { return axisX; }
		}

		/// <summary>
		/// The Y axis of the group (Y or Y2).
		/// </summary>
		internal ChartAxis YAxis
		{
			get { return axisY; }
		}

		/// <summary>
		/// True when the chart is transposed: X values run vertically and Y values horizontally.
		/// </summary>
		internal bool IsTransposed
		{
			get { return transposed; }
		}

		/// <summary>
		/// Pixels per unit along the screen's horizontal (of the Y axis when transposed).
		/// </summary>
		internal double HorizontalScale
		{
			get { return horizontalScale; }
		}

		/// <summary>
		/// The horizontal pixel of value 0 (of the Y axis when transposed).
		/// </summary>
		internal double HorizontalOffset
		{
			get { return horizontalOffset; }
		}

		/// <summary>
		/// Pixels per unit along the screen's vertical (of the X axis when transposed).
		/// </summary>
		internal double VerticalScale
		{
			get { return verticalScale; }
		}

		/// <summary>
		/// The vertical pixel of value 0 (of the X axis when transposed).
		/// </summary>
		internal double VerticalOffset
		{
			get { return verticalOffset; }
		}

		/// <summary>
		/// The 3D shapes drawn (SegmentEntry), the nearest first, for hit tests.
		/// </summary>
		internal ExtraShapeList Shapes
		{
			get { return shapes; }
			set { shapes = value; }
		}

		/// <summary>
		/// The pixel of a data value in sub-pixel precision; on a log axis the value must be
		/// above zero.
		/// </summary>
		internal PointF DataCoordToCoordPrecise(double x, double y)
		{
			if (axisX.GetLogScale())
				x = axisX.ComputeLogValue(x);
			if (axisY.GetLogScale())
				y = axisY.ComputeLogValue(y);
			return mapper.GetPoint(new DataPoint(x, y));
		}

		/// <summary>
		/// The pixel of a data value as <see cref="DataCoordToCoordPrecise"/>, except that a value
		/// at or below zero on a log axis is taken at the axis minimum, so it stays drawable.
		/// </summary>
		internal PointF GetClipPoint(double x, double y)
		{
			if (x <= 0 && axisX.GetLogScale())
				x = axisX.GetMinimum();
			if (y <= 0 && axisY.GetLogScale())
				y = axisY.GetMinimum();
			return DataCoordToCoordPrecise(x, y);
		}

		public override Point ValueToPixel(double x, double y)
		{
			return Point.Round(DataCoordToCoordPrecise(x, y));
		}

		public override DataPoint PixelToValue(int x, int y)
		{
			DataPoint p = mapper.GetDataPoint(x, y);
			if (axisX.GetLogScale())
				p.X = axisX.ComputeExpValue(p.X);
			if (axisY.GetLogScale())
				p.Y = axisY.ComputeExpValue(p.Y);
			return p;
		}

		/// <summary>
		/// True when the data value lies within the ranges of both axes.
		/// </summary>
		public override bool IsInRange(double x, double y)
		{
			return x >= axisX.GetMinimum() && x <= axisX.GetMaximum() && y >= axisY.GetMinimum() && y <= axisY.GetMaximum();
		}

		/// <summary>
		/// The square a point's bubble or symbol covers, or an empty one when the point is not
		/// drawn.
		/// </summary>
		public override RectangleF IndexToRect(int seriesIndex, int pointIndex)
		{
			Point p = IndexToPixel(seriesIndex, pointIndex);
			if (p == EmptyPixel())
				return RectangleF.Empty;
			int size = GetSeriesList()[seriesIndex].SymbolStyle.Size;
			if (bubbleExtents != null && bubbleExtents[seriesIndex] != null && pointIndex < bubbleExtents[seriesIndex].Length)
				size = bubbleExtents[seriesIndex][pointIndex];
			return new RectangleF(p.X - size / 2f, p.Y - size / 2f, size, size);
		}

		/// <summary>
		/// A 3D shape under the pixel is a hit at distance 0; otherwise the nearest point is found
		/// (<see cref="FindNearest"/>).
		/// </summary>
		public override bool HitTestPoint(int x, int y, CoordinateFocusEnum focus, ref int seriesIndex, out int pointIndex, out int distance)
		{
			if (HitShape(x, y, ref seriesIndex, out pointIndex))
			{
				distance = 0;
				return true;
			}
			return FindNearest(x, y, focus, ref seriesIndex, out pointIndex, out distance);
		}

		/// <summary>
		/// Finds the point nearest the pixel when no 3D shape is under it: the nearest drawn point
		/// here, the nearest bar in the bar caches.
		/// </summary>
		internal virtual bool FindNearest(int x, int y, CoordinateFocusEnum focus, ref int seriesIndex, out int pointIndex, out int distance)
		{
			return base.HitTestPoint(x, y, focus, ref seriesIndex, out pointIndex, out distance);
		}

		/// <summary>
		/// Finds the nearest 3D shape of a point under the pixel (of seriesIndex only, when it is
		/// a valid index).
		/// </summary>
		private bool HitShape(int x, int y, ref int seriesIndex, out int pointIndex)
		{
			pointIndex = -1;
			if (shapes == null)
				return false;
			bool anySeries = seriesIndex < 0 || seriesIndex >= GetSeriesList().Count;
			foreach (SegmentEntry shape in shapes)
			{
				if (shape.PointIndex >= 0 && (anySeries || shape.SeriesIndex == seriesIndex) && shape.Contains(x, y))
				{
					seriesIndex = shape.SeriesIndex;
					pointIndex = shape.PointIndex;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The distance in pixels from the pixel to the rectangle (0 inside it): along the X
		/// axis, along the Y axis or in both directions (focus).
		/// </summary>
		internal double Distance(RectangleF r, int x, int y, CoordinateFocusEnum focus)
		{
			double dx = Math.Max(Math.Max(r.Left - x, x - r.Right), 0);
			double dy = Math.Max(Math.Max(r.Top - y, y - r.Bottom), 0);
			if (focus == CoordinateFocusEnum.XCoord)
				return transposed ? dy : dx;
			if (focus == CoordinateFocusEnum.YCoord)
				return transposed ? dx : dy;
			return Math.Sqrt(dx * dx + dy * dy);
		}
	}
}
