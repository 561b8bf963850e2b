namespace C1.Win.C1ChartBase
{
	/// <summary>
	/// Side of the chart on which an element lies; same values as C1.Win.C1Chart.CompassEnum.
	/// </summary>
	public enum CompassEnum
	{
		/// <summary>Above.</summary>
		North = 0,
		/// <summary>Below.</summary>
		South = 1,
		/// <summary>To the right.</summary>
		East = 2,
		/// <summary>To the left.</summary>
		West = 3
	}
}
