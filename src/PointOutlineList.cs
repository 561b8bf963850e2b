using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1ChartBase;

/// <summary>
/// The polygons (u items) drawn for the slices of one 3D pie, kept by PieSliceGrid to hit test
/// the sides of exploded slices.
/// </summary>
internal class PointOutlineList : System.Collections.ArrayList
{
	/// <summary>
	/// The polygon at the given position.
	/// </summary>
	internal PointOutline OutlineAt(int index)
	{
		return (PointOutline)this[index];
	}

	/// <summary>
	/// Finds the polygon nearest the pixel (px, py): 0 inside it, else the distance to its outline.
	/// Returns true with its series (GetDataIndex().X) and point (GetDataIndex().Y) when that
	/// distance is below maxDistance.
	/// </summary>
	internal bool FindNearest(double px, double py, double maxDistance, out int seriesIndex, out int pointIndex, out double distance)
	{
		seriesIndex = -1;
		pointIndex = -1;
		distance = maxDistance;
		bool found = false;
		for (int i = 0; i < Count; i++)
		{
			PointF[] points = OutlineAt(i).GetOutline();
			if (points == null || points.Length < 2)
				continue;
			double d = double.MaxValue;
			if (points.Length > 2 && ChartMath.PointInPolygon(points.Length, points, (float)px, (float)py))
			{
				d = 0;
			}
			else
			{
				for (int j = 0; j < points.Length; j++)
				{
					PointF p1 = points[j];
					PointF p2 = points[(j + 1) % points.Length];
					d = Math.Min(d, ChartMath.DistanceToSegment(p1.X, p1.Y, p2.X, p2.Y, (int)Math.Round(px), (int)Math.Round(py)));
				}
			}
			if (d < distance)
			{
				distance = d;
				Point index = OutlineAt(i).GetDataIndex();
				seriesIndex = index.X;
				pointIndex = index.Y;
				found = true;
			}
		}
		return found;
	}
}
