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
	/// ChartPlotContext
	/// </summary>
	internal class ChartPlotContext : C1.Win.C1Chart.PlotCache
	{
		internal ChartPlotContext(PlotRect p0, ChartGroup p1)
		{
		}

		internal void _setData(bool p0, double p1, double p2, double p3, double p4)
		{
			throw new NotImplementedException();
		}

		internal void _setIndMap(int[][] p0)
		{
			throw new NotImplementedException();
		}

		internal ChartAxis aao
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartAxis aap
		{
			get { throw new NotImplementedException(); }
		}

		internal bool aaq
		{
			get { throw new NotImplementedException(); }
		}

		internal double aar
		{
			get { throw new NotImplementedException(); }
		}

		internal double aas
		{
			get { throw new NotImplementedException(); }
		}

		internal double aat
		{
			get { throw new NotImplementedException(); }
		}

		internal double aau
		{
			get { throw new NotImplementedException(); }
		}

		internal PointF DataCoordToCoordPrecise(double p0, double p1)
		{
			throw new NotImplementedException();
		}

		internal PointF GetClipPoint(double p0, double p1)
		{
			throw new NotImplementedException();
		}

		internal void Init(bool p0, double p1, double p2, double p3, double p4)
		{
			throw new NotImplementedException();
		}

		internal bool IsVertical
		{
			get { throw new NotImplementedException(); }
		}

		internal double Le_XD
		{
			get { throw new NotImplementedException(); }
		}

		internal double Le_XV
		{
			get { throw new NotImplementedException(); }
		}

		internal double Le_YD
		{
			get { throw new NotImplementedException(); }
		}

		internal double Le_YV
		{
			get { throw new NotImplementedException(); }
		}

		internal System.Collections.ArrayList Points
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void SetScale(bool p0, double p1, double p2, double p3, double p4)
		{
			throw new NotImplementedException();
		}

		internal ExtraShapeList Shapes3D
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal ExtraShapeList VisOrder
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal ChartAxis xAxis
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartAxis XAxis
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartAxis yAxis
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartAxis YAxis
		{
			get { throw new NotImplementedException(); }
		}
	}
}
