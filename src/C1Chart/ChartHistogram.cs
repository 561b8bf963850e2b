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
	/// ChartHistogram
	/// </summary>
	public class ChartHistogram
	{
		internal ChartHistogram(ChartDataSeries p0)
		{
		}

		internal void a(out double p0, out double p1)
		{
			throw new NotImplementedException();
		}

		internal ChartDataSeries acz
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal DisplayTypeEnum DisplayType
		{
			get { throw new NotImplementedException(); }
		}

		internal IntervalMethodEnum IntervalCreationMethod
		{
			get { throw new NotImplementedException(); }
		}

		internal int IntervalNumber
		{
			get { throw new NotImplementedException(); }
		}

		internal double IntervalStart
		{
			get { throw new NotImplementedException(); }
		}

		internal double IntervalWidth
		{
			get { throw new NotImplementedException(); }
		}
	}
}
