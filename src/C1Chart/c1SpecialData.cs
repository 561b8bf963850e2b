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
	/// c1SpecialData
	/// </summary>
	public abstract class c1SpecialData
	{
		internal c1SpecialData(ChartGroup p0)
		{
		}

		internal c1SpecialData()
		{
		}

		internal ChartGroup _group
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal double a(double p0)
		{
			throw new NotImplementedException();
		}

		internal double b(double p0)
		{
			throw new NotImplementedException();
		}

		internal double c(double p0)
		{
			throw new NotImplementedException();
		}

		internal c1SpecialData Clone(ChartGroup p0)
		{
			throw new NotImplementedException();
		}

		internal virtual bool isChartType(Chart2DTypeEnum p0)
		{
			throw new NotImplementedException();
		}

		internal virtual bool IsDefault
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartGroup m_group
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void NotifyChanges()
		{
			throw new NotImplementedException();
		}

		internal bool SetDoubleProperty(ref double p0, double p1, int p2, double p3)
		{
			throw new NotImplementedException();
		}

		internal bool SetIntProperty(ref int p0, int p1, int p2, int p3)
		{
			throw new NotImplementedException();
		}
	}
}
