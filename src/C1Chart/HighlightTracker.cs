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
	/// The plot cache of a group whose data are drawn as points: it finds the point or line nearest
	/// a pixel, keeps the stacked values as drawn (TrackedPoints) and the drawn segments (Points).
	/// The conversions between data and pixels are given by the derived caches (cartesian, polar,
	/// pie) through the virtual members.
	/// </summary>
	internal class HighlightTracker : C1.Win.C1Chart.PlotCache
	{
		private PlotRect plotArea;
		private ChartGroup group;
		private TrackedPoint trackedPoints = new TrackedPoint();
		private ArrayList points;

		internal HighlightTracker(PlotRect plotArea, ChartGroup group)
		{
			this.plotArea = plotArea;
			this.group = group;
		}

		internal override bool CoordToDataIndex(int x, int y, CoordinateFocusEnum focus, ref int seriesIndex, out int pointIndex, out int distance)
		{
			return HitTestPoint(x, y, focus, ref seriesIndex, out pointIndex, out distance);
		}

		internal override bool CoordToCustomElementIndex(int x, int y, ref int seriesIndex, out int distance)
		{
			return HitTestLine(x, y, ref seriesIndex, out distance);
		}

		internal override DataPoint CoordToDataCoord(int x, int y)
		{
			return PixelToValue(x, y);
		}

		internal override Point DataCoordToCoord(double x, double y)
		{
			return ValueToPixel(x, y);
		}

		internal override Point DataIndextoCoord(int seriesIndex, int pointIndex)
		{
			return IndexToPixel(seriesIndex, pointIndex);
		}

		internal override RectangleF DataIndextoRect(int seriesIndex, int pointIndex)
		{
			return IndexToRect(seriesIndex, pointIndex);
		}

		/// <summary>
		/// Records a point of a series as drawn, where stacking moved it from its data value.
		/// </summary>
		internal void Add(int seriesIndex, DataPoint point)
		{
			trackedPoints.Add(seriesIndex, point.X, point.Y);
		}

		/// <summary>
		/// The unit vector pointing from (x0, y0) to (x1, y1), or (0, 0) when they coincide.
		/// </summary>
		internal static DataPoint UnitVector(double x0, double y0, double x1, double y1)
		{
			double dx = x1 - x0;
			double dy = y1 - y0;
			double length = Math.Sqrt(dx * dx + dy * dy);
			if (length == 0)
				return new DataPoint(0, 0);
			return new DataPoint(dx / length, dy / length);
		}

		/// <summary>
		/// The pixel of a data value; this base cache maps nothing and gives the no-point pixel
		/// EmptyPixel().
		/// </summary>
		public virtual Point ValueToPixel(double x, double y)
		{
			return EmptyPixel();
		}

		/// <summary>
		/// The rectangle a point is drawn in; empty in this base cache.
		/// </summary>
		public virtual RectangleF IndexToRect(int seriesIndex, int pointIndex)
		{
			return RectangleF.Empty;
		}

		/// <summary>
		/// Finds the drawn point nearest the pixel: along the X axis, along the Y axis or in both
		/// directions (focus). Holes are skipped. The distance is in pixels.
		/// </summary>
		public virtual bool HitTestPoint(int x, int y, CoordinateFocusEnum focus, ref int seriesIndex, out int pointIndex, out int distance)
		{
			pointIndex = -1;
			distance = -1;
			bool transposed = plotArea.GetContainer().IsInverted();
			double best = double.MaxValue;
			int first, last;
			SeriesRange(seriesIndex, out first, out last);
			for (int i = first; i < last; i++)
			{
				DataPoint[] data = GetSeriesList()[i].GetPoints();
				for (int k = 0; k < data.Length; k++)
				{
					if (!IsPlottable(data[k]))
						continue;
					DataPoint p = ToDrawnPixel(i, data[k]);
					double dx = p.X - x;
					double dy = p.Y - y;
					double dist;
					if (focus == CoordinateFocusEnum.XCoord)
						dist = Math.Abs(transposed ? dy : dx);
					else if (focus == CoordinateFocusEnum.YCoord)
						dist = Math.Abs(transposed ? dx : dy);
					else
						dist = Math.Sqrt(dx * dx + dy * dy);
					if (dist < best)
					{
						best = dist;
						seriesIndex = i;
						pointIndex = k;
					}
				}
			}
			if (pointIndex < 0)
				return false;
			distance = (int)Math.Round(best);
			return true;
		}

		/// <summary>
		/// Finds the series whose line (the segments between its drawn points) passes nearest the
		/// pixel; distance gets the distance in pixels.
		/// </summary>
		public virtual bool HitTestLine(int x, int y, ref int seriesIndex, out int distance)
		{
			distance = -1;
			double best = double.MaxValue;
			int found = -1;
			int first, last;
			SeriesRange(seriesIndex, out first, out last);
			for (int i = first; i < last; i++)
			{
				DataPoint[] data = GetSeriesList()[i].GetPoints();
				for (int k = 0; k < data.Length - 1; k++)
				{
					if (!IsPlottable(data[k]) || !IsPlottable(data[k + 1]))
						continue;
					DataPoint p1 = ToDrawnPixel(i, data[k]);
					DataPoint p2 = ToDrawnPixel(i, data[k + 1]);
					double dist = DistanceToSegment(p1.X, p1.Y, p2.X, p2.Y, x, y);
					if (dist < best)
					{
						best = dist;
						found = i;
					}
				}
			}
			if (found < 0)
				return false;
			seriesIndex = found;
			distance = (int)Math.Round(best);
			return true;
		}

		/// <summary>
		/// The distance from the point (px, py) to the segment (x1, y1)-(x2, y2).
		/// </summary>
		internal double DistanceToSegment(double x1, double y1, double x2, double y2, double px, double py)
		{
			return ChartMath.DistanceToSegment(x1, y1, x2, y2, px, py);
		}

		/// <summary>
		/// The stacked values as drawn, by series and X value.
		/// </summary>
		internal TrackedPoint TrackedPoints
		{
			get { return trackedPoints; }
		}

		/// <summary>
		/// The chart group drawn.
		/// </summary>
		internal ChartGroup Group
		{
			get { return group; }
		}

		/// <summary>
		/// The plot area drawn in.
		/// </summary>
		internal PlotRect PlotArea
		{
			get { return plotArea; }
		}

		/// <summary>
		/// The pixel where the point of the series is drawn, or the no-point pixel EmptyPixel() for
		/// a hole or a value outside the plot.
		/// </summary>
		public virtual Point IndexToPixel(int seriesIndex, int pointIndex)
		{
			if (!IsPlottable(IndexToValue(seriesIndex, pointIndex)))
				return EmptyPixel();
			return IndexToDrawnPixel(seriesIndex, pointIndex).ToPoint();
		}

		/// <summary>
		/// True when the data value lies in the plotted range; this base cache has no range.
		/// </summary>
		public virtual bool IsInRange(double x, double y)
		{
			return true;
		}

		/// <summary>
		/// True when the data point is no hole and lies in the plotted range.
		/// </summary>
		internal bool IsPlottable(DataPoint p)
		{
			ChartData data = GetChartData();
			return !data.IsHole(p.X) && !data.IsHole(p.Y) && IsInRange(p.X, p.Y);
		}

		/// <summary>
		/// The data value at a pixel; this base cache maps nothing and gives the no-point value
		/// EmptyValue().
		/// </summary>
		public virtual DataPoint PixelToValue(int x, int y)
		{
			return EmptyValue();
		}

		/// <summary>
		/// True when points are looked up at their stacked values as drawn (TrackedPoints), which is so
		/// when any were recorded.
		/// </summary>
		protected virtual bool UsesDrawnValues()
		{
			return trackedPoints.Count > 0;
		}

		/// <summary>
		/// The direction in which a label of the point moves away from it (a unit vector); none
		/// (the no-point value) in this base cache.
		/// </summary>
		public virtual DataPoint GetLabelDirection(int seriesIndex, int pointIndex)
		{
			return EmptyValue();
		}

		/// <summary>
		/// The series of the group.
		/// </summary>
		internal ChartDataSeriesCollection GetSeriesList()
		{
			return group.ChartData.SeriesList;
		}

		/// <summary>
		/// The direction in which a data label of the point moves away from it; the same as
		/// GetLabelDirection(int, int) unless a cache sets it apart.
		/// </summary>
		public virtual DataPoint GetDataLabelDirection(int seriesIndex, int pointIndex)
		{
			return GetLabelDirection(seriesIndex, pointIndex);
		}

		/// <summary>
		/// A new no-point value: both coordinates NaN.
		/// </summary>
		internal DataPoint EmptyValue()
		{
			return DataPoint.CreateUndefined();
		}

		/// <summary>
		/// The value rounded down to a whole number.
		/// </summary>
		internal int FloorToInt(double value)
		{
			return (int)Math.Floor(value);
		}

		/// <summary>
		/// The data of the group.
		/// </summary>
		internal ChartData GetChartData()
		{
			return group.ChartData;
		}

		/// <summary>
		/// The no-point pixel (-1, -1).
		/// </summary>
		internal Point EmptyPixel()
		{
			return new Point(-1, -1);
		}

		/// <summary>
		/// A copy of the data value of the point of the series, or the no-point value when there
		/// is no such point.
		/// </summary>
		internal DataPoint IndexToValue(int seriesIndex, int pointIndex)
		{
			if (seriesIndex < 0 || seriesIndex >= GetSeriesList().Count)
				return EmptyValue();
			DataPoint[] data = GetSeriesList()[seriesIndex].GetPoints();
			if (pointIndex < 0 || pointIndex >= data.Length)
				return EmptyValue();
			return new DataPoint(data[pointIndex].X, data[pointIndex].Y);
		}

		/// <summary>
		/// The pixel of the point of the series as drawn: at its stacked value when stacking
		/// moved it.
		/// </summary>
		internal DataPoint IndexToDrawnPixel(int seriesIndex, int pointIndex)
		{
			return ToDrawnPixel(seriesIndex, IndexToValue(seriesIndex, pointIndex));
		}

		/// <summary>
		/// The pixel of a data value of the series as drawn: at its stacked value when stacking
		/// moved it.
		/// </summary>
		private DataPoint ToDrawnPixel(int seriesIndex, DataPoint value)
		{
			DataPoint p = new DataPoint(value.X, value.Y);
			if (UsesDrawnValues())
			{
				for (int i = 0; i < trackedPoints.Count; i++)
				{
					TrackedPoint tracked = trackedPoints.PointAt(i);
					if (tracked.SeriesIndex == seriesIndex && tracked.X == p.X)
					{
						p.Y = tracked.Y;
						break;
					}
				}
			}
			Point pixel = ValueToPixel(p.X, p.Y);
			return new DataPoint(pixel.X, pixel.Y);
		}

		/// <summary>
		/// The whole part of the quotient.
		/// </summary>
		internal int IntDivide(int dividend, int divisor)
		{
			return dividend / divisor;
		}

		/// <summary>
		/// The segments drawn (SeriesChartDrawer.PlotPointSet), for areas and filled radars.
		/// </summary>
		internal ArrayList Points
		{
			get { return points; }
			set { points = value; }
		}

		/// <summary>
		/// The series to search: only seriesIndex when it is valid, else all.
		/// </summary>
		internal void SeriesRange(int seriesIndex, out int first, out int last)
		{
			first = 0;
			last = GetSeriesList().Count;
			if (seriesIndex >= 0 && seriesIndex < last)
			{
				first = seriesIndex;
				last = seriesIndex + 1;
			}
		}
	}
}
