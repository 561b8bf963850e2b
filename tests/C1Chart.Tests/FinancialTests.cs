/*
 * Checks candle and high-low-open-close drawing on a two-day series, by testing pixel colours at
 * points TypeChart.Pixel returns for data values.
 */
namespace C1Chart.Tests
{
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class FinancialTests
	{
		private static readonly double[] X = { 1, 2 };

		/// <summary>
		/// Two days: the first rises (open 6, close 9), the second falls (open 11, close 8), both
		/// between low 5 and high 12.
		/// </summary>
		private static C1Chart Chart(Chart2DTypeEnum type)
		{
			C1Chart chart = TypeChart.New(type);
			// Following the doc comment above, the arrays after X are high, low, open and close.
			ChartDataSeries s = TypeChart.Add(chart, TypeChart.Blue, X, new double[] { 12, 12 }, new double[] { 5, 5 }, new double[] { 6, 11 }, new double[] { 9, 8 });
			s.SymbolStyle.Size = 16;
			s.LineStyle.Thickness = 2;
			return chart;
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void Candle_FillsTheBodiesOfFallingOrRisingDays(bool fillFalling)
		{
			C1Chart chart = Chart(Chart2DTypeEnum.Candle);
			chart.ChartGroups[0].HiLoData.FillFalling = fillFalling;
			// With FillFalling set, only the falling body is expected to be filled; cleared, only
			// the rising one.
			Bitmap bmp = TypeChart.Draw(chart, "candle-" + fillFalling);
			// a little beside the wick, inside the body
			Point rising = TypeChart.Pixel(chart, 1, 7.5);
			Point falling = TypeChart.Pixel(chart, 2, 9.5);
			rising.X += 4;
			falling.X += 4;
			Assert.Equal(!fillFalling, TypeChart.Is(bmp, rising, TypeChart.Blue));
			Assert.Equal(fillFalling, TypeChart.Is(bmp, falling, TypeChart.Blue));
		}

		[Fact]
		public void HiLoOpenClose_DrawsTheBarAndTheTicks()
		{
			C1Chart chart = Chart(Chart2DTypeEnum.HiLoOpenClose);
			Bitmap bmp = TypeChart.Draw(chart, "hiloc");
			// 5.5 and 11.5 lie just inside the low-to-high bar at x = 1.
			Point low = TypeChart.Pixel(chart, 1, 5.5);
			Point high = TypeChart.Pixel(chart, 1, 11.5);
			Point open = TypeChart.Pixel(chart, 1, 6);
			Point close = TypeChart.Pixel(chart, 1, 9);
			Assert.True(TypeChart.Is(bmp, low, TypeChart.Blue));
			Assert.True(TypeChart.Is(bmp, high, TypeChart.Blue));
			// the open tick to the left, the close tick to the right
			Assert.True(TypeChart.Is(bmp, new Point(open.X - 5, open.Y), TypeChart.Blue));
			Assert.False(TypeChart.Is(bmp, new Point(open.X + 5, open.Y), TypeChart.Blue));
			Assert.True(TypeChart.Is(bmp, new Point(close.X + 5, close.Y), TypeChart.Blue));
			Assert.False(TypeChart.Is(bmp, new Point(close.X - 5, close.Y), TypeChart.Blue));
		}
	}
}
