/*
 * Draws the chart into a bitmap and checks titles, legend, axes and lines by counting pixels
 * inside the rectangles the chart reports for each part, and checks where the legend and titles go
 * for each compass setting. NewChart, AddSeries, Draw, Count, CountInk and PlotRect are shared
 * helpers, and NewChart is also used by the binding tests. The part rectangles are read only after
 * a draw: where a test needs the layout but not the pixels, it draws and disposes the bitmap.
 */
namespace C1Chart.Tests
{
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	/// <summary>
	/// The chart control as a caller's program uses it: titles, legend, axes and XY lines drawn
	/// into a bitmap, and the layout of the parts by compass.
	/// </summary>
	public class ControlTests
	{
		/// <summary>
		/// The white background is what CountInk is given as background in these tests, so changing
		/// it breaks the ink counts.
		/// </summary>
		internal static C1.Win.C1Chart.C1Chart NewChart()
		{
			C1.Win.C1Chart.C1Chart chart = new C1.Win.C1Chart.C1Chart();
			chart.Size = new Size(400, 300);
			chart.Style.BackColor = Color.White;
			return chart;
		}

		/// <summary>
		/// Always adds to group 0; the line colour set here is the exact colour that Count later
		/// looks for, and x and y are meant to have the same length.
		/// </summary>
		internal static ChartDataSeries AddSeries(C1.Win.C1Chart.C1Chart chart, string label, Color color, double[] x, double[] y)
		{
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series.Label = label;
			series.LineStyle.Color = color;
			series.X.CopyDataIn(x);
			series.Y.CopyDataIn(y);
			return series;
		}

		internal static Bitmap Draw(C1.Win.C1Chart.C1Chart chart)
		{
			// The bitmap matches the control's size, and the whole control is rendered into it.
			Bitmap bitmap = new Bitmap(chart.Width, chart.Height);
			chart.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
			return bitmap;
		}

		/// <summary>
		/// Counts the pixels of a colour inside a rectangle of the bitmap.
		/// </summary>
		internal static int Count(Bitmap bitmap, Rectangle r, Color color)
		{
			int n = 0;
			// Clips r to the bitmap so GetPixel never reads outside it; a rectangle wholly outside
			// becomes empty and counts 0.
			r.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
			for (int x = r.Left; x < r.Right; x++)
				for (int y = r.Top; y < r.Bottom; y++)
					if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
						n++;
			return n;
		}

		/// <summary>
		/// Counts the pixels inside a rectangle that differ from the background colour.
		/// </summary>
		internal static int CountInk(Bitmap bitmap, Rectangle r, Color background)
		{
			r.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
			// Every pixel not exactly the background counts as ink, anti-aliased edges included: a
			// 10 × 5 rectangle with 42 white pixels gives 8.
			return r.Width * r.Height - Count(bitmap, r, background);
		}

		/// <summary>
		/// The rectangle of the plot: the X axis spans its width, the Y axis its height.
		/// </summary>
		internal static Rectangle PlotRect(C1.Win.C1Chart.C1Chart chart)
		{
			// Takes the left edge and width from the X axis and the top edge and height from the Y
			// axis, treating the axis rectangles as aligned with the plot's edges.
			Rectangle x = chart.ChartArea.AxisX.GetAxisRect();
			Rectangle y = chart.ChartArea.AxisY.GetAxisRect();
			return new Rectangle(x.Left, y.Top, x.Width, y.Height);
		}

		[Fact]
		public void ShowsTitlesLegendAxesAndTwoLines()
		{
			C1.Win.C1Chart.C1Chart chart = NewChart();
			chart.Header.Text = "Monthly sales";
			chart.Footer.Text = "Units sold";
			chart.Legend.Visible = true;
			AddSeries(chart, "North", Color.Red, new double[] { 1, 2, 3, 4, 5 }, new double[] { 10, 20, 30, 40, 50 });
			AddSeries(chart, "South", Color.Blue, new double[] { 1, 2, 3, 4, 5 }, new double[] { 50, 40, 30, 20, 10 });

			using (Bitmap bitmap = Draw(chart))
			{
				// More than 20 ink pixels inside each title's bounds show that text was drawn
				// there.
				Assert.True(CountInk(bitmap, new Rectangle(chart.Header.Location, chart.Header.Size), Color.White) > 20);
				Assert.True(CountInk(bitmap, new Rectangle(chart.Footer.Location, chart.Footer.Size), Color.White) > 20);
				Assert.True(chart.Header.Location.Y < chart.Footer.Location.Y);

				// RectFromSeries takes group then series index, so these are the entries of the
				// two series in group 0.
				Rectangle north = chart.Legend.RectFromSeries(0, 0);
				Rectangle south = chart.Legend.RectFromSeries(0, 1);
				Assert.False(north.IsEmpty);
				Assert.False(south.IsEmpty);
				Assert.False(north.IntersectsWith(south));
				Assert.True(Count(bitmap, north, Color.Red) > 0);
				Assert.True(Count(bitmap, south, Color.Blue) > 0);

				// annotations under and left of the plot
				Assert.True(CountInk(bitmap, chart.ChartArea.AxisX.GetAxisRect(), Color.White) > 50);
				Assert.True(CountInk(bitmap, chart.ChartArea.AxisY.GetAxisRect(), Color.White) > 50);

				// over the left quarter of the plot the red line is in the lower half, the blue one
				// in the upper half
				Rectangle plot = PlotRect(chart);
				// The red series rises and the blue one falls, so near the left edge red sits low
				// and blue high. With a plot 320 wide, each quarter rectangle is 80 columns, and
				// each line must put more than 40 pixels in its half.
				Rectangle topLeft = new Rectangle(plot.Left, plot.Top, plot.Width / 4, plot.Height / 2);
				Rectangle bottomLeft = new Rectangle(plot.Left, plot.Top + plot.Height / 2, plot.Width / 4, plot.Height / 2);
				Assert.True(Count(bitmap, bottomLeft, Color.Red) > plot.Width / 8);
				// Counts match the exact colour, so shaded edge pixels of a line are never counted
				// in the other half.
				Assert.Equal(0, Count(bitmap, topLeft, Color.Red));
				Assert.True(Count(bitmap, topLeft, Color.Blue) > plot.Width / 8);
				Assert.Equal(0, Count(bitmap, bottomLeft, Color.Blue));
			}
		}

