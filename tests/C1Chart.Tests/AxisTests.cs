namespace C1Chart.Tests
{
	using System;
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	/// <summary>
	/// Axes set through the public API: fixed and automatic scales, ticks, grid, titles, the
	/// second Y axis, logarithmic and reversed axes.
	/// </summary>
	public class AxisTests
	{
		/// <summary>
		/// The number of the rows of the plot holding at least half a plot width of a colour.
		/// </summary>
		private static int Lines(Bitmap bitmap, Rectangle plot, Color color)
		{
			int lines = 0;
			for (int y = plot.Top; y < plot.Bottom; y++)
			{
				if (ControlTests.Count(bitmap, new Rectangle(plot.Left, y, plot.Width, 1), color) > plot.Width / 2)
					lines++;
			}
			return lines;
		}

		[Fact]
		public void AxisSettingsShapeTheScale()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ControlTests.AddSeries(chart, "A", Color.Red, new double[] { 1, 2, 3, 4 }, new double[] { 50, 50, 50, 50 });
			ChartDataSeries second = chart.ChartGroups[1].ChartData.SeriesList.AddNewSeries();
			second.X.CopyDataIn(new double[] { 1, 4 });
			second.Y.CopyDataIn(new double[] { 0, 10 });
			Axis axisY = chart.ChartArea.AxisY;
			axisY.Min = 0;
			axisY.Max = 100;
			axisY.UnitMajor = 25;
			axisY.GridMajor.Visible = true;
			axisY.GridMajor.Color = Color.Lime;
			int plainHeight;
			ControlTests.Draw(chart).Dispose();
			plainHeight = chart.ChartArea.AxisX.GetAxisRect().Height;
			chart.ChartArea.AxisX.Text = "Month";

			using (Bitmap bitmap = ControlTests.Draw(chart))
			{
				Rectangle plot = ControlTests.PlotRect(chart);
				Assert.Equal(0, axisY.Min);
				Assert.Equal(100, axisY.Max);
				Assert.False(axisY.AutoMin);
				Assert.False(axisY.AutoMajor);
				// the value 50 lies halfway up the plot
				int middle = plot.Top + plot.Height / 2;
				Assert.True(ControlTests.Count(bitmap, new Rectangle(plot.Left, middle - 2, plot.Width, 5), Color.Red) > plot.Width / 2);
				// grid lines at 25 and 75 (the one at 50 is under the series)
				Assert.True(Lines(bitmap, plot, Color.Lime) >= 2);
				// the title makes the X axis taller
				Assert.True(chart.ChartArea.AxisX.GetAxisRect().Height > plainHeight);
				// the second group has its own axis east of the plot
				Rectangle axisY2 = chart.ChartArea.AxisY2.GetAxisRect();
				Assert.True(axisY2.Left >= plot.Right);
				Assert.True(ControlTests.CountInk(bitmap, axisY2, Color.White) > 20);
			}
		}

		[Fact]
		public void AutoRangeEndsOnMajorUnits()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ControlTests.AddSeries(chart, "A", Color.Red, new double[] { 1, 2, 3 }, new double[] { 3, 61, 97 });
			ControlTests.Draw(chart).Dispose();

			Axis axisY = chart.ChartArea.AxisY;
			double unit = axisY.UnitMajor;
			Assert.True(unit > 0);
			Assert.True(axisY.Min <= 3 && axisY.Max >= 97);
			Assert.Equal(0, System.Math.IEEERemainder(axisY.Min, unit), 9);
			Assert.Equal(0, System.Math.IEEERemainder(axisY.Max, unit), 9);
			Assert.True(axisY.Max - axisY.Min < 94 + 2 * unit);
			Assert.True((axisY.Max - axisY.Min) / unit >= 2);
		}

		[Fact]
		public void LogarithmicAxisRunsFromPowerToPower()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ControlTests.AddSeries(chart, "A", Color.Red, new double[] { 1, 2, 3 }, new double[] { 3, 40, 350 });
			chart.ChartArea.AxisY.IsLogarithmic = true;
			using (Bitmap bitmap = ControlTests.Draw(chart))
			{
				Axis axisY = chart.ChartArea.AxisY;
				Assert.Equal(1, axisY.Min, 9);
				Assert.Equal(1000, axisY.Max, 9);
				Assert.Equal(10, axisY.UnitMajor, 9);
			}
		}

		[Fact]
		public void ReversedAxisTurnsTheLineOver()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ControlTests.AddSeries(chart, "A", Color.Red, new double[] { 1, 2, 3, 4, 5 }, new double[] { 10, 20, 30, 40, 50 });
			chart.ChartArea.AxisY.Reversed = true;
			using (Bitmap bitmap = ControlTests.Draw(chart))
			{
				Rectangle plot = ControlTests.PlotRect(chart);
				Rectangle topLeft = new Rectangle(plot.Left, plot.Top, plot.Width / 4, plot.Height / 2);
				Rectangle bottomLeft = new Rectangle(plot.Left, plot.Top + plot.Height / 2, plot.Width / 4, plot.Height / 2);
				Assert.True(ControlTests.Count(bitmap, topLeft, Color.Red) > 0);
				Assert.Equal(0, ControlTests.Count(bitmap, bottomLeft, Color.Red));
			}
		}

		[Fact]
		public void InvertedChartPutsTheXAxisWest()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ControlTests.AddSeries(chart, "A", Color.Red, new double[] { 1, 2, 3 }, new double[] { 1, 2, 3 });
			chart.ChartArea.Inverted = true;
			ControlTests.Draw(chart).Dispose();

			Assert.Equal(CompassEnum.West, chart.ChartArea.AxisX.Compass);
			Assert.Equal(CompassEnum.South, chart.ChartArea.AxisY.Compass);
			Rectangle x = chart.ChartArea.AxisX.GetAxisRect();
			Rectangle y = chart.ChartArea.AxisY.GetAxisRect();
			Assert.True(x.Right <= y.Left + 1);
			Assert.True(y.Top >= x.Bottom - 1);
		}

		[Fact]
		public void AxisLabelsLieInsideTheChart()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ControlTests.AddSeries(chart, "A", Color.Red, new double[] { 1, 2, 3 }, new double[] { 12, 35, 58 });
			using (Bitmap bitmap = ControlTests.Draw(chart))
			{
				// "60" at the top of the Y axis keeps off the left and top edges of the chart
				Assert.True(ControlTests.CountInk(bitmap, chart.ChartArea.AxisY.GetAxisRect(), Color.White) > 50);
				Assert.Equal(0, ControlTests.CountInk(bitmap, new Rectangle(0, 0, 1, bitmap.Height), Color.White));
				Assert.Equal(0, ControlTests.CountInk(bitmap, new Rectangle(0, 0, bitmap.Width, 1), Color.White));
			}
		}

		[Theory]
		[InlineData(310, 0)]
		[InlineData(400, 6.5)]
		public void AxisEndAndLastLabelLieInsideTheChartWithNothingEast(int width, double max)
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			chart.Width = width;
			ControlTests.AddSeries(chart, "A", Color.Red, new double[] { 1, 2, 3, 4, 5, 6 }, new double[] { 20, 34, 29, 45, 52, 48 });
			if (max > 0)
				chart.ChartArea.AxisX.Max = max;
			using (Bitmap bitmap = ControlTests.Draw(chart))
			{
				// the end tick of the X axis (on its last column) and the label "6" below it; at 310
				// pixels the tick is drawn a pixel right of where the layout measured the label
				Rectangle axis = chart.ChartArea.AxisX.GetAxisRect();
				Assert.True(axis.Right < width);
				Assert.Equal(0, ControlTests.CountInk(bitmap, new Rectangle(width - 1, axis.Top + 9, 1, axis.Height), Color.White));
			}
		}

		[Theory]
		[InlineData(true, 0.5, 1.5)]
		[InlineData(false, -2.5, -1.5)]
		public void MinAndMaxSetInEitherOrderBeforeTheFirstPaint(bool minFirst, double min, double max)
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ControlTests.AddSeries(chart, "A", Color.Red, new double[] { 1, 2, 3 }, new double[] { 10, 20, 30 });
			Axis axisX = chart.ChartArea.AxisX;
			if (minFirst)
			{
				axisX.Min = min;
				axisX.Max = max;
			}
			else
			{
				axisX.Max = max;
				axisX.Min = min;
			}
			ControlTests.Draw(chart).Dispose();

			Assert.Equal(min, axisX.Min);
			Assert.Equal(max, axisX.Max);
		}

		[Fact]
		public void DateTicksFallOnMonthStarts()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			DateTime[] months = new DateTime[4];
			for (int i = 0; i < months.Length; i++)
				months[i] = new DateTime(2024, 1, 1).AddMonths(i);
			ChartDataSeries series = ControlTests.AddSeries(chart, "A", Color.Red, new double[0], new double[] { 1, 2, 3, 4 });
			series.X.CopyDataIn(months);
			Axis axisX = chart.ChartArea.AxisX;
			axisX.AnnoFormat = FormatEnum.DateManual;
			axisX.AnnoFormatString = "MMM yy";
			axisX.GridMajor.Visible = true;
			axisX.GridMajor.Color = Color.Lime;

			using (Bitmap bitmap = ControlTests.Draw(chart))
			{
				// a grid line on the first day of each month, not every 30.44 days
				Rectangle plot = ControlTests.PlotRect(chart);
				foreach (DateTime month in months)
				{
					int x = 0, y = 0;
					chart.ChartGroups[0].DataCoordToCoord(month.ToOADate(), 1, ref x, ref y);
					Assert.True(ControlTests.Count(bitmap, new Rectangle(x - 1, plot.Top, 3, plot.Height), Color.Lime) > plot.Height / 3, month.ToString("d"));
				}
			}
		}

		[Fact]
		public void FractionalMinorUnitKeepsItsStep()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ControlTests.AddSeries(chart, "A", Color.Red, new double[] { 1, 2 }, new double[] { 1, 2 });
			Axis axisY = chart.ChartArea.AxisY;
			axisY.Min = 0;
			axisY.Max = 10;
			axisY.UnitMajor = 2;
			axisY.UnitMinor = 0.5;
			axisY.GridMinor.Visible = true;
			axisY.GridMinor.Color = Color.Lime;
			using (Bitmap bitmap = ControlTests.Draw(chart))
			{
				// a minor grid line every 0.5 between the major ones, not only at odd numbers
				Assert.True(Lines(bitmap, ControlTests.PlotRect(chart), Color.Lime) >= 12);
			}
		}

		[Fact]
		public void OriginSetBeforeTheFirstPaintMovesTheOtherAxis()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ControlTests.AddSeries(chart, "A", Color.Red, new double[] { 1, 2, 3, 4, 5 }, new double[] { -8, 0, 10, 20, 30 });
			// 0 is also the automatic cross value before the first layout
			chart.ChartArea.AxisY.Origin = 0;
			ControlTests.Draw(chart).Dispose();

			// the X axis crosses the Y axis at 0, above the plot's bottom
			Assert.False(chart.ChartArea.AxisY.AutoOrigin);
			int x = 0, y = 0;
			chart.ChartGroups[0].DataCoordToCoord(3, 0, ref x, ref y);
			Assert.InRange(chart.ChartArea.AxisX.GetAxisRect().Top, y - 2, y + 2);
		}
	}
}
