/*
 * Checks the chart's visual effects by drawing to a bitmap and comparing colours at the points
 * TypeChart.Pixel returns for data values. Chart builds two red bars of height 4 on a Y axis from
 * 0. The tests cover lighting from above on bars, lines drawn as strokes, switching one element's
 * effects off and back on, and saving and loading the settings as text.
 */
namespace C1Chart.Tests
{
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class EffectsTests
	{
		private static C1Chart Chart()
		{
			C1Chart chart = TypeChart.New(Chart2DTypeEnum.Bar);
			TypeChart.Add(chart, TypeChart.Red, new double[] { 1, 2 }, new double[] { 4, 4 });
			// With Y starting at 0, both 3.5 and 0.5 fall inside the bar at x = 1.
			chart.ChartArea.AxisY.Min = 0;
			return chart;
		}

		[Fact]
		public void VisualEffects_LightTheBarsFromTopToBottom()
		{
			C1Chart chart = Chart();
			chart.VisualEffects.Enabled = true;
			// preset 3: a linear light from above
			chart.VisualEffects.LoadPreset("Default", 3);
			Bitmap bmp = TypeChart.Draw(chart, "effects");
			Color high = bmp.GetPixel(TypeChart.Pixel(chart, 1, 3.5).X, TypeChart.Pixel(chart, 1, 3.5).Y);
			Color low = bmp.GetPixel(TypeChart.Pixel(chart, 1, 0.5).X, TypeChart.Pixel(chart, 1, 0.5).Y);
			// Lit from above, the upper pixel must be clearly greener and also redder than the
			// lower one, while the lower one still reads as red, with R at least 60 above G.
			Assert.True(high.G > low.G + 40 && high.R > low.R);
			Assert.True(low.R > low.G + 60);
		}

		[Fact]
		public void VisualEffects_DrawTheLinesAsStrokes()
		{
			C1Chart chart = TypeChart.New(Chart2DTypeEnum.XYPlot);
			ChartDataSeries s = TypeChart.Add(chart, TypeChart.Blue, new double[] { 1, 2, 3 }, new double[] { 1, 9, 1 });
			s.LineStyle.Thickness = 4;
			chart.VisualEffects.Enabled = true;
			chart.VisualEffects.LoadPreset("Default", 3);
			Bitmap bmp = TypeChart.Draw(chart, "effects-line");
			// corner is away from the line and serves as the background colour. inside, at (2, 4),
			// lies under the peak between its legs. leg, at (1.5, 5), is on the segment from (1,
			// 1) to (2, 9), whose Y at x = 1.5 is 5.
			Point corner = TypeChart.Pixel(chart, 1.2, 8);
			Point inside = TypeChart.Pixel(chart, 2, 4);
			Point leg = TypeChart.Pixel(chart, 1.5, 5);
			Color background = bmp.GetPixel(corner.X, corner.Y);
			// the peak's legs are drawn, the space between them is left empty
			Assert.Equal(background, bmp.GetPixel(inside.X, inside.Y));
			Assert.NotEqual(background, bmp.GetPixel(leg.X, leg.Y));
		}

		[Fact]
		public void VisualEffects_OfAnElementSwitchOffAndOn()
		{
			C1Chart chart = Chart();
			chart.Header.Text = "Title";
			chart.Header.Style.BackColor = Color.Yellow;
			chart.Header.Style.Opaque = true;
			chart.VisualEffects.Enabled = true;
			chart.VisualEffects.LoadPreset("Header", 4);
			string lit = Pixels(TypeChart.Draw(chart, "effects-header"), chart);

			chart.VisualEffects["Header"].Enabled = false;
			Assert.False(chart.VisualEffects["Header"].Enabled);
			string plain = Pixels(TypeChart.Draw(chart, "effects-header-off"), chart);
			// Switching the header's effects off must change the drawing, and switching them back
			// on must restore exactly the first drawing.
			Assert.NotEqual(lit, plain);

			chart.VisualEffects["Header"].Enabled = true;
			Assert.True(chart.VisualEffects["Header"].Enabled);
			Assert.Equal(lit, Pixels(TypeChart.Draw(chart, "effects-header-on"), chart));
		}

		/// <summary>
		/// The colours of the header's pixels, in one string.
		/// </summary>
		private static string Pixels(Bitmap bmp, C1Chart chart)
		{
			// Samples every third pixel in each direction over the header's rectangle, column by
			// column, so two strings match only if every sampled colour does.
			Rectangle r = new Rectangle(chart.Header.Location, chart.Header.Size);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int x = r.Left; x < r.Right; x += 3)
				for (int y = r.Top; y < r.Bottom; y += 3)
					sb.Append(bmp.GetPixel(x, y).ToArgb()).Append(' ');
			return sb.ToString();
		}

		[Fact]
		public void VisualEffects_SettingsRoundTripThroughText()
		{
			C1Chart chart = Chart();
			chart.VisualEffects.Enabled = true;
			chart.VisualEffects.LoadPreset("Header", 7);
			chart.VisualEffects.Angle = 30;
			chart.VisualEffects["Header"].Intensity = 0.4f;
			string text = chart.VisualEffects.SaveToString();

			C1Chart other = Chart();
			other.VisualEffects.LoadFromString(text);
			// The chart-wide Angle of 30 and the header's Intensity come back, and the header
			// keeps its own Angle of 80 from preset 7; saving again must give identical text.
			Assert.Equal(30, other.VisualEffects.Angle);
			Assert.Equal(0.4f, other.VisualEffects["Header"].Intensity);
			Assert.Equal(80, other.VisualEffects["Header"].Angle);
			Assert.Equal(text, other.VisualEffects.SaveToString());
			// a style without values of its own reads the chart's
			Assert.Equal(30, other.VisualEffects["Footer"].Angle);
		}
	}
}
