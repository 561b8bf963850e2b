namespace C1.Win.C1Chart
{
	/// <summary>
	/// How the points of an XY series are filtered (PlotFilter) before drawing.
	/// </summary>
	public enum PlotFilterMethodEnum
	{
		Standard = 0,
		/// <summary>Every point is drawn.</summary>
		None = 1,
		Alternative = 2
	}
}
