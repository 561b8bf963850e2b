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
	/// RegressionOptions
	/// </summary>
	public class RegressionOptions
	{
		internal RegressionOptions(TrendLine p0)
		{
		}

		internal int NumTerms
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool UseYIntercept
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal double YIntercept
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
