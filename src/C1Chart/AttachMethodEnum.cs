namespace C1.Win.C1Chart
{
	/// <summary>
	/// How a chart label is anchored.
	/// </summary>
	public enum AttachMethodEnum
	{
		/// <summary>At a pixel position on the chart.</summary>
		Coordinate = 0,
		/// <summary>At a point given in data coordinates of a chart group.</summary>
		DataCoordinate = 1,
		/// <summary>At a data point given by group, series and point index.</summary>
		DataIndex = 2
	}
}
