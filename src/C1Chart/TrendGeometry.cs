namespace C1.Win.C1Chart
{
	using System;
	using System.Collections;
	using System.Drawing;

	/// <summary>
	/// Clipping of trend lines to the plot area.
	/// </summary>
	internal static class TrendGeometry
	{
		/// <summary>
		/// Cuts a polyline to the rectangle. Returns the pieces inside it, each a PointF[] of at
		/// least two points; a piece ends where the line leaves the rectangle or reaches a NaN
		/// point. Returns null when nothing is inside.
		/// </summary>
		internal static Array ClipLines(Rectangle rect, PointF[] points)
		{
			ArrayList pieces = new ArrayList();
			ArrayList piece = new ArrayList();
			for (int i = 0; i < points.Length - 1; i++)
			{
				PointF p1 = points[i];
				PointF p2 = points[i + 1];
				if (!IsNumber(p1) || !IsNumber(p2) || !ClipSegment(rect, ref p1, ref p2))
				{
					EndPiece(pieces, ref piece);
					continue;
				}
				// A segment that starts away from the end of the current piece starts a new one.
				if (piece.Count > 0 && (PointF)piece[piece.Count - 1] != p1)
					EndPiece(pieces, ref piece);
				if (piece.Count == 0)
					piece.Add(p1);
				piece.Add(p2);
				// A segment cut short at its end leaves the rectangle there.
				if (p2 != points[i + 1])
					EndPiece(pieces, ref piece);
			}
			EndPiece(pieces, ref piece);
			if (pieces.Count == 0)
				return null;
			return pieces.ToArray(typeof(PointF[]));
		}

		private static bool IsNumber(PointF p)
		{
			return !float.IsNaN(p.X) && !float.IsNaN(p.Y) && !float.IsInfinity(p.X) && !float.IsInfinity(p.Y);
		}

		private static void EndPiece(ArrayList pieces, ref ArrayList piece)
		{
			if (piece.Count > 1)
				pieces.Add(piece.ToArray(typeof(PointF)));
			piece = new ArrayList();
		}

		/// <summary>
		/// Liang-Barsky clipping of the segment p1-p2 to the rectangle; false when no part of it
		/// is inside.
		/// </summary>
		private static bool ClipSegment(Rectangle rect, ref PointF p1, ref PointF p2)
		{
			double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
			double t0 = 0, t1 = 1;
			if (!ClipEdge(-dx, p1.X - rect.Left, ref t0, ref t1) ||
				!ClipEdge(dx, rect.Right - p1.X, ref t0, ref t1) ||
				!ClipEdge(-dy, p1.Y - rect.Top, ref t0, ref t1) ||
				!ClipEdge(dy, rect.Bottom - p1.Y, ref t0, ref t1))
				return false;
			PointF start = p1;
			if (t1 < 1)
				p2 = new PointF((float)(start.X + t1 * dx), (float)(start.Y + t1 * dy));
			if (t0 > 0)
				p1 = new PointF((float)(start.X + t0 * dx), (float)(start.Y + t0 * dy));
			return true;
		}

		private static bool ClipEdge(double p, double q, ref double t0, ref double t1)
		{
			if (p == 0)
				return q >= 0;
			double t = q / p;
			if (p < 0)
			{
				if (t > t1)
					return false;
				if (t > t0)
					t0 = t;
			}
			else
			{
				if (t < t0)
					return false;
				if (t < t1)
					t1 = t;
			}
			return true;
		}

		/// <summary>
		/// Cohen-Sutherland region test of the box (x0, y0)-(x1, y1) against the ranges of the
		/// axes: true when a corner lies outside them, so the line has to be clipped.
		/// </summary>
		internal static bool CohenSutherlandLineClip(double x0, double y0, double x1, double y1, ChartAxis axisX, ChartAxis axisY)
		{
			double minX = axisX.GetMinimum(), maxX = axisX.GetMaximum();
			double minY = axisY.GetMinimum(), maxY = axisY.GetMaximum();
			return RegionCode(x0, y0, minX, minY, maxX, maxY) != 0 ||
				RegionCode(x1, y1, minX, minY, maxX, maxY) != 0;
		}

		private static int RegionCode(double x, double y, double minX, double minY, double maxX, double maxY)
		{
			int code = 0;
			if (x < minX)
				code |= 1;
			else if (x > maxX)
				code |= 2;
			if (y < minY)
				code |= 4;
			else if (y > maxY)
				code |= 8;
			return code;
		}

		/// <summary>
		/// The pixel of a data value along an axis (a screen X for a horizontal axis, a screen Y
		/// for a vertical one); NaN for values a log axis cannot show.
		/// </summary>
		private static float ValueToPixel(ChartAxis axis, double value)
		{
			if (axis.GetLogScale())
			{
				if (!(value > 0))
					return float.NaN;
				value = axis.ComputeLogValue(value);
			}
			return (float)(value * axis.GetScale() + axis.GetOffset());
		}

		/// <summary>
		/// The screen point of a data point, mapped by the axes alone so that it works before the
		/// group's plot cache exists; an inverted chart has a vertical X axis.
		/// </summary>
		internal static PointF DataToScreen(ChartAxis axisX, ChartAxis axisY, double x, double y)
		{
			float px = ValueToPixel(axisX, x);
			float py = ValueToPixel(axisY, y);
			if (axisX.IsHorizontalCompass())
				return new PointF(py, px);
			return new PointF(px, py);
		}
	}
}
