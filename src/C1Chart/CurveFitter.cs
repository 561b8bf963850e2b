namespace C1.Win.C1Chart
{
	using System;

	/// <summary>
	/// Accumulates the series of a stacked chart: each added series is put on top of the running
	/// sums of the series before it.
	/// </summary>
	internal class CurveFitter
	{
		/// <summary>
		/// The running sums after the last added series; null before the first.
		/// </summary>
		private DataPoint[] stacked;
		/// <summary>
		/// The running sums before the last added series: the bottom edge of its band.
		/// </summary>
		private DataPoint[] baseline;
		private bool[] visible;
		private bool stackedSpline;
		private bool baselineSpline;
		private bool negatives;

		/// <summary>
		/// Puts a series on the stack. Each point is raised by the running sum at its X: the sum
		/// at the same index when the X values match, else the sum at the same X, else the sum
		/// interpolated between the neighbouring X values (zero outside them). Points flagged
		/// empty (emptyFlags may be null) add nothing and count as not visible.
		/// </summary>
		internal void AddSeries(DataPoint[] points, bool spline, bool[] emptyFlags)
		{
			baseline = stacked;
			baselineSpline = stackedSpline && !negatives;
			DataPoint[] sums = new DataPoint[points.Length];
			visible = new bool[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				bool empty = emptyFlags != null && i < emptyFlags.Length && emptyFlags[i];
				double x = points[i].X;
				double y = empty ? 0 : points[i].Y;
				if (y < 0)
					negatives = true;
				sums[i] = new DataPoint(x, SumAt(x, i) + y);
				visible[i] = !empty;
			}
			stacked = sums;
			stackedSpline = spline;
		}

		private double SumAt(double x, int index)
		{
			DataPoint[] b = baseline;
			if (b == null || b.Length == 0)
				return 0;
			if (index < b.Length && b[index].X == x)
				return b[index].Y;
			for (int i = 0; i < b.Length; i++)
			{
				if (b[i].X == x)
					return b[i].Y;
			}
			for (int i = 0; i < b.Length - 1; i++)
			{
				double x0 = b[i].X, x1 = b[i + 1].X;
				if ((x0 < x && x < x1) || (x1 < x && x < x0))
					return b[i].Y + (b[i + 1].Y - b[i].Y) * (x - x0) / (x1 - x0);
			}
			return 0;
		}

		private static DataPoint[] Copy(DataPoint[] points, bool reverse)
		{
			if (points == null)
				return null;
			int n = points.Length;
			DataPoint[] copy = new DataPoint[n];
			for (int i = 0; i < n; i++)
			{
				DataPoint p = points[reverse ? n - 1 - i : i];
				copy[i] = new DataPoint(p.X, p.Y);
			}
			return copy;
		}

		/// <summary>
		/// The running sums after the last added series (the top edge of its band), as new points
		/// the caller may change.
		/// </summary>
		internal DataPoint[] GetStackedPoints()
		{
			return Copy(stacked, false);
		}

		/// <summary>
		/// The running sums before the last added series (the bottom edge of its band) from the
		/// last point back to the first, so that a path along the top edge closes along them;
		/// null for the first series, which stands on the axis.
		/// </summary>
		internal DataPoint[] GetPoints()
		{
			return Copy(baseline, true);
		}

		/// <summary>
		/// One flag per point of the last added series: false where the point was empty.
		/// </summary>
		internal bool[] GetVisibleFlags()
		{
			return visible;
		}

		/// <summary>
		/// Whether a negative value was stacked; the bands may then cross, so splines give way to
		/// straight lines.
		/// </summary>
		internal bool HasNegatives()
		{
			return negatives;
		}

		/// <summary>
		/// Whether the bottom edge of the last band (the top edge of the band before it) was drawn
		/// as a spline.
		/// </summary>
		internal bool IsSpline
		{
			get { return baselineSpline; }
		}
	}
}
