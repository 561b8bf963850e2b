namespace C1.Win.C1Chart
{
	/// <summary>
	/// Which element of a plot the hit test, tooltip or highlight is about.
	/// </summary>
	public enum PlotElementEnum
	{
		/// <summary>A single data point.</summary>
		Point = 0,
		/// <summary>A whole series.</summary>
		Series = 1
	}
}
