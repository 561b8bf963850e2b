/*
 * Draws a two-task Gantt chart on inverted axes and checks in pixels that each bar starts and ends
 * at its task's values.
 */
namespace C1Chart.Tests
{
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class GanttTests
	{
		[Fact]
		public void Gantt_DrawsEachTaskFromStartToEnd()
		{
			C1Chart chart = TypeChart.New(Chart2DTypeEnum.Gantt);
			chart.ChartArea.Inverted = true;
			// X is the row, Y the start and Y1 the end: red runs 2 to 5, blue 4 to 8.
			TypeChart.Add(chart, TypeChart.Red, new double[] { 1 }, new double[] { 2 }, new double[] { 5 });
			TypeChart.Add(chart, TypeChart.Blue, new double[] { 2 }, new double[] { 4 }, new double[] { 8 });
			Bitmap bmp = TypeChart.Draw(chart, "gantt");
			// the series are the rows 0 and 1; the bars run along Y from Y to Y1
			Assert.True(TypeChart.Is(bmp, TypeChart.Pixel(chart, 0, 2.2), TypeChart.Red));
			Assert.True(TypeChart.Is(bmp, TypeChart.Pixel(chart, 0, 4.8), TypeChart.Red));
			// 5.3 is past red's end and 3.7 is before blue's start, so these pixels must not have
			// the bar colour.
			Assert.False(TypeChart.Is(bmp, TypeChart.Pixel(chart, 0, 5.3), TypeChart.Red));
			Assert.True(TypeChart.Is(bmp, TypeChart.Pixel(chart, 1, 7.8), TypeChart.Blue));
			Assert.False(TypeChart.Is(bmp, TypeChart.Pixel(chart, 1, 3.7), TypeChart.Blue));
			// horizontal: the bar is wider than tall
			Point start = TypeChart.Pixel(chart, 1, 4);
			Point end = TypeChart.Pixel(chart, 1, 8);
			Assert.Equal(start.Y, end.Y);
			// From 4 to 8 on one row the bar must span more than 100 pixels at a single height.
			Assert.True(end.X - start.X > 100);
		}
	}
}
