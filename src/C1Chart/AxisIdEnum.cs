namespace C1.Win.C1Chart
{
	/// <summary>
	/// Identifies one of the three axes of the chart area.
	/// </summary>
	internal enum AxisIdEnum
	{
		X = 0,
		Y = 1,
		/// <summary>The second Y axis.</summary>
		Y2 = 2
	}
}
