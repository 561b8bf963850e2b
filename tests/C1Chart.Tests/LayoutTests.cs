/*
 * Lays out 400x300 charts with titles and a legend, draws them into a throwaway bitmap and reads
 * the layout the chart reports afterwards. The tests check titles stacked at one side, legend
 * entries in order and hit testing by pixel. CreateChart gives every series X values 1 to 5 and Y
 * values shifted by the series index, each series with its own label for the legend.
 */
namespace C1Chart.Tests
{
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class LayoutTests
	{
		/// <summary>
		/// With seriesCount 0 the chart has no data, for the title tests; series 2, for example,
		/// gets Y values 2, 4, 3, 6, 5.
		/// </summary>
		private static C1Chart CreateChart(int seriesCount)
		{
			C1Chart chart = new C1Chart();
			chart.Size = new Size(400, 300);
			ChartGroup group = chart.ChartGroups[0];
			for (int i = 0; i < seriesCount; i++)
			{
				ChartDataSeries series = group.ChartData.SeriesList.AddNewSeries();
				series.Label = "Series " + i;
				series.X.CopyDataIn(new double[] { 1, 2, 3, 4, 5 });
				series.Y.CopyDataIn(new double[] { i, i + 2, i + 1, i + 4, i + 3 });
			}
			return chart;
		}

		/// <summary>
		/// The bitmap is disposed at once; tests call this before reading Location, Size or entry
		/// rectangles.
		/// </summary>
		private static void Draw(C1Chart chart)
		{
			using (Bitmap bitmap = new Bitmap(chart.Width, chart.Height))
				chart.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
		}

		/// <summary>
		/// A title's rectangle from the Location and Size read after drawing.
		/// </summary>
		private static Rectangle Bounds(Title title)
		{
			return new Rectangle(title.Location, title.Size);
		}

		[Theory]
		[InlineData(CompassEnum.North)]
		[InlineData(CompassEnum.South)]
		[InlineData(CompassEnum.East)]
		[InlineData(CompassEnum.West)]
		public void TitlesAreStackedAtTheirCompassSide(CompassEnum compass)
		{
			C1Chart chart = CreateChart(0);
			chart.Header.Text = "Header";
			chart.Header.Compass = compass;
			chart.Footer.Text = "Footer";
			chart.Footer.Compass = compass;
			Draw(chart);

			// The header is placed first at the side of the chart, centred along it; the footer
			// goes at the same side of the rectangle the header left over.
			Rectangle header = Bounds(chart.Header);
			Rectangle footer = Bounds(chart.Footer);
			Assert.False(header.IsEmpty);
			Assert.False(footer.IsEmpty);
			// Centring allows one pixel either way for the rounding of half a width or height; the
			// chart's middle is at 200 across and 150 down.
			switch (compass)
			{
				case CompassEnum.North:
					Assert.Equal(0, header.Top);
					Assert.Equal(header.Bottom, footer.Top);
					Assert.InRange(header.Left + header.Width / 2, 199, 201);
					break;
				case CompassEnum.South:
					Assert.Equal(300, header.Bottom);
					Assert.Equal(header.Top, footer.Bottom);
					Assert.InRange(header.Left + header.Width / 2, 199, 201);
					break;
				case CompassEnum.East:
					Assert.Equal(400, header.Right);
					Assert.Equal(header.Left, footer.Right);
					Assert.InRange(header.Top + header.Height / 2, 149, 151);
					break;
				case CompassEnum.West:
					Assert.Equal(0, header.Left);
					Assert.Equal(header.Right, footer.Left);
					Assert.InRange(header.Top + header.Height / 2, 149, 151);
					break;
			}
		}

		[Theory]
		[InlineData(LegendOrientationEnum.Horizontal)]
		[InlineData(LegendOrientationEnum.Vertical)]
		public void LegendLaysOutOneEntryPerSeriesInItsOrientation(LegendOrientationEnum orientation)
		{
			C1Chart chart = CreateChart(3);
			chart.Legend.Visible = true;
			chart.Legend.Orientation = orientation;
			Draw(chart);

			Rectangle legend = new Rectangle(chart.Legend.Location, chart.Legend.Size);
			Rectangle previous = Rectangle.Empty;
			// Entries of group 0 must lie inside the legend. Horizontally they share a top, and
			// each starts at or after the previous right edge; vertically they share a left edge
			// and touch top to bottom.
			for (int i = 0; i < 3; i++)
			{
				Rectangle entry = chart.Legend.RectFromSeries(0, i);
				Assert.False(entry.IsEmpty);
				Assert.True(legend.Contains(entry));
				if (i > 0 && orientation == LegendOrientationEnum.Horizontal)
				{
					Assert.Equal(previous.Top, entry.Top);
					Assert.True(entry.Left >= previous.Right);
				}
				else if (i > 0)
				{
					Assert.Equal(previous.Left, entry.Left);
					Assert.Equal(previous.Bottom, entry.Top);
				}
				previous = entry;
			}
		}

		[Fact]
		public void HitTestNamesThePartAndTheLegendEntryUnderThePoint()
		{
			C1Chart chart = CreateChart(3);
			chart.Header.Text = "Header";
			chart.Legend.Visible = true;
			Draw(chart);

			Rectangle header = Bounds(chart.Header);
			Assert.Equal(ChartRegionEnum.Header, chart.ChartRegionFromCoord(header.X + header.Width / 2, header.Y + header.Height / 2));

			Rectangle entry = chart.Legend.RectFromSeries(0, 1);
			// The middle of legend entry 1 must map to the Legend region and back to group 0,
			// series 1; group and series start at -1 to show that SeriesFromCoord set them.
			int x = entry.X + entry.Width / 2, y = entry.Y + entry.Height / 2;
			Assert.Equal(ChartRegionEnum.Legend, chart.ChartRegionFromCoord(x, y));
			int group = -1, series = -1;
			Assert.True(chart.Legend.SeriesFromCoord(x, y, ref group, ref series));
			Assert.Equal(0, group);
			Assert.Equal(1, series);

			// Outside the header, footer and legend the area takes the rest; its middle is plot.
			Assert.Equal(ChartRegionEnum.PlotArea, chart.ChartRegionFromCoord(150, 160));
		}
	}
}
