namespace C1.Win.C1Chart
{
	/// <summary>
	/// A trend line computed by the caller's own code; set it as TrendLine.CustomTrendLine.
	/// </summary>
	public interface ICustomTrendLine
	{
		/// <summary>
		/// Computes the line from the data of the trend line's series (holes included).
		/// </summary>
		void Calculate(TrendLine trendLine, double[] x, double[] y);

		/// <summary>
		/// The x values of the points of the computed line, in drawing order.
		/// </summary>
		double[] GetXValues();

		/// <summary>
		/// The y values of the points of the computed line; as many as GetXValues returns.
		/// </summary>
		double[] GetYValues();

		/// <summary>
		/// The y value of the line at x.
		/// </summary>
		double GetY(double x);

		/// <summary>
		/// The text of the trend line in the legend.
		/// </summary>
		string Text { get; }
	}
}
