namespace C1.Win.C1Chart
{
	using System;

	/// <summary>
	/// Holds the goodness-of-fit statistics of a regression trend line, measured on the data the
	/// line was fitted to.
	/// </summary>
	public class RegressionStatistics
	{
		/// <summary>
		/// Gets the sum of squared errors: the squared distances of the data from the line.
		/// </summary>
		public double Sse { get; internal set; }

		/// <summary>
		/// Gets the regression sum of squares: the squared distances of the line from the mean
		/// of the data.
		/// </summary>
		public double Ssr { get; internal set; }

		/// <summary>
		/// Gets the coefficient of determination, 1 - Sse / (total sum of squares).
		/// </summary>
		public double Rsq { get; internal set; }

		/// <summary>
		/// Gets the degrees of freedom: the number of points less the number of fitted
		/// coefficients.
		/// </summary>
		public int DF { get; internal set; }

		/// <summary>
		/// Gets the standard error of the estimate, the square root of Sse / DF.
		/// </summary>
		public double Se { get; internal set; }

		/// <summary>
		/// Gets the F statistic, (Ssr / (fitted coefficients - 1)) / (Sse / DF).
		/// </summary>
		public double FValue { get; internal set; }
	}
}
