namespace C1.Win.C1Chart
{
	/// <summary>
	/// Handles PointStyle.Select, which decides whether a custom point style applies to a point.
	/// </summary>
	public delegate void PointStyleSelectEventHandler(object sender, PointStyleSelectEventArgs e);
}
