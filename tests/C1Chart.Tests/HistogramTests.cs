/*
 * Checks histogram bars built from nine values over three semi-automatic intervals: the drawn bar
 * heights, the X and Y range the series reports, interval edges taken from X values, normalized
 * heights, and a normal curve drawn over the bars.
 */
namespace C1Chart.Tests
{
	using System;
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class HistogramTests
	{
		/// <summary>
		/// Values 0.5 | 1, 1.5 | 2, 2, 2.5, 3 over the intervals [0,1), [1,2), [2,3]: the counts
		/// are 1, 2 and 4 (an edge value belongs to the interval above it, the last edge to the
		/// last interval); -1 and 3.5 lie outside and are not counted.
		/// </summary>
		private static readonly double[] Values = { 0.5, 1, 1.5, 2, 2, 2.5, 3, -1, 3.5 };

		private static C1Chart MakeChart(out ChartDataSeries series)
		{
			C1Chart chart = new C1Chart();
			chart.Size = new Size(400, 300);
			ChartGroup group = chart.ChartGroups[0];
			group.ChartType = Chart2DTypeEnum.Histogram;
			series = group.ChartData.SeriesList.AddNewSeries();
			series.Y.CopyDataIn(Values);
			series.FillStyle.Color1 = Color.Green;
			// SemiAutomatic builds the intervals from the start, width and count set below, giving
			// [0,1), [1,2) and [2,3].
			series.Histogram.IntervalCreationMethod = IntervalMethodEnum.SemiAutomatic;
			series.Histogram.IntervalStart = 0;
			series.Histogram.IntervalWidth = 1;
			series.Histogram.IntervalNumber = 3;
			return chart;
		}

		private static Color PixelAt(C1Chart chart, Bitmap bmp, double x, double y)
		{
			Point p = TypeChart.Pixel(chart, x, y);
			return bmp.GetPixel(p.X, p.Y);
		}

		[Fact]
		public void BarsCountTheValuesPerInterval()
		{
			ChartDataSeries series;
			C1Chart chart = MakeChart(out series);
			// Y is fixed from 0 to 5 so the tallest bar, 4, fits. For i = 2 the checks are at x
			// 2.5: 3.7 must be green and 4.3 not.
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = 5;
			double[] counts = { 1, 2, 4 };
			using (Bitmap bmp = ControlTests.Draw(chart))
			{
				for (int i = 0; i < counts.Length; i++)
				{
					Assert.Equal(Color.Green.ToArgb(), PixelAt(chart, bmp, i + 0.5, counts[i] - 0.3).ToArgb());
					Assert.NotEqual(Color.Green.ToArgb(), PixelAt(chart, bmp, i + 0.5, counts[i] + 0.3).ToArgb());
				}
			}
		}

		[Fact]
		public void IntervalsSetTheRangeOfTheSeries()
		{
			ChartDataSeries series;
			MakeChart(out series);
			// The range runs from the interval start, 0, to 0 + 3 * 1 = 3, and MaxY is the largest
			// count.
			Assert.Equal(0, series.MinX);
			Assert.Equal(3, series.MaxX);
			Assert.Equal(4, series.MaxY);

			// Automatic intervals are expected to span every value, from -1 to 3.5; the last
			// argument rounds both sides to 9 decimals before comparing.
			series.Histogram.IntervalCreationMethod = IntervalMethodEnum.Automatic;
			series.Histogram.IntervalNumber = 9;
			Assert.Equal(-1, series.MinX);
			Assert.Equal(3.5, series.MaxX, 9);
		}

		[Fact]
		public void XValuesCanBeTheIntervalEdges()
		{
			ChartDataSeries series;
			MakeChart(out series);
			// The edges are given unsorted as 3, 0, 2, yet the expected range is 0 to 3.
			series.X.CopyDataIn(new double[] { 3, 0, 2 });
			series.Histogram.IntervalCreationMethod = IntervalMethodEnum.XDataBoundaries;
			// [0,2) holds 0.5, 1, 1.5; [2,3] holds 2, 2, 2.5, 3.
			Assert.Equal(0, series.MinX);
			Assert.Equal(3, series.MaxX);
			Assert.Equal(4, series.MaxY);
		}

		[Fact]
		public void NormalizedHeightsAreDensitiesTimesTheInterval()
		{
			ChartDataSeries series;
			C1Chart chart = MakeChart(out series);
			chart.ChartGroups[0].Histogram.Normalized = true;
			chart.ChartGroups[0].Histogram.NormalizationInterval = 10;
			// 4 of 7 counted values in an interval of width 1, per 10 units.
			Assert.Equal(4.0 / 7 * 10, series.MaxY, 9);
		}

		[Fact]
		public void NormalCurveIsDrawnOverTheBars()
		{
			ChartDataSeries series;
			C1Chart chart = MakeChart(out series);
			NormalCurve curve = chart.ChartGroups[0].Histogram.NormalDisplay;
			curve.Visible = true;
			// Drawn in the foreground, the curve is not covered by the bars, so its exact red is
			// counted; more than 100 red pixels counts as a drawn curve.
			curve.ForegroundDisplay = true;
			curve.LineStyle.Color = Color.Red;
			curve.LineStyle.Thickness = 3;
			using (Bitmap bmp = ControlTests.Draw(chart))
			{
				int red = 0;
				for (int x = 0; x < bmp.Width; x++)
					for (int y = 0; y < bmp.Height; y++)
						if (bmp.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())
							red++;
				Assert.True(red > 100);
			}
		}
	}
}
