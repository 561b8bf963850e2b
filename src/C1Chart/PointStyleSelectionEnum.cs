namespace C1.Win.C1Chart
{
	/// <summary>
	/// Which points a point style applies to.
	/// </summary>
	public enum PointStyleSelectionEnum
	{
		/// <summary>The point at SeriesIndex/PointIndex.</summary>
		Index = 0,
		/// <summary>The points the Select event accepts.</summary>
		Custom = 1,
		/// <summary>Points with the largest X of the group.</summary>
		DataMaxX = 2,
		/// <summary>Points with the smallest X of the group.</summary>
		DataMinX = 3,
		/// <summary>Points with the largest Y of the group.</summary>
		DataMaxY = 4,
		/// <summary>Points with the smallest Y of the group.</summary>
		DataMinY = 5,
		/// <summary>The point with the largest X of the series.</summary>
		SeriesMaxX = 6,
		/// <summary>The point with the smallest X of the series.</summary>
		SeriesMinX = 7,
		/// <summary>The point with the largest Y of the series.</summary>
		SeriesMaxY = 8,
		/// <summary>The point with the smallest Y of the series.</summary>
		SeriesMinY = 9
	}
}
