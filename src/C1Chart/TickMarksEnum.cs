namespace C1.Win.C1Chart
{
	/// <summary>
	/// Where an axis draws its tick marks.
	/// </summary>
	public enum TickMarksEnum
	{
		None = 0,
		/// <summary>Away from the plot area.</summary>
		Outside = 1,
		/// <summary>Into the plot area.</summary>
		Inside = 2,
		/// <summary>Across the axis line (outside and inside).</summary>
		Cross = 3
	}
}
