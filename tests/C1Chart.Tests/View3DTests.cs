/*
 * Checks 3D rendering of bar and pie charts by counting pixels of the red series colour and of a
 * darker red in drawn bitmaps. The Chart helper builds a two-point red chart through TypeChart and
 * sets depth, elevation and rotation; a depth of zero leaves it flat.
 */
namespace C1Chart.Tests
{
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	public class View3DTests
	{
		private static readonly Color Top = Color.FromArgb(154, 0, 0);

		/// <summary>
		/// A red bar or pie, in 3D when depth is above zero.
		/// </summary>
		private static C1Chart Chart(Chart2DTypeEnum type, int depth)
		{
			C1Chart chart = TypeChart.New(type);
			TypeChart.Add(chart, TypeChart.Red, new double[] { 1, 2 }, new double[] { 3, 4 });
			View3D view = chart.ChartArea.PlotArea.View3D;
			view.Depth = depth;
			view.Elevation = 30;
			view.Rotation = 30;
			return chart;
		}

		[Theory]
		[InlineData(Chart2DTypeEnum.Bar)]
		[InlineData(Chart2DTypeEnum.Pie)]
		public void View3D_ShadesTheSides(Chart2DTypeEnum type)
		{
			// ColorDark shading: the top of a bar and the sides of a pie at 0.7 of the colour
			PointF c;
			Bitmap flat = TypeChart.Draw(Chart(type, 0), "flat-" + type);
			Assert.Equal(0, TypeChart.Find(flat, Top, out c));
			Bitmap deep = TypeChart.Draw(Chart(type, 30), "3d-" + type);
			int front = TypeChart.Find(deep, TypeChart.Red, out c);
			int side = TypeChart.Find(deep, Top, out c);
			// The shaded area must be more than a twentieth of the front area, and the front must
			// be drawn at all.
			Assert.True(side > front / 20 && front > 0);
		}

		[Fact]
		public void View3D_CylinderFillsItsBodyDownToTheFrontOfItsBase()
		{
			C1Chart chart = Chart(Chart2DTypeEnum.Bar, 30);
			chart.ChartGroups[0].Bar.Appearance = BarAppearanceEnum.Cylinder;
			chart.ChartArea.AxisY.Min = 0;
			Bitmap bmp = TypeChart.Draw(chart, "3d-cylinder");
			// Series 0, point 1 is the taller bar, Y 4 above a minimum of 0; its rectangle gives
			// the body's middle and bottom.
			Rectangle bar = chart.ChartGroups[0].DataIndexToRect(0, 1);
			int middle = bar.Left + bar.Width / 2;
			Assert.True(TypeChart.Is(bmp, new Point(middle, bar.Top + bar.Height / 2), TypeChart.Red));
			// Red two pixels above the rectangle's bottom shows the body is filled down to the
			// front of its base.
			Assert.True(TypeChart.Is(bmp, new Point(middle, bar.Bottom - 2), TypeChart.Red));
		}
	}
}
