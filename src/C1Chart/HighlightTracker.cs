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
	/// HighlightTracker
	/// </summary>
	internal class HighlightTracker : C1.Win.C1Chart.ChartPlotContext
	{
		internal HighlightTracker(PlotRect p0, ChartGroup p1) : base(p0, p1)
		{
		}

		internal void _add(int p0, DataPoint p1)
		{
			throw new NotImplementedException();
		}

		internal static DataPoint a(double p0, double p1, double p2, double p3)
		{
			throw new NotImplementedException();
		}

		public virtual Point a(double p0, double p1)
		{
			throw new NotImplementedException();
		}

		public virtual RectangleF a(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		public virtual bool a(int p0, int p1, CoordinateFocusEnum p2, ref int p3, out int p4, out int p5)
		{
			throw new NotImplementedException();
		}

		public virtual bool a(int p0, int p1, ref int p2, out int p3)
		{
			throw new NotImplementedException();
		}

		internal double a(double p0, double p1, double p2, double p3, double p4, double p5)
		{
			throw new NotImplementedException();
		}

		internal void a(int p0, DataPoint p1)
		{
			throw new NotImplementedException();
		}

		internal fp aak
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartGroup aal
		{
			get { throw new NotImplementedException(); }
		}

		internal PlotRect aam
		{
			get { throw new NotImplementedException(); }
		}

		internal System.Collections.ArrayList aan
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void AddCoordsRelOffset(int p0, DataPoint p1)
		{
			throw new NotImplementedException();
		}

		public virtual Point b(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		public virtual bool b(double p0, double p1)
		{
			throw new NotImplementedException();
		}

		internal bool b(DataPoint p0)
		{
			throw new NotImplementedException();
		}

		public virtual DataPoint c(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		protected virtual bool c()
		{
			throw new NotImplementedException();
		}

		public virtual DataPoint d(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal ChartDataSeriesCollection d()
		{
			throw new NotImplementedException();
		}

		public virtual DataPoint e(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal DataPoint e()
		{
			throw new NotImplementedException();
		}

		internal int e(double p0)
		{
			throw new NotImplementedException();
		}

		internal ChartData f()
		{
			throw new NotImplementedException();
		}

		internal Point g()
		{
			throw new NotImplementedException();
		}

		internal DataPoint g(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal DataPoint h(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal int i(int p0, int p1)
		{
			throw new NotImplementedException();
		}
	}
}
