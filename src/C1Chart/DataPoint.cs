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
	/// A double-precision point of a series or of the plot, with conversions to GDI+ points.
	/// </summary>
	internal class DataPoint : C1.Win.C1Chart.ChartPoint
	{
		internal DataPoint()
		{
		}

		internal DataPoint(double x, double y)
		{
			X = x;
			Y = y;
		}

		internal DataPoint(PointF point)
		{
			X = point.X;
			Y = point.Y;
		}

		/// <summary>
		/// A point with both coordinates NaN, which stands for "no point yet".
		/// </summary>
		internal static DataPoint CreateUndefined()
		{
			return new DataPoint(double.NaN, double.NaN);
		}

		/// <summary>
		/// True when the other point has the same coordinates.
		/// </summary>
		internal bool SameAs(DataPoint other)
		{
			return other != null && X == other.X && Y == other.Y;
		}

		/// <summary>
		/// The point as a PointF.
		/// </summary>
		internal PointF ToPointF()
		{
			return new PointF((float)X, (float)Y);
		}

		/// <summary>
		/// The point as a Point, each coordinate rounded to the nearest integer.
		/// </summary>
		internal Point ToPoint()
		{
			return new Point((int)Math.Round(X), (int)Math.Round(Y));
		}

		/// <summary>
		/// Converts every point of the array to a PointF.
		/// </summary>
		internal static PointF[] ToPointFArray(DataPoint[] points)
		{
			PointF[] result = new PointF[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				result[i] = points[i].ToPointF();
			}
			return result;
		}
	}
}
