namespace C1.Win.C1Chart
{
	/// <summary>
	/// Where a Gantt chart takes the labels of its x axis from.
	/// </summary>
	public enum AxisLabelsSourceEnum
	{
		/// <summary>No labels.</summary>
		None = 0,
		/// <summary>One slot per series; the axis keeps its own value labels.</summary>
		Series = 1,
		/// <summary>One slot per series, labelled with the series' Label.</summary>
		Labels = 2,
		/// <summary>The X values of the data, placed and labelled as numbers.</summary>
		XValues = 3,
		/// <summary>The value labels set on the chart's axis.</summary>
		Chart = 4
	}
}
