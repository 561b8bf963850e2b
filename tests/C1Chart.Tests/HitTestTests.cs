/*
 * Checks that pixel and data coordinates of a drawn chart convert into each other, and that hit
 * tests name the right point, series, region, axis and legend entry. Each test builds a chart with
 * LabelTests.NewChart and changes the axis or legend settings it needs. It then draws the chart
 * with ControlTests.Draw before calling any mapping method, and redraws after changing a setting
 * that alters the layout.
 */
namespace C1Chart.Tests
{
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	/// <summary>
	/// Pixel and data coordinates of a drawn chart mapping onto each other, and the hit tests
	/// that name the point, series, region and axis under a pixel.
	/// </summary>
	public class HitTestTests
	{
		[Fact]
		public void PixelsAndDataIndicesMapOntoEachOther()
		{
			C1.Win.C1Chart.C1Chart chart = LabelTests.NewChart();
			ControlTests.Draw(chart);
			ChartGroup group = chart.ChartGroups[0];

			int px = 0, py = 0;
			// The pixel found for point 3 of series 0 must lie inside the rectangle given for that
			// same point.
			Assert.True(group.DataIndexToCoord(0, 3, ref px, ref py));
			Assert.True(group.DataIndexToRect(0, 3).Contains(px, py));

			int series = -1, point = -1, distance = -1;
			// A pixel moved 2 right and 1 down from the point still resolves to series 0, point 3,
			// so the search accepts nearby pixels and not only an exact match.
			Assert.True(group.CoordToDataIndex(px + 2, py + 1, CoordinateFocusEnum.XandYCoord, ref series, ref point, ref distance));
			Assert.Equal(0, series);
			Assert.Equal(3, point);
			Assert.True(group.CoordToPointIndex(px + 2, py + 1, PlotElementEnum.Series, 0, ref point, ref distance));
			Assert.Equal(3, point);
			Assert.True(group.CoordToSeriesIndex(px, py, PlotElementEnum.Series, ref series, ref distance));
			Assert.Equal(0, series);

			Assert.Equal(ChartRegionEnum.PlotArea, chart.ChartRegionFromCoord(px, py));
			Rectangle axis = chart.ChartArea.AxisX.GetAxisRect();
			Assert.Equal(ChartRegionEnum.XAxis, chart.ChartRegionFromCoord(axis.X + axis.Width / 2, axis.Y + axis.Height / 2));
			// Pixel y grows downward, so an X axis drawn below the plotted point has a top edge at
			// or below the point's y.
			Assert.True(axis.Top >= py);
		}

		/// <summary>
		/// The four rows cover every mix of a logarithmic Y axis with reversed X and Y axes.
		/// </summary>
		[Theory]
		[InlineData(false, false)]
		[InlineData(true, false)]
		[InlineData(false, true)]
		[InlineData(true, true)]
		public void DataAndPixelCoordinatesInvertEachOther(bool logarithmic, bool reversed)
		{
			C1.Win.C1Chart.C1Chart chart = LabelTests.NewChart();
			chart.ChartArea.AxisY.IsLogarithmic = logarithmic;
			chart.ChartArea.AxisY.Reversed = reversed;
			chart.ChartArea.AxisX.Reversed = reversed;
			ControlTests.Draw(chart);
			ChartGroup group = chart.ChartGroups[0];

			int px = 0, py = 0, qx = 0, qy = 0;
			Assert.True(group.DataCoordToCoord(2.5, 15, ref px, ref py));
			Assert.True(group.DataCoordToCoord(4.5, 35, ref qx, ref qy));
			// Larger values lie right and up, or left and down on reversed axes.
			Assert.Equal(reversed, qx < px);
			// Pixel y grows downward, so on a normal axis the larger value 35 gets the smaller py;
			// a reversed axis flips this.
			Assert.Equal(reversed, qy > py);

			double x = 0, y = 0;
			Assert.True(group.CoordToDataCoord(px, py, ref x, ref y));
			// Pixels are integers, so a pixel-to-data conversion only matches the original data to
			// within a tolerance: one decimal place for x, and whole units for y.
			Assert.Equal(2.5, x, 1);
			Assert.Equal(15, y, 0);
			int rx = 0, ry = 0;
			// Converting the recovered data point back again must land on exactly the same pixel.
			group.DataCoordToCoord(x, y, ref rx, ref ry);
			Assert.Equal(px, rx);
			Assert.Equal(py, ry);
		}

		[Fact]
		public void LegendSeriesFromCoordNamesTheSeries()
		{
			C1.Win.C1Chart.C1Chart chart = LabelTests.NewChart();
			ControlTests.AddSeries(chart, "S1", Color.Red, new double[] { 1, 2, 3 }, new double[] { 5, 6, 7 });
			// the two trend lines of S0 are listed between S0 and S1
			chart.ChartGroups[0].ChartData.TrendsList.Add(new TrendLine());
			chart.ChartGroups[0].ChartData.TrendsList.Add(new TrendLine());
			chart.Legend.Visible = true;
			ControlTests.Draw(chart);

			// The legend rectangle for group 0, series 1 is looked up by index, and its center
			// must hit that same entry even with the trend lines listed before it.
			Rectangle entry = chart.Legend.RectFromSeries(0, 1);
			int group = -1, series = -1;
			Assert.True(chart.Legend.SeriesFromCoord(entry.X + entry.Width / 2, entry.Y + entry.Height / 2, ref group, ref series));
			Assert.Equal(0, group);
			Assert.Equal(1, series);

			// a legend that isn't shown names no series
			chart.Legend.Visible = false;
			ControlTests.Draw(chart);
			// Once the hidden legend has been redrawn, the hit test returns false and the
			// rectangle lookup gives Rectangle.Empty.
			Assert.False(chart.Legend.SeriesFromCoord(entry.X + entry.Width / 2, entry.Y + entry.Height / 2, ref group, ref series));
			Assert.Equal(Rectangle.Empty, chart.Legend.RectFromSeries(0, 1));
		}
	}
}
