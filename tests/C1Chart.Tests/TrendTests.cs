/*
 * Tests of trend lines: each test builds an XY chart of one series with MakeChart, attaches a
 * trend line with AddTrend, then checks the fitted coefficients, GetY, the regression statistics,
 * or the pixels drawn by ControlTests.Draw. Properties set on the returned trend after it is added
 * (Period, NumTerms, forecasts, SeriesIndex, CustomTrendLine) are expected to change later
 * results, and ChangedDataIsFittedAnew expects a change to the series data to do the same.
 */
namespace C1Chart.Tests
{
	using System;
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class TrendTests
	{
		/// <summary>
		/// Differs from the grey series line, so a pixel of this colour can only come from the
		/// trend line.
		/// </summary>
		private static readonly Color TrendColor = Color.FromArgb(255, 0, 200);

		/// <summary>
		/// A 400x300 chart whose group (0 unless given) is an XY plot with one series of the
		/// points given, drawn without symbols in grey.
		/// </summary>
		private static C1Chart MakeChart(double[] x, double[] y, int groupIndex = 0)
		{
			C1Chart chart = new C1Chart();
			chart.Size = new Size(400, 300);
			ChartGroup group = chart.ChartGroups[groupIndex];
			group.ChartType = Chart2DTypeEnum.XYPlot;
			ChartDataSeries series = group.ChartData.SeriesList.AddNewSeries();
			series.X.CopyDataIn(x);
			series.Y.CopyDataIn(y);
			series.LineStyle.Color = Color.Gray;
			series.SymbolStyle.Shape = SymbolShapeEnum.None;
			return chart;
		}

		private static TrendLine AddTrend(C1Chart chart, TrendLineTypeEnum type, int groupIndex = 0)
		{
			TrendLine trend = new TrendLine();
			trend.TrendLineType = type;
			trend.LineStyle.Color = TrendColor;
			trend.LineStyle.Thickness = 3;
			chart.ChartGroups[groupIndex].ChartData.TrendsList.Add(trend);
			return trend;
		}

		/// <summary>
		/// Evenly spaced values including both ends, such as Range(0, 10, 11) giving 0, 1, …, 10;
		/// count needs to be at least 2.
		/// </summary>
		private static double[] Range(double from, double to, int count)
		{
			double[] values = new double[count];
			for (int i = 0; i < count; i++)
				values[i] = from + (to - from) * i / (count - 1);
			return values;
		}

		[Fact]
		public void TrendLineIsFittedAndDrawn()
		{
			double[] x = Range(0, 10, 11);
			double[] y = new double[x.Length];
			for (int i = 0; i < x.Length; i++)
				y[i] = 1 + 2 * x[i] + ((i % 2 == 0) ? 0.5 : -0.5);
			C1Chart chart = MakeChart(x, y);
			TrendLine trend = AddTrend(chart, TrendLineTypeEnum.Polynom);

			double[] coefs = trend.GetCoefficients();
			Assert.Equal(2, coefs.Length);
			Assert.Equal(2, coefs[1], 1);
			Assert.Equal(1 + 2 * 4.0, trend.GetY(4), 0);
			Assert.True(trend.RegressionStatistics.Rsq > 0.99);
			Assert.Equal(9, trend.RegressionStatistics.DF);

			using (Bitmap bmp = ControlTests.Draw(chart))
				Assert.True(TypeChart.ColourNear(chart, bmp, 5, trend.GetY(5), TrendColor, 2));

			// A trend line on no series has nothing to fit.
			trend.SeriesIndex = -1;
			Assert.Null(trend.GetCoefficients());
			Assert.Null(trend.RegressionStatistics);
			Assert.True(double.IsNaN(trend.GetY(4)));
		}

		[Fact]
		public void TrendLineOfAY2GroupIsClippedToItsAxis()
		{
			// Points of y = x² in group 1, drawn against Y2; the primary Y axis is widened so that
			// only the Y2 maximum of 50 limits the curve.
			C1Chart chart = MakeChart(new double[] { 0, 5, 10 }, new double[] { 0, 25, 100 }, 1);
			chart.ChartArea.AxisY.Min = -1000;
			chart.ChartArea.AxisY.Max = 1000;
			chart.ChartArea.AxisY2.Visible = true;
			chart.ChartArea.AxisY2.Max = 50;
			AddTrend(chart, TrendLineTypeEnum.Polynom, 1).RegressionOptions.NumTerms = 3;

			// The curve passes the Y2 maximum at x 7.1 and must stop at the plot's top.
			using (Bitmap bmp = ControlTests.Draw(chart))
			{
				int px = 0, top = 0;
				// top is the pixel row of Y2 value 50; no pixel above it may have the trend
				// colour.
				Assert.True(chart.ChartGroups[1].DataCoordToCoord(0, 50, ref px, ref top));
				for (int x = 0; x < bmp.Width; x++)
					for (int y = 0; y < top; y++)
						Assert.NotEqual(TrendColor.ToArgb(), bmp.GetPixel(x, y).ToArgb());
			}
		}

		/// <summary>
		/// Each row gives the type, NumTerms, the exact coefficients and the x range. Logarithmic
		/// and Power start at 0.5 because their models take the log or power of x.
		/// </summary>
		public static TheoryData<TrendLineTypeEnum, int, double[], double, double> Kinds()
		{
			TheoryData<TrendLineTypeEnum, int, double[], double, double> data = new TheoryData<TrendLineTypeEnum, int, double[], double, double>();
			data.Add(TrendLineTypeEnum.Polynom, 4, new double[] { 1, -2, 0.5, -0.1 }, -5, 5);
			data.Add(TrendLineTypeEnum.Exponent, 2, new double[] { 2, 0.3 }, 0, 10);
			data.Add(TrendLineTypeEnum.Logarithmic, 2, new double[] { 1.5, 4 }, 0.5, 10);
			data.Add(TrendLineTypeEnum.Power, 2, new double[] { 3, 1.7 }, 0.5, 10);
			data.Add(TrendLineTypeEnum.Fourier, 5, new double[] { 1, 2, -1, 0.5, 0.25 }, 0, 10);
			return data;
		}

		/// <summary>
		/// The formula of each type, in the coefficient order GetCoefficients returns. For Fourier,
		/// (j + 1) / 2 is integer division, so c0 + c1 cos x + c2 sin x + c3 cos 2x + c4 sin 2x.
		/// </summary>
		private static double Model(TrendLineTypeEnum type, double[] c, double x)
		{
			switch (type)
			{
				case TrendLineTypeEnum.Exponent:
					return c[0] * Math.Exp(c[1] * x);
				case TrendLineTypeEnum.Logarithmic:
					return c[0] * Math.Log(c[1] * x);
				case TrendLineTypeEnum.Power:
					return c[0] * Math.Pow(x, c[1]);
				case TrendLineTypeEnum.Fourier:
					double f = c[0];
					for (int j = 1; j < c.Length; j++)
						f += c[j] * ((j % 2 == 1) ? Math.Cos((j + 1) / 2 * x) : Math.Sin((j + 1) / 2 * x));
					return f;
				default:
					double p = 0;
					// Horner's rule with coefficients from lowest power up; for {1, -2, 0.5, -0.1}
					// at x 2, p goes -0.1, 0.3, -1.4, -1.8.
					for (int j = c.Length - 1; j >= 0; j--)
						p = p * x + c[j];
					return p;
			}
		}

		[Theory]
		[MemberData(nameof(Kinds))]
		public void RegressionRecoversTheCoefficientsOfItsModel(TrendLineTypeEnum type, int terms, double[] expected, double from, double to)
		{
			// Thirty noise-free points, so the fit must return the model's coefficients to 6
			// decimals and an Rsq of 1.
			double[] x = Range(from, to, 30);
			double[] y = new double[x.Length];
			for (int i = 0; i < x.Length; i++)
				y[i] = Model(type, expected, x[i]);
			C1Chart chart = MakeChart(x, y);
			TrendLine trend = AddTrend(chart, type);
			trend.RegressionOptions.NumTerms = terms;

			double[] coefs = trend.GetCoefficients();
			Assert.Equal(expected.Length, coefs.Length);
			for (int i = 0; i < expected.Length; i++)
				Assert.Equal(expected[i], coefs[i], 6);
			Assert.Equal(Model(type, expected, 2.5), trend.GetY(2.5), 6);
			Assert.Equal(1, trend.RegressionStatistics.Rsq, 6);
		}

		[Fact]
		public void YInterceptFixesTheConstantTerm()
		{
			// The data lie on y = 2x + 5. With the constant fixed at 1, least squares gives slope
			// Σx(y − 1) / Σx² = (6 + 16 + 30 + 48) / 30 = 10/3.
			C1Chart chart = MakeChart(new double[] { 1, 2, 3, 4 }, new double[] { 7, 9, 11, 13 });
			TrendLine trend = AddTrend(chart, TrendLineTypeEnum.Polynom);
			trend.RegressionOptions.UseYIntercept = true;
			trend.RegressionOptions.YIntercept = 1;

			double[] coefs = trend.GetCoefficients();
			Assert.Equal(1, coefs[0]);
			Assert.Equal(10.0 / 3, coefs[1], 6);
		}

		[Fact]
		public void ChangedDataIsFittedAnew()
		{
			C1Chart chart = MakeChart(new double[] { 1, 2, 3 }, new double[] { 3, 5, 7 });
			TrendLine trend = AddTrend(chart, TrendLineTypeEnum.Polynom);
			Assert.Equal(2, trend.GetCoefficients()[1], 6);

			// y = 3x + 1 replaces y = 2x + 1, and the next GetCoefficients must reflect it without
			// any other call.
			chart.ChartGroups[0].ChartData.SeriesList[0].Y.CopyDataIn(new double[] { 4, 7, 10 });
			Assert.Equal(3, trend.GetCoefficients()[1], 6);
			Assert.Equal(13, trend.GetY(4), 6);
		}

		[Theory]
		[InlineData(TrendLineTypeEnum.MovingAverage, 5)]
		[InlineData(TrendLineTypeEnum.Average, 5)]
		[InlineData(TrendLineTypeEnum.Minimum, 0)]
		[InlineData(TrendLineTypeEnum.Maximum, 10)]
		public void LevelLinesAreDrawnAtTheirValue(TrendLineTypeEnum type, double level)
		{
			// Alternating 0 and 10: a moving average of 2 and the average are 5 everywhere.
			double[] x = Range(0, 9, 10);
			double[] y = new double[x.Length];
			for (int i = 0; i < y.Length; i++)
				y[i] = (i % 2 == 0) ? 0 : 10;
			C1Chart chart = MakeChart(x, y);
			chart.ChartArea.AxisY.Min = -5;
			chart.ChartArea.AxisY.Max = 15;
			// Period 2 sets the window of the moving average. At x 6.5, between two points, the
			// line must be at its level and not 2 above it; the axis range of -5 to 15 keeps the
			// levels 0 and 10 inside the plot.
			AddTrend(chart, type).Period = 2;

			using (Bitmap bmp = ControlTests.Draw(chart))
			{
				Assert.True(TypeChart.ColourNear(chart, bmp, 6.5, level, TrendColor, 2));
				Assert.False(TypeChart.ColourNear(chart, bmp, 6.5, level + 2, TrendColor, 2));
			}
		}

		[Fact]
		public void ForecastExtendsTheLine()
		{
			// y = x over 0 to 10, on axes from -10 to 20, so (15, 15) and (-5, -5) lie in the plot
			// but beyond the data.
			C1Chart chart = MakeChart(Range(0, 10, 11), Range(0, 10, 11));
			chart.ChartArea.AxisX.Min = -10;
			chart.ChartArea.AxisX.Max = 20;
			chart.ChartArea.AxisY.Min = -10;
			chart.ChartArea.AxisY.Max = 20;
			TrendLine trend = AddTrend(chart, TrendLineTypeEnum.Polynom);
			using (Bitmap bmp = ControlTests.Draw(chart))
			{
				Assert.False(TypeChart.ColourNear(chart, bmp, 15, 15, TrendColor, 2));
				Assert.False(TypeChart.ColourNear(chart, bmp, -5, -5, TrendColor, 2));
			}

			// A forecast of 6 each way extends the line over x -6 to 16, which covers both checked
			// points.
			trend.ForecastForward = 6;
			trend.ForecastBackward = 6;
			using (Bitmap bmp = ControlTests.Draw(chart))
			{
				Assert.True(TypeChart.ColourNear(chart, bmp, 15, 15, TrendColor, 2));
				Assert.True(TypeChart.ColourNear(chart, bmp, -5, -5, TrendColor, 2));
			}
		}

		/// <summary>
		/// Ignores the y data: Calculate keeps only the first and last x, and every value comes
		/// from y = x / 2.
		/// </summary>
		private class HalfLine : ICustomTrendLine
		{
			private double[] xs, ys;

			public void Calculate(TrendLine trendLine, double[] x, double[] y)
			{
				xs = new double[] { x[0], x[x.Length - 1] };
				ys = new double[] { GetY(xs[0]), GetY(xs[1]) };
			}

			public double[] GetXValues() { return xs; }
			public double[] GetYValues() { return ys; }
			public double GetY(double x) { return x / 2; }
			public string Text { get { return "half"; } }
		}

		[Fact]
		public void CustomTrendLineDrawsItsOwnValues()
		{
			C1Chart chart = MakeChart(Range(0, 10, 11), Range(0, 10, 11));
			TrendLine trend = AddTrend(chart, TrendLineTypeEnum.Polynom);
			trend.CustomTrendLine = new HalfLine();

			// 3 is x / 2 from HalfLine; a polynomial fit of y = x would give 6.
			Assert.Equal(3, trend.GetY(6));
			Assert.Equal("half", trend.Label);
			using (Bitmap bmp = ControlTests.Draw(chart))
				Assert.True(TypeChart.ColourNear(chart, bmp, 6, 3, TrendColor, 2));
		}
	}
}
