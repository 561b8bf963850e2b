namespace C1.Win.C1Chart
{
	/// <summary>
	/// How a trend line joins its computed points.
	/// </summary>
	public enum PlotLinesMethodEnum
	{
		/// <summary>Straight lines.</summary>
		Lines = 0,
		/// <summary>A smooth curve.</summary>
		Splines = 1
	}
}
