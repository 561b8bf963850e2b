namespace C1.Win.C1Chart
{
	/// <summary>
	/// Which Y array of its series a trend line is fitted to.
	/// </summary>
	public enum DataArrayEnum
	{
		Y = 0,
		Y1 = 1,
		Y2 = 2,
		Y3 = 3
	}
}
