/*
 * Tests of alarm zones on a 400x300 XY chart whose axes are fixed at 0..10 and whose one blue
 * series runs along the diagonal. Each test adds red zones through AddZone and draws the chart
 * with ControlTests.Draw before taking pixels from TypeChart.Pixel. The tests check the shading,
 * the hit tests for each shape, and finding zones by name.
 */
namespace C1Chart.Tests
{
	using System;
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class AlarmZoneTests
	{
		/// <summary>
		/// A 400x300 XY chart with fixed axes 0..10 and one series along the diagonal.
		/// </summary>
		private static C1Chart MakeChart()
		{
			C1Chart chart = new C1Chart();
			chart.Size = new Size(400, 300);
			ChartGroup group = chart.ChartGroups[0];
			group.ChartType = Chart2DTypeEnum.XYPlot;
			ChartDataSeries series = group.ChartData.SeriesList.AddNewSeries();
			series.X.CopyDataIn(new double[] { 0, 10 });
			series.Y.CopyDataIn(new double[] { 0, 10 });
			series.LineStyle.Color = Color.Blue;
			chart.ChartArea.AxisX.Min = 0;
			chart.ChartArea.AxisX.Max = 10;
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = 10;
			return chart;
		}

		/// <summary>
		/// near and far give the X span and lower and upper the Y span. Back and fore colours are
		/// both red, so a shaded pixel reads exactly as red.
		/// </summary>
		private static AlarmZone AddZone(C1Chart chart, AlarmZoneShapeEnum shape, double near, double far, double lower, double upper)
		{
			AlarmZone zone = new AlarmZone();
			zone.Shape = shape;
			zone.NearExtent = near;
			zone.FarExtent = far;
			zone.LowerExtent = lower;
			zone.UpperExtent = upper;
			zone.BackColor = Color.Red;
			zone.ForeColor = Color.Red;
			zone.Visible = true;
			chart.ChartArea.PlotArea.AlarmZones.Add(zone);
			return zone;
		}

		[Fact]
		public void ZoneIsShadedBehindTheData()
		{
			C1Chart chart = MakeChart();
			AddZone(chart, AlarmZoneShapeEnum.Rectangle, 2, 8, 2, 8);
			using (Bitmap bmp = ControlTests.Draw(chart))
			{
				Point inside = TypeChart.Pixel(chart, 3, 6);
				Point outside = TypeChart.Pixel(chart, 9, 6);
				Point onData = TypeChart.Pixel(chart, 5, 5);
				Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(inside.X, inside.Y).ToArgb());
				Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(outside.X, outside.Y).ToArgb());
				// (5,5) is inside the zone and on the diagonal, so finding blue there shows the
				// series is drawn over the zone.
				Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(onData.X, onData.Y).ToArgb());
			}
		}

		/// <summary>
		/// The zone spans 2..8. The ellipse centred at (5,5) with radii 3 leaves out (2.5,2.5),
		/// since (2.5/3)² + (2.5/3)² ≈ 1.39 &gt; 1. The triangle's long side is x + y = 10, so
		/// (3,5), with a sum of 8, is inside and (7,7), with 14, is outside.
		/// </summary>
		[Theory]
		[InlineData(AlarmZoneShapeEnum.Rectangle, 2.5, 2.5, true)]
		[InlineData(AlarmZoneShapeEnum.Rectangle, 9, 5, false)]
		[InlineData(AlarmZoneShapeEnum.Ellipse, 5, 5, true)]
		[InlineData(AlarmZoneShapeEnum.Ellipse, 2.5, 2.5, false)]
		[InlineData(AlarmZoneShapeEnum.Polygon, 3, 5, true)]
		[InlineData(AlarmZoneShapeEnum.Polygon, 7, 7, false)]
		public void IsInsideZoneFollowsTheShape(AlarmZoneShapeEnum shape, double x, double y, bool inside)
		{
			// The zone spans 2..8 on both axes; the polygon is the triangle (2,2), (8,2), (2,8).
			C1Chart chart = MakeChart();
			AlarmZone zone = AddZone(chart, shape, 2, 8, 2, 8);
			zone.PolygonData.X.CopyDataIn(new double[] { 2, 8, 2 });
			zone.PolygonData.Y.CopyDataIn(new double[] { 2, 2, 8 });
			// The chart is drawn and the bitmap dropped before any pixel is taken or hit tested.
			ControlTests.Draw(chart).Dispose();

			Point p = TypeChart.Pixel(chart, x, y);
			Assert.Equal(inside, zone.IsInsideZone(p.X, p.Y));
		}

		[Fact]
		public void ZonesAreFoundByNameAndNamesStayUnique()
		{
			C1Chart chart = MakeChart();
			AlarmZone hot = AddZone(chart, AlarmZoneShapeEnum.Rectangle, 2, 8, 2, 8);
			hot.Name = "Hot";
			AlarmZone other = AddZone(chart, AlarmZoneShapeEnum.Rectangle, 2, 8, 2, 8);

			AlarmZonesCollection zones = chart.ChartArea.PlotArea.AlarmZones;
			Assert.Equal(2, zones.Count);
			Assert.Same(hot, zones["Hot"]);
			// A second zone may not take a name already in use.
			Assert.Throws<ArgumentException>(delegate { other.Name = "Hot"; });
			zones.Remove(hot);
			// Looking up a name no zone holds gives null.
			Assert.Null(zones["Hot"]);
		}
	}
}
