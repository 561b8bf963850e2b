namespace C1Chart.Tests
{
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class BubbleTests
	{
		/// <summary>
		/// Three red bubbles at Y 2 with sizes (Y1) 1, 2 and 3; the width of each as drawn.
		/// </summary>
		private static int[] Widths(BubbleMethodEnum method)
		{
			C1Chart chart = TypeChart.New(Chart2DTypeEnum.Bubble);
			ChartDataSeries s = TypeChart.Add(chart, TypeChart.Red, new double[] { 1, 2, 3 }, new double[] { 2, 2, 2 }, new double[] { 1, 2, 3 });
			s.SymbolStyle.Shape = SymbolShapeEnum.Dot;
			s.LineStyle.Pattern = LinePatternEnum.None;
			chart.ChartArea.AxisX.Min = 0;
			chart.ChartArea.AxisX.Max = 4;
			chart.ChartGroups[0].Bubble.EncodingMethod = method;
			Bitmap bmp = TypeChart.Draw(chart, "bubble-" + method);
			int[] widths = new int[3];
			for (int i = 0; i < 3; i++)
			{
				Point c = TypeChart.Pixel(chart, i + 1, 2);
				int x = c.X;
				while (TypeChart.Is(bmp, new Point(x, c.Y), TypeChart.Red))
					x--;
				int left = x;
				x = c.X;
				while (TypeChart.Is(bmp, new Point(x, c.Y), TypeChart.Red))
					x++;
				widths[i] = x - left - 1;
			}
			return widths;
		}

		[Fact]
		public void Bubble_SizesTheCirclesByY1()
		{
			int[] w = Widths(BubbleMethodEnum.Diameter);
			Assert.True(w[0] > 0 && w[0] < w[1] && w[1] < w[2]);
			// the diameters from the minimum to the maximum size (5% and 20% of the plot)
			Assert.InRange(w[2], 3.5 * w[0], 4.5 * w[0]);
		}

		[Fact]
		public void Bubble_AreaMethodGrowsTheAreaEvenly()
		{
			int[] diameter = Widths(BubbleMethodEnum.Diameter);
			int[] area = Widths(BubbleMethodEnum.Area);
			Assert.InRange(area[0] - diameter[0], -1, 1);
			Assert.InRange(area[2] - diameter[2], -1, 1);
			// the middle bubble's area halfway: sqrt((5² + 20²) / 2) = 14.6 against 12.5
			Assert.InRange(area[1] / (double)diameter[1], 1.1, 1.24);
		}
	}
}
