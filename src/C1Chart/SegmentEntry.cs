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
	/// A drawn polygon of a 3D chart (a bar face, a side of an area or ribbon) with the series and
	/// point it belongs to, kept in the plot cache for hit testing and for effects.
	/// </summary>
	internal class SegmentEntry : IComparable
	{
		private int seriesIndex = -1;
		private int pointIndex = -1;
		private int order;
		private PointF[] points;

		internal SegmentEntry(int seriesIndex, int pointIndex, PointF[] points)
		{
			this.seriesIndex = seriesIndex;
			this.pointIndex = pointIndex;
			this.points = points;
		}

		/// <summary>
		/// An entry whose outline is set by a derived class (Face, PathFace).
		/// </summary>
		internal SegmentEntry()
		{
		}

		/// <summary>
		/// The outline as a new path that the caller owns.
		/// </summary>
		internal virtual GraphicsPath GetPath()
		{
			GraphicsPath path = new GraphicsPath();
			if (points != null && points.Length > 1)
				path.AddPolygon(points);
			return path;
		}

		/// <summary>
		/// True when the pixel (x, y) lies inside the outline.
		/// </summary>
		internal virtual bool Contains(float x, float y)
		{
			return points != null && points.Length > 2 && ChartMath.PointInPolygon(points.Length, points, x, y);
		}

		/// <summary>
		/// The sort key of the entry in the plot cache; lower values come first.
		/// </summary>
		internal int Order
		{
			get { return order; }
			set { order = value; }
		}

		internal int PointIndex
		{
			get { return pointIndex; }
			set { pointIndex = value; }
		}

		/// <summary>
		/// The corners of the outline.
		/// </summary>
		internal virtual PointF[] Points
		{
			get { return points; }
		}

		internal int SeriesIndex
		{
			get { return seriesIndex; }
			set { seriesIndex = value; }
		}

		int IComparable.CompareTo(object other)
		{
			return order.CompareTo(((SegmentEntry)other).order);
		}
	}
}
