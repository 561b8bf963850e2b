namespace C1.Win.C1Chart
{
	/// <summary>
	/// How a histogram series is drawn.
	/// </summary>
	public enum DisplayTypeEnum
	{
		/// <summary>Bars, one per interval.</summary>
		Histogram = 0,
		/// <summary>A line through the interval counts.</summary>
		FrequencyGraph = 1
	}
}