		[Fact]
		public void PlacesAndStylesLegendAndTitles()
		{
			C1.Win.C1Chart.C1Chart chart = NewChart();
			chart.Header.Text = "Header";
			chart.Header.Style.BackColor = Color.Yellow;
			// South puts the header under the plot, and its yellow back colour must fill more than
			// half of its rectangle.
			chart.Header.Compass = CompassEnum.South;
			chart.Legend.Visible = true;
			chart.Legend.Compass = CompassEnum.West;
			AddSeries(chart, "A", Color.Red, new double[] { 1, 2, 3 }, new double[] { 1, 2, 3 });
			AddSeries(chart, "B", Color.Blue, new double[] { 1, 2, 3 }, new double[] { 3, 2, 1 });

			using (Bitmap bitmap = Draw(chart))
			{
				Rectangle header = new Rectangle(chart.Header.Location, chart.Header.Size);
				Rectangle plot = PlotRect(chart);
				Assert.True(header.Top >= plot.Bottom);
				Assert.True(Count(bitmap, header, Color.Yellow) > header.Width * header.Height / 2);
				Assert.True(chart.Legend.Location.X + chart.Legend.Size.Width <= plot.Left);

				Rectangle entry = chart.Legend.RectFromSeries(0, 1);
				int group = -1, series = -1;
				// Hit-testing the centre of entry 1 must give group 0 and series 1; the ref
				// variables need a value before the call, and a point inside the plot must miss
				// the legend.
				Assert.True(chart.Legend.SeriesFromCoord(entry.X + entry.Width / 2, entry.Y + entry.Height / 2, ref group, ref series));
				Assert.Equal(0, group);
				Assert.Equal(1, series);
				Assert.False(chart.Legend.SeriesFromCoord(plot.X + 1, plot.Y + 1, ref group, ref series));
			}
		}

		[Theory]
		[InlineData(CompassEnum.North)]
		[InlineData(CompassEnum.South)]
		[InlineData(CompassEnum.East)]
		[InlineData(CompassEnum.West)]
		public void LegendTakesItsSideOfThePlot(CompassEnum compass)
		{
			C1.Win.C1Chart.C1Chart chart = NewChart();
			chart.Legend.Visible = true;
			chart.Legend.Compass = compass;
			AddSeries(chart, "A", Color.Red, new double[] { 1, 2, 3 }, new double[] { 1, 2, 3 });
			// Drawn only so that the legend and plot have their layout.
			Draw(chart).Dispose();

			Rectangle legend = new Rectangle(chart.Legend.Location, chart.Legend.Size);
			Rectangle plot = PlotRect(chart);
			switch (compass)
			{
				// The checks use <= and >=, so a legend touching the plot edge still passes.
				case CompassEnum.North: Assert.True(legend.Bottom <= plot.Top); break;
				case CompassEnum.South: Assert.True(legend.Top >= plot.Bottom); break;
				case CompassEnum.East: Assert.True(legend.Left >= plot.Right); break;
				case CompassEnum.West: Assert.True(legend.Right <= plot.Left); break;
			}
		}

		[Fact]
		public void RegionFromCoordNamesThePart()
		{
			C1.Win.C1Chart.C1Chart chart = NewChart();
			chart.Header.Text = "Header";
			AddSeries(chart, "A", Color.Red, new double[] { 1, 2, 3 }, new double[] { 1, 2, 3 });
			Draw(chart).Dispose();

			Rectangle plot = PlotRect(chart);
			Point header = chart.Header.Location;
			// The probes sit 2 pixels inside the header and the top of the X axis rectangle; (-5,
			// -5) lies outside the control and must give Nowhere.
			Assert.Equal(ChartRegionEnum.Header, chart.ChartRegionFromCoord(header.X + 2, header.Y + 2));
			Assert.Equal(ChartRegionEnum.PlotArea, chart.ChartRegionFromCoord(plot.X + plot.Width / 2, plot.Y + plot.Height / 2));
			Rectangle axisX = chart.ChartArea.AxisX.GetAxisRect();
			Assert.Equal(ChartRegionEnum.XAxis, chart.ChartRegionFromCoord(axisX.X + axisX.Width / 2, axisX.Y + 2));
			Assert.Equal(ChartRegionEnum.Nowhere, chart.ChartRegionFromCoord(-5, -5));
		}
	}
}
