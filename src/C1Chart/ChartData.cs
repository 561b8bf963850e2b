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
	/// ChartData
	/// </summary>
	public class ChartData
	{
		internal ChartData(ChartGroup p0)
		{
		}

		internal C1Chart _chart
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartGroup _group
		{
			get { throw new NotImplementedException(); }
		}

		internal bool _hasHoles(ChartPlotContext p0)
		{
			throw new NotImplementedException();
		}

		internal void a(ref double p0, ref double p1, ref double p2, ref double p3)
		{
			throw new NotImplementedException();
		}

		internal void a(ref double p0, ref double p1, ref double p2, ref double p3, bool p4, bool p5)
		{
			throw new NotImplementedException();
		}

		internal DataHighlight Chart
		{
			get { throw new NotImplementedException(); }
		}

		internal FunctionsCollection FunctionsList
		{
			get { throw new NotImplementedException(); }
		}

		internal DataHighlight HighLight
		{
			get { throw new NotImplementedException(); }
		}

		internal double Hole
		{
			get { throw new NotImplementedException(); }
		}

		internal bool IsDefaultWidth()
		{
			throw new NotImplementedException();
		}

		internal bool IsHole(double p0)
		{
			throw new NotImplementedException();
		}

		internal double MaxX
		{
			get { throw new NotImplementedException(); }
		}

		internal double MinX
		{
			get { throw new NotImplementedException(); }
		}

		internal void NotifyChanges()
		{
			throw new NotImplementedException();
		}

		internal PointStylesCollection PointStylesList
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartDataSeriesCollection SeriesList
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartDataSeries this[int p0]
		{
			get { throw new NotImplementedException(); }
		}

		internal TrendLinesCollection TrendsList
		{
			get { throw new NotImplementedException(); }
		}
	}
}
