namespace C1.Win.C1Chart
{
	/// <summary>
	/// Layout of the legend entries; same values as C1.Win.C1ChartBase.LegendOrientationKind.
	/// </summary>
	public enum LegendOrientationEnum
	{
		/// <summary>Vertical or horizontal, whichever suits the legend's place.</summary>
		Auto = 0,
		/// <summary>Entries one below another.</summary>
		Vertical = 1,
		/// <summary>Entries side by side.</summary>
		Horizontal = 2
	}
}
