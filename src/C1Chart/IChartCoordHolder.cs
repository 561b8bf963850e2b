namespace C1.Win.C1Chart
{
	/// <summary>
	/// An owner of polygon coordinate data (an alarm zone's), as the polygon editor sees it.
	/// </summary>
	internal interface IChartCoordHolder
	{
		/// <summary>
		/// The ChartCoordData holding the x and y arrays.
		/// </summary>
		object CoordData { get; }

		/// <summary>
		/// True when the value marks a hole in the data.
		/// </summary>
		bool IsHole(double value);
	}
}
