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
	/// baseChartLegend
	/// </summary>
	public class baseChartLegend : C1.Win.C1ChartBase.baseChartRect
	{
		internal baseChartLegend(baseChartStyle p0, iChartRect p1)
		{
		}

		internal void Copy(baseChartLegend p0)
		{
			throw new NotImplementedException();
		}

		internal bool d()
		{
			throw new NotImplementedException();
		}

		protected virtual void DrawEntryLabel(Graphics p0, Rectangle p1, string p2, string p3)
		{
			throw new NotImplementedException();
		}

		public virtual void DrawLegendImage(Graphics p0, Rectangle p1, string p2, int p3)
		{
			throw new NotImplementedException();
		}

		protected virtual IChartSeriesInfo GetSeriesInfo()
		{
			throw new NotImplementedException();
		}

		internal LegendOrientationKind Orientation
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Rectangle RectFromSeries(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal int SymbolSize(double p0)
		{
			throw new NotImplementedException();
		}
	}
}
