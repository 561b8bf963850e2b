/*
 * Draws each 2D chart type and option through TypeChart and checks the pixels at data positions
 * converted by the chart group, and the conversions between data and pixels themselves. MakeChart
 * colours series 0 red and every later series blue, with lines of thickness 2 and no symbols.
 * Colour found near a data position therefore comes from a line, fill or bar rather than a marker.
 */
namespace C1Chart.Tests
{
	using System;
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class RenderTests
	{
		private static readonly Color Red = TypeChart.Red;
		private static readonly Color Blue = TypeChart.Blue;

		/// <summary>
		/// A 400x300 chart of the given type with a series per Y array (red, then blue) over
		/// X = 1..n, without symbols and without outlines.
		/// </summary>
		private static C1Chart MakeChart(Chart2DTypeEnum type, params double[][] ys)
		{
			C1Chart chart = TypeChart.New(type);
			for (int i = 0; i < ys.Length; i++)
			{
				// Each series gets X = 1..n from the length of its own Y values; three values give
				// X 1, 2, 3.
				double[] x = new double[ys[i].Length];
				for (int k = 0; k < x.Length; k++)
					x[k] = k + 1;
				ChartDataSeries series = TypeChart.Add(chart, i == 0 ? Red : Blue, x, ys[i]);
				series.LineStyle.Thickness = 2;
				series.SymbolStyle.Shape = SymbolShapeEnum.None;
			}
			return chart;
		}

		[Fact]
		public void XyPlot_DrawsEachSeriesAlongItsData()
		{
			C1Chart chart = MakeChart(Chart2DTypeEnum.XYPlot, new double[] { 2, 5, 3, 8, 6 }, new double[] { 1, 2, 4, 2, 3 });
			Bitmap bmp = TypeChart.Draw(chart, "xy");
			// (1.5, 3.5) is the midpoint of red (1, 2) to (2, 5), (3.5, 5.5) of red (3, 3) to (4,
			// 8), and (2.5, 3) of blue (2, 2) to (3, 4). Blue at X 1.5 is at 1.5, so none is near
			// (1.5, 3.5).
			Assert.True(TypeChart.ColourNear(chart, bmp, 1.5, 3.5, Red, 1));
			Assert.True(TypeChart.ColourNear(chart, bmp, 3.5, 5.5, Red, 1));
			Assert.True(TypeChart.ColourNear(chart, bmp, 2.5, 3, Blue, 1));
			Assert.False(TypeChart.ColourNear(chart, bmp, 1.5, 3.5, Blue, 1));
		}

		[Fact]
		public void Step_RunsAcrossThenUp()
		{
			C1Chart chart = MakeChart(Chart2DTypeEnum.Step, new double[] { 2, 6, 4 });
			Bitmap bmp = TypeChart.Draw(chart, "step");
			// (1.5, 2) is on the run across from point 0 at height 2, and (2, 4) is on the rise at
			// X 2 from 2 to 6. (1.5, 4), where a straight line would pass, must stay clear within
			// 2 pixels.
			Assert.True(TypeChart.ColourNear(chart, bmp, 1.5, 2, Red, 1));
			Assert.True(TypeChart.ColourNear(chart, bmp, 2, 4, Red, 1));
			Assert.False(TypeChart.ColourNear(chart, bmp, 1.5, 4, Red, 2));
		}

		[Fact]
		public void Spline_BulgesPastTheStraightLine()
		{
			// With Y 0, 10, 10, 0 the chord between points 1 and 2 is flat at 10; the spline is
			// expected to curve above it, and the range -5 to 15 leaves room for that.
			C1Chart chart = MakeChart(Chart2DTypeEnum.XYPlot, new double[] { 0, 10, 10, 0 });
			chart.ChartGroups[0].ChartData.SeriesList[0].FitType = FitTypeEnum.Spline;
			chart.ChartArea.AxisY.Min = -5;
			chart.ChartArea.AxisY.Max = 15;
			Bitmap bmp = TypeChart.Draw(chart, "spline");
			// Nothing red may lie within a pixel of (2.5, 10), and red must appear 2 to 39 pixels
			// straight above it.
			Assert.False(TypeChart.ColourNear(chart, bmp, 2.5, 10, Red, 1));
			Point chord = TypeChart.Pixel(chart, 2.5, 10);
			bool above = false;
			for (int dy = 2; dy < 40; dy++)
				above |= bmp.GetPixel(chord.X, chord.Y - dy).ToArgb() == Red.ToArgb();
			Assert.True(above);
		}

		[Fact]
		public void Hole_LeavesAGapInTheLine()
		{
			// Setting Hole to 99 makes point 2 (X 3) a gap; the Y maximum of 10 keeps the scale on
			// the other values.
			C1Chart chart = MakeChart(Chart2DTypeEnum.XYPlot, new double[] { 2, 4, 99, 4, 2 });
			chart.ChartGroups[0].ChartData.Hole = 99;
			chart.ChartArea.AxisY.Max = 10;
			Bitmap bmp = TypeChart.Draw(chart, "hole");
			// (1.5, 3) and (4.5, 3) lie on the segments either side of the hole, and no red may
			// lie within 3 pixels of (3, 4), where a line joining the neighbours would pass.
			Assert.True(TypeChart.ColourNear(chart, bmp, 1.5, 3, Red, 1));
			Assert.True(TypeChart.ColourNear(chart, bmp, 4.5, 3, Red, 1));
			Assert.False(TypeChart.ColourNear(chart, bmp, 3, 4, Red, 3));
		}

		[Fact]
		public void StackedXyPlot_DrawsTheSecondSeriesAtTheSums()
		{
			// Stacked, blue at X 2 is 3 on top of red 2, so it is drawn at 5 and not at its own 3.
			C1Chart chart = MakeChart(Chart2DTypeEnum.XYPlot, new double[] { 2, 2, 2 }, new double[] { 1, 3, 1 });
			chart.ChartGroups[0].Stacked = true;
			Bitmap bmp = TypeChart.Draw(chart, "stacked-xy");
			Assert.True(TypeChart.ColourNear(chart, bmp, 2, 5, Blue, 1));
			Assert.False(TypeChart.ColourNear(chart, bmp, 2, 3, Blue, 1));
		}

		[Fact]
		public void Bar_FillsUpToItsValue()
		{
			C1Chart chart = MakeChart(Chart2DTypeEnum.Bar, new double[] { 3, 8, 5 });
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = 10;
			Bitmap bmp = TypeChart.Draw(chart, "bar");
			// At X 2 the bar reaches 8, so 7.5 lies inside it and 8.5 above it.
			Point inside = TypeChart.Pixel(chart, 2, 7.5);
			Point above = TypeChart.Pixel(chart, 2, 8.5);
			Assert.Equal(Red.ToArgb(), bmp.GetPixel(inside.X, inside.Y).ToArgb());
			Assert.NotEqual(Red.ToArgb(), bmp.GetPixel(above.X, above.Y).ToArgb());
		}

		[Fact]
		public void StackedBars_StartWhereTheBarBelowEnds()
		{
			C1Chart chart = MakeChart(Chart2DTypeEnum.Bar, new double[] { 3, 4 }, new double[] { 2, 5 });
			chart.ChartGroups[0].Stacked = true;
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = 10;
			Bitmap bmp = TypeChart.Draw(chart, "stacked-bar");
			// At X 2 red fills 0 to 4 and blue 4 to 9: 3.5 lies in red, 8.5 in blue and 9.5 above
			// both.
			Point lower = TypeChart.Pixel(chart, 2, 3.5);
			Point upper = TypeChart.Pixel(chart, 2, 8.5);
			Point top = TypeChart.Pixel(chart, 2, 9.5);
			Assert.Equal(Red.ToArgb(), bmp.GetPixel(lower.X, lower.Y).ToArgb());
			Assert.Equal(Blue.ToArgb(), bmp.GetPixel(upper.X, upper.Y).ToArgb());
			Assert.NotEqual(Blue.ToArgb(), bmp.GetPixel(top.X, top.Y).ToArgb());
		}

		[Theory]
		[InlineData(Chart2DTypeEnum.Bar)]
		[InlineData(Chart2DTypeEnum.Area)]
		public void HundredPercent_SharesOfEachXFillTheAxis(Chart2DTypeEnum type)
		{
			// At each X red is 1 of 4 and blue 3 of 4, so red fills 0 to 0.25 and blue 0.25 to 1:
			// 0.2 lies in red, 0.3 and 0.95 in blue.
			C1Chart chart = MakeChart(type, new double[] { 1, 1, 1 }, new double[] { 3, 3, 3 });
			chart.ChartGroups[0].Stacked = true;
			chart.ChartGroups[0].Is100Percent = true;
			Bitmap bmp = TypeChart.Draw(chart, "percent-" + type);
			Point lower = TypeChart.Pixel(chart, 2, 0.2);
			Point upper = TypeChart.Pixel(chart, 2, 0.3);
			Point top = TypeChart.Pixel(chart, 2, 0.95);
			Assert.Equal(Red.ToArgb(), bmp.GetPixel(lower.X, lower.Y).ToArgb());
			Assert.Equal(Blue.ToArgb(), bmp.GetPixel(upper.X, upper.Y).ToArgb());
			Assert.Equal(Blue.ToArgb(), bmp.GetPixel(top.X, top.Y).ToArgb());
		}

		[Fact]
		public void Area_FillsDownToTheAxis()
		{
			// At X 2 the area reaches 8, so 1 lies under it and 9 above it.
			C1Chart chart = MakeChart(Chart2DTypeEnum.Area, new double[] { 4, 8, 6 });
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = 10;
			Bitmap bmp = TypeChart.Draw(chart, "area");
			Point below = TypeChart.Pixel(chart, 2, 1);
			Point above = TypeChart.Pixel(chart, 2, 9);
			Assert.Equal(Red.ToArgb(), bmp.GetPixel(below.X, below.Y).ToArgb());
			Assert.NotEqual(Red.ToArgb(), bmp.GetPixel(above.X, above.Y).ToArgb());
		}

		[Fact]
		public void InvertedBars_GrowHorizontally()
		{
			// Inverted, data Y runs across: Y 1 and Y 7.5 at X 2 share a row and lie more than 50
			// pixels apart; 7.5 is inside the bar of 8, and 8.5 is past its end.
			C1Chart chart = MakeChart(Chart2DTypeEnum.Bar, new double[] { 3, 8, 5 });
			chart.ChartArea.Inverted = true;
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = 10;
			Bitmap bmp = TypeChart.Draw(chart, "inverted-bar");
			Point start = TypeChart.Pixel(chart, 2, 1);
			Point end = TypeChart.Pixel(chart, 2, 7.5);
			Assert.Equal(start.Y, end.Y);
			Assert.True(end.X > start.X + 50);
			Assert.Equal(Red.ToArgb(), bmp.GetPixel(end.X, end.Y).ToArgb());
			Assert.NotEqual(Red.ToArgb(), bmp.GetPixel(TypeChart.Pixel(chart, 2, 8.5).X, end.Y).ToArgb());
		}

		[Fact]
		public void ClusterWidthAndOverlap_SizeAndPlaceTheBars()
		{
			C1Chart chart = MakeChart(Chart2DTypeEnum.Bar, new double[] { 5, 5, 5 }, new double[] { 5, 5, 5 });
			chart.ChartGroups[0].Bar.ClusterWidth = 60;
			chart.ChartGroups[0].Bar.ClusterOverlap = 50;
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = 10;
			TypeChart.Draw(chart, "cluster");
			// Two bars overlapping by half share 0.6 units: each is 0.6 / 1.5 = 0.4 wide, the
			// first from 1.7 to 2.1, the second from 1.9 to 2.3.
			RectangleF first = chart.ChartGroups[0].DataIndexToRect(0, 1);
			RectangleF second = chart.ChartGroups[0].DataIndexToRect(1, 1);
			// Y 0 only gives the pixel X of 1.7 and 2.3; the bars' outer edges must fall within a
			// pixel of them, and the second bar must start half a width after the first.
			Point left = TypeChart.Pixel(chart, 1.7, 0);
			Point right = TypeChart.Pixel(chart, 2.3, 0);
			Assert.InRange(first.Left, left.X - 1, left.X + 1);
			Assert.InRange(second.Right, right.X - 1, right.X + 1);
			Assert.InRange(second.Left - first.Left, first.Width / 2 - 1, first.Width / 2 + 1);
		}

		[Theory]
		[InlineData(BarAppearanceEnum.Cone)]
		[InlineData(BarAppearanceEnum.Pyramid)]
		public void ConeAndPyramid_NarrowToTheTop(BarAppearanceEnum appearance)
		{
			// Near the base, 3 pixels in from the bar rectangle's left edge is red; near the top
			// (7.5 of 8) the middle is red but the same inset is not.
			C1Chart chart = MakeChart(Chart2DTypeEnum.Bar, new double[] { 8, 8, 8 });
			chart.ChartGroups[0].Bar.Appearance = appearance;
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = 10;
			Bitmap bmp = TypeChart.Draw(chart, "shape-" + appearance);
			Rectangle bar = chart.ChartGroups[0].DataIndexToRect(0, 1);
			Point baseMiddle = TypeChart.Pixel(chart, 2, 0.5);
			Point topMiddle = TypeChart.Pixel(chart, 2, 7.5);
			Assert.Equal(Red.ToArgb(), bmp.GetPixel(bar.Left + 3, baseMiddle.Y).ToArgb());
			Assert.Equal(Red.ToArgb(), bmp.GetPixel(topMiddle.X, topMiddle.Y).ToArgb());
			Assert.NotEqual(Red.ToArgb(), bmp.GetPixel(bar.Left + 3, topMiddle.Y).ToArgb());
		}

		[Theory]
		[InlineData(false, false, false)]
		[InlineData(true, false, false)]
		[InlineData(false, true, false)]
		[InlineData(false, false, true)]
		public void DataAndPixels_MapOntoEachOther(bool log, bool reversed, bool inverted)
		{
			// Each row turns on at most one of log Y, reversed Y and inverted chart. The round
			// trip from (2.5, 40) to float pixels, rounded and converted back, must give X to one
			// decimal place and Y within 1.
			C1Chart chart = MakeChart(Chart2DTypeEnum.XYPlot, new double[] { 2, 50, 300, 80 });
			chart.ChartArea.AxisY.IsLogarithmic = log;
			chart.ChartArea.AxisY.Reversed = reversed;
			chart.ChartArea.Inverted = inverted;
			TypeChart.Draw(chart, "map");
			ChartGroup group = chart.ChartGroups[0];
			float px = 0, py = 0;
			Assert.True(group.DataCoordToCoord(2.5, 40.0, ref px, ref py));
			double x = 0, y = 0;
			Assert.True(group.CoordToDataCoord((int)Math.Round(px), (int)Math.Round(py), ref x, ref y));
			Assert.Equal(2.5, x, 1);
			Assert.InRange(y, 39.0, 41.0);
		}

		[Fact]
		public void LogAxis_PutsEqualRatiosAtEqualDistances()
		{
			// Y grows by factors of 10, so on a log axis the gap from 1 to 10 must match the gap
			// from 10 to 100 within a pixel; Y 0 has no logarithm, and its conversion must return
			// false.
			C1Chart chart = MakeChart(Chart2DTypeEnum.XYPlot, new double[] { 1, 10, 100, 1000 });
			chart.ChartArea.AxisY.IsLogarithmic = true;
			TypeChart.Draw(chart, "log");
			Point p1 = TypeChart.Pixel(chart, 1, 1);
			Point p10 = TypeChart.Pixel(chart, 1, 10);
			Point p100 = TypeChart.Pixel(chart, 1, 100);
			Assert.True(p10.Y < p1.Y);
			Assert.InRange((p1.Y - p10.Y) - (p10.Y - p100.Y), -1, 1);
			int x = 0, y = 0;
			Assert.False(chart.ChartGroups[0].DataCoordToCoord(1, 0, ref x, ref y));
		}

		[Fact]
		public void ReversedAxis_PutsLargerValuesLower()
		{
			C1Chart chart = MakeChart(Chart2DTypeEnum.XYPlot, new double[] { 1, 5, 9 });
			chart.ChartArea.AxisY.Reversed = true;
			TypeChart.Draw(chart, "reversed");
			Assert.True(TypeChart.Pixel(chart, 1, 9).Y > TypeChart.Pixel(chart, 1, 1).Y);
		}

		[Fact]
		public void InvertedChart_RunsXUpAndYAcross()
		{
			// Inverted, X runs up and Y across, so (3, 1) shares pixel X with (1, 1); (1.5, 3) is
			// the midpoint of red (1, 1) to (2, 5).
			C1Chart chart = MakeChart(Chart2DTypeEnum.XYPlot, new double[] { 1, 5, 9 });
			chart.ChartArea.Inverted = true;
			Bitmap bmp = TypeChart.Draw(chart, "inverted-xy");
			Point low = TypeChart.Pixel(chart, 1, 1);
			Point high = TypeChart.Pixel(chart, 3, 9);
			Assert.True(high.Y < low.Y);
			Assert.True(high.X > low.X);
			Assert.Equal(low.X, TypeChart.Pixel(chart, 3, 1).X);
			Assert.True(TypeChart.ColourNear(chart, bmp, 1.5, 3, Red, 1));
		}

		[Theory]
		[InlineData(Chart2DTypeEnum.XYPlot)]
		[InlineData(Chart2DTypeEnum.Bar)]
		public void CoordToDataIndex_FindsThePointUnderThePixel(Chart2DTypeEnum type)
		{
			// Series 1, point 2 is (3, 1); the pixel just below it, focusing on X and Y, must find
			// that point at distance 0 or 1. All three outputs start at -1.
			C1Chart chart = MakeChart(type, new double[] { 3, 8, 5 }, new double[] { 2, 4, 1 });
			chart.ChartArea.AxisY.Min = 0;
			TypeChart.Draw(chart, "hit-" + type);
			ChartGroup group = chart.ChartGroups[0];
			int x = 0, y = 0;
			Assert.True(group.DataIndexToCoord(1, 2, ref x, ref y));
			int series = -1, point = -1, distance = -1;
			Assert.True(group.CoordToDataIndex(x, y + 1, CoordinateFocusEnum.XandYCoord, ref series, ref point, ref distance));
			Assert.Equal(1, series);
			Assert.Equal(2, point);
			Assert.InRange(distance, 0, 1);
		}
	}
}
