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
	/// CurveRenderer
	/// </summary>
	internal class CurveRenderer
	{
		internal static void BuildLine(Pen p0, Brush p1, Graphics p2, Rectangle p3, bool p4, int p5)
		{
			throw new NotImplementedException();
		}
	}
}
