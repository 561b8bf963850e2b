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
		/// Clips the segment p1-p2 to the rectangle (ChartMath.ClipLine); false when no part of it
		/// is inside.
		/// </summary>
		private static bool ClipSegment(Rectangle rect, ref PointF p1, ref PointF p2)
		{
			double x1 = p1.X, y1 = p1.Y, x2 = p2.X, y2 = p2.Y;
			if (!C1.Win.C1ChartBase.ChartMath.ClipLine(rect, ref x1, ref y1, ref x2, ref y2))
				return false;
			p1 = new PointF((float)x1, (float)y1);
			p2 = new PointF((float)x2, (float)y2);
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
			return IsOutside(x0, y0, minX, minY, maxX, maxY) || IsOutside(x1, y1, minX, minY, maxX, maxY);
		}

		private static bool IsOutside(double x, double y, double minX, double minY, double maxX, double maxY)
		{
			return x < minX || x > maxX || y < minY || y > maxY;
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
