namespace C1.Win.C1Chart
{
	/// <summary>
	/// How a series joins its points.
	/// </summary>
	public enum FitTypeEnum
	{
		/// <summary>Straight lines.</summary>
		Line = 0,
		/// <summary>A smooth curve through the points (needs 3 points).</summary>
		Spline = 1,
		/// <summary>Bezier curves using the points as control points (needs 4 points).</summary>
		Beziers = 2
	}
}
