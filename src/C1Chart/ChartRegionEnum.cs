namespace C1.Win.C1Chart
{
	/// <summary>
	/// Part of the chart under a point, as C1Chart.ChartRegionFromCoord reports it. The values
	/// follow the region codes of baseChart.GetRegionCode.
	/// </summary>
	public enum ChartRegionEnum
	{
		/// <summary>Outside the control.</summary>
		Nowhere = 0,
		/// <summary>On the control, in none of the parts below.</summary>
		Chart = 1,
		Header = 2,
		Footer = 3,
		Legend = 4,
		/// <summary>The chart area outside the plot area and the axes.</summary>
		ChartArea = 5,
		XAxis = 6,
		YAxis = 7,
		Y2Axis = 8,
		PlotArea = 9,
		/// <summary>A chart label.</summary>
		ChartLabel = 10
	}
}
