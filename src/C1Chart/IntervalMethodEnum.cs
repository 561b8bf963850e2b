namespace C1.Win.C1Chart
{
	/// <summary>
	/// How the intervals of a histogram series are made.
	/// </summary>
	public enum IntervalMethodEnum
	{
		/// <summary>IntervalNumber equal intervals over the range of the values.</summary>
		Automatic = 0,
		/// <summary>IntervalNumber intervals from IntervalStart, IntervalWidth wide.</summary>
		SemiAutomatic = 1,
		/// <summary>The X values of the series are the interval boundaries.</summary>
		XDataBoundaries = 2
	}
}
