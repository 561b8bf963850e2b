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
	/// TrendGeometry
	/// </summary>
	internal static class TrendGeometry
	{
		internal static Array ClipLines(Rectangle p0, PointF[] p1)
		{
			throw new NotImplementedException();
		}

		internal static bool CohenSutherlandLineClip(double p0, double p1, double p2, double p3, ChartAxis p4, ChartAxis p5)
		{
			throw new NotImplementedException();
		}
	}
}
