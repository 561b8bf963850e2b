namespace C1.Win.C1Chart
{
	using System;
	using System.ComponentModel;
	using C1.Util.Localization;

	/// <summary>
	/// The regression settings of a trend line; each value is stored by the trend line itself.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RegressionOptions
	{
		private TrendLine trendLine;

		internal RegressionOptions(TrendLine owner)
		{
			trendLine = owner;
		}

		/// <summary>
		/// Gets or sets the number of terms in the regression equation (polynomial and Fourier).
		/// </summary>
		[DefaultValue(2),
		 LocalizationText("Gets or sets the number of terms in the regression equation.")]
		public int NumTerms
		{
			get { return trendLine.NumTerms; }
			set { trendLine.NumTerms = value; }
		}

		/// <summary>
		/// Gets or sets whether the polynomial line is forced through YIntercept at x = 0.
		/// </summary>
		[DefaultValue(false),
		 LocalizationText("Gets or sets whether the polynomial line is forced through YIntercept at x = 0.")]
		public bool UseYIntercept
		{
			get { return trendLine.UseYIntercept; }
			set { trendLine.UseYIntercept = value; }
		}

		/// <summary>
		/// Gets or sets the value of the polynomial line at x = 0 when UseYIntercept is set.
		/// </summary>
		[DefaultValue(0.0),
		 LocalizationText("Gets or sets the value of the polynomial line at x = 0 when UseYIntercept is set.")]
		public double YIntercept
		{
			get { return trendLine.YIntercept; }
			set { trendLine.YIntercept = value; }
		}
	}
}
