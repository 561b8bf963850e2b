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
	/// LineClipper
	/// </summary>
	internal class LineClipper : C1.Win.C1Chart.ChartPlotContext
	{
		internal LineClipper(PlotRect p0, ChartGroup p1) : base(p0, p1)
		{
		}

		internal ExtraShapeList Shapes
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal SeriesValueIndex ValueIndex
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
