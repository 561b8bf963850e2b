/*
 * Draws polar and radar charts through TypeChart. The tests check where the chart group places
 * points, by geometry relative to the centre, and which pixels take the series or grid colour.
 * Point resolves a point of series 0 by index and fails the test if DataIndexToCoord returns
 * false.
 */
namespace C1Chart.Tests
{
	using System;
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class PolarTests
	{
		private static Point Point(C1Chart chart, int index)
		{
			int x = 0, y = 0;
			Assert.True(chart.ChartGroups[0].DataIndexToCoord(0, index, ref x, ref y));
			return new Point(x, y);
		}

		[Fact]
		public void Polar_PlacesPointsByAngleAndRadius()
		{
			C1Chart chart = TypeChart.New(Chart2DTypeEnum.Polar);
			// Points at 0, 90, 180 and 270 degrees, three with radius 4, the Y axis maximum, and
			// one with radius 2.
			ChartDataSeries s = TypeChart.Add(chart, TypeChart.Red, new double[] { 0, 90, 180, 270 }, new double[] { 4, 4, 4, 2 });
			s.SymbolStyle.Shape = SymbolShapeEnum.Dot;
			s.SymbolStyle.Size = 8;
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = 4;
			Bitmap bmp = TypeChart.Draw(chart, "polar");
			Point right = Point(chart, 0), top = Point(chart, 1), left = Point(chart, 2), bottom = Point(chart, 3);
			// 0 degrees to the right, angles counter-clockwise; radius 2 halfway out
			Assert.InRange(right.Y - left.Y, -1, 1);
			Assert.True(right.X > left.X);
			// The centre is midway between the 0 and 180 degree points; the 90 point must be one
			// rim radius above it and the 270 point half a radius below, within 2 pixels. For
			// right.X 300 and centre.X 200, bottom.Y - centre.Y must lie in 48..52.
			Point centre = new Point((right.X + left.X) / 2, right.Y);
			Assert.InRange(top.X - centre.X, -1, 1);
			Assert.InRange(centre.Y - top.Y, (right.X - centre.X) - 2, (right.X - centre.X) + 2);
			Assert.InRange(bottom.Y - centre.Y, (right.X - centre.X) / 2 - 2, (right.X - centre.X) / 2 + 2);
			// The 8-pixel red dots must cover the exact pixels of the top and bottom points.
			Assert.True(TypeChart.Is(bmp, top, TypeChart.Red));
			Assert.True(TypeChart.Is(bmp, bottom, TypeChart.Red));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void Radar_FilledCoversTheWeb(bool filled)
		{
			C1Chart chart = TypeChart.New(Chart2DTypeEnum.Radar);
			// Five categories, all at 3 on a 0 to 4 scale, make a regular web three quarters of
			// the way out.
			TypeChart.Add(chart, TypeChart.Blue, new double[] { 1, 2, 3, 4, 5 }, new double[] { 3, 3, 3, 3, 3 });
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = 4;
			chart.ChartGroups[0].Radar.Filled = filled;
			Bitmap bmp = TypeChart.Draw(chart, "radar-" + filled);
			Point first = Point(chart, 0);
			Point third = Point(chart, 2);
			// the first category at the top, the web's corners around the centre
			Assert.True(first.Y < third.Y);
			// beside the Y axis, which runs up the first category's spoke
			Assert.True(TypeChart.Is(bmp, new Point(first.X + 1, first.Y + 2), TypeChart.Blue));
			// Three pixels right of the first category, halfway down to the third, lies inside the
			// web; blue is expected there only when Filled is set.
			Point inside = new Point(first.X + 3, (first.Y + third.Y) / 2);
			Assert.Equal(filled, TypeChart.Is(bmp, inside, TypeChart.Blue));
		}

		[Fact]
		public void Radar_DrawsSpokesFromTheCentreToTheCategories()
		{
			C1Chart chart = TypeChart.New(Chart2DTypeEnum.Radar);
			TypeChart.Add(chart, TypeChart.Blue, new double[] { 1, 2, 3, 4, 5, 6, 7 }, new double[] { 4, 4, 4, 4, 4, 4, 4 });
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = 4;
			chart.ChartArea.AxisX.GridMajor.Visible = true;
			chart.ChartArea.AxisX.GridMajor.Pattern = LinePatternEnum.Solid;
			Bitmap bmp = TypeChart.Draw(chart, "radar-spokes");
			// Data (1, 0), the first category at radius 0, is the centre, since Y runs from 0 to
			// 4.
			Point centre = TypeChart.Pixel(chart, 1, 0);
			// the Y axis is the first category's spoke; the X axis grid gives a spoke to each category
			for (int k = 0; k < 7; k++)
			{
				Point rim = Point(chart, k);
				Color spoke = k == 0 ? Color.Black : chart.ChartArea.AxisX.GridMajor.Color;
				// It samples each spoke from 20% to 80% of the way out with 3x3 boxes; centre
				// (200, 150) and rim (200, 50) put the sample for i = 2 at (200, 130). Spoke 0 is
				// expected in black, the rest in the grid colour.
				for (int i = 2; i <= 8; i++)
				{
					Point p = new Point(centre.X + (rim.X - centre.X) * i / 10, centre.Y + (rim.Y - centre.Y) * i / 10);
					Assert.True(ControlTests.Count(bmp, new Rectangle(p.X - 1, p.Y - 1, 3, 3), spoke) > 0);
				}
			}
		}
	}
}
