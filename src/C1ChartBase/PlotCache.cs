namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Util.Styles;
	using C1.Util.Localization;
	using C1.Win.C1Chart;

	/// <summary>
	/// PlotCache
	/// </summary>
	internal class PlotCache
	{
		internal PlotCache(baseChart p0, PlotCache.PaintCallback p1)
		{
		}

		internal void a(PrintScale p0)
		{
			throw new NotImplementedException();
		}

		internal void a(PrintScale p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		internal void a(PrintScale p0, Rectangle p1, System.Drawing.Printing.PageSettings p2)
		{
			throw new NotImplementedException();
		}

		internal void a(bool p0)
		{
			throw new NotImplementedException();
		}

		internal void c()
		{
			throw new NotImplementedException();
		}

		internal bool d()
		{
			throw new NotImplementedException();
		}

		internal void f()
		{
			throw new NotImplementedException();
		}

		internal void k()
		{
			throw new NotImplementedException();
		}
		/// <summary>
		/// PaintCallback
		/// </summary>
		internal delegate void PaintCallback(System.Drawing.Graphics p0, System.Drawing.Rectangle p1);
	}
}
