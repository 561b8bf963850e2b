namespace C1.Win.C1Chart
{
	/// <summary>
	/// Handles ChartDataSeries.PostDraw, raised after a series is drawn.
	/// </summary>
	public delegate void PostDrawSeriesEventHandler(object sender, PostDrawSeriesEventArgs e);
}
