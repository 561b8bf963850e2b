namespace C1.Win.C1Chart
{
	/// <summary>
	/// Handles ChartDataSeries.DataSeriesChanged.
	/// </summary>
	public delegate void ChartDataSeriesEventHandler(object sender, ChartDataSeriesEventArgs e);
}
