namespace C1.Win.C1ChartBase
{
	/// <summary>
	/// How the chart is sized on the printed page.
	/// </summary>
	internal enum PrintScale
	{
		/// <summary>Printed at its size on the screen.</summary>
		None = 0,
		/// <summary>Scaled to fit the print area, keeping its proportions.</summary>
		Fit = 1,
		/// <summary>Scaled to fill the print area.</summary>
		Stretch = 2
	}
}
