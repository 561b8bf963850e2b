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
	/// PlotCacheMapping
	/// </summary>
	internal class PlotCacheMapping : C1.Win.C1Chart.ChartPlotContext
	{
		internal PlotCacheMapping(PlotRect p0, ChartGroup p1) : base(p0, p1)
		{
		}

		internal void Initialize(bool p0, double p1, double p2, double p3, double p4)
		{
			throw new NotImplementedException();
		}
	}
}
