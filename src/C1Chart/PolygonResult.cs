namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;

	/// <summary>
	/// The outline of a drawn 3D bar face, kept for hit testing; the caller sets its series and
	/// point index.
	/// </summary>
	internal class PolygonResult : C1.Win.C1Chart.SegmentEntry
	{
		internal PolygonResult(PointF[] points)
			: base(-1, -1, points)
		{
		}
	}
}
