namespace C1.Win.C1Chart
{
	/// <summary>
	/// Which coordinates count when the nearest data point to a position is sought.
	/// </summary>
	public enum CoordinateFocusEnum
	{
		/// <summary>Only the x distance.</summary>
		XCoord = 0,
		/// <summary>Only the y distance.</summary>
		YCoord = 1,
		/// <summary>The distance in both directions.</summary>
		XandYCoord = 2
	}
}
