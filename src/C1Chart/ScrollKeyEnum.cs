namespace C1.Win.C1Chart
{
	/// <summary>
	/// Keys that scroll an axis scroll bar.
	/// </summary>
	internal enum ScrollKeyEnum
	{
		/// <summary>No key scrolls the axis.</summary>
		None = 0
	}
}
