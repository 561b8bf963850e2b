namespace C1.Win.C1Chart
{
	/// <summary>
	/// Handles ChartDataSeries.Draw, raised before a series is drawn.
	/// </summary>
	public delegate void DrawSeriesEventHandler(object sender, DrawSeriesEventArgs e);
}
