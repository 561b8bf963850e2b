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
	/// DrawDataSeriesEventArgs
	/// </summary>
	internal class DrawDataSeriesEventArgs : System.EventArgs
	{
		internal DrawDataSeriesEventArgs(PlotRect p0, int p1, RectangleF p2)
		{
		}

		internal DrawDataSeriesEventArgs(int p0, int p1, RectangleF p2, bool p3)
		{
		}

		internal void _clear()
		{
			throw new NotImplementedException();
		}

		internal void a()
		{
			throw new NotImplementedException();
		}

		internal Brush Brush
		{
			get { throw new NotImplementedException(); }
		}

		internal void Dispose()
		{
			throw new NotImplementedException();
		}

		internal bool DisposeBrush
		{
			get { throw new NotImplementedException(); }
		}

		internal Pen Pen
		{
			get { throw new NotImplementedException(); }
		}

		internal void PostDraw()
		{
			throw new NotImplementedException();
		}

		internal void Release()
		{
			throw new NotImplementedException();
		}
	}
}
