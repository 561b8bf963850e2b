namespace C1Chart.Tests
{
	using System;
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	/// <summary>
	/// Charts of the special chart types drawn into bitmaps, for the type tests.
	/// </summary>
	internal static class TypeChart
	{
		internal static readonly Color Red = Color.FromArgb(220, 0, 0);
		internal static readonly Color Blue = Color.FromArgb(0, 0, 220);
		internal static readonly Color Green = Color.FromArgb(0, 160, 0);

		/// <summary>
		/// A 400x300 chart of the type, without outlines.
		/// </summary>
		internal static C1Chart New(Chart2DTypeEnum type)
		{
			C1Chart chart = new C1Chart();
			chart.Size = new Size(400, 300);
			chart.ChartGroups[0].ChartType = type;
			chart.ChartGroups[0].ShowOutline = false;
			return chart;
		}

		/// <summary>
		/// Adds a series in the colour with the X values and the Y, Y1, Y2, Y3 values given.
		/// </summary>
		internal static ChartDataSeries Add(C1Chart chart, Color color, double[] x, params double[][] ys)
		{
			ChartDataSeries s = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			s.X.CopyDataIn(x);
			ChartDataArray[] arrays = { s.Y, s.Y1, s.Y2, s.Y3 };
			for (int i = 0; i < ys.Length; i++)
				arrays[i].CopyDataIn(ys[i]);
			s.LineStyle.Color = color;
			s.FillStyle.Color1 = color;
			s.SymbolStyle.Color = color;
			return s;
		}

		internal static Bitmap Draw(C1Chart chart, string name)
		{
			Bitmap bmp = ControlTests.Draw(chart);
			bmp.Save(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "types-" + name + ".png"));
			return bmp;
		}

		internal static Point Pixel(C1Chart chart, double x, double y)
		{
			int px = 0, py = 0;
			Assert.True(chart.ChartGroups[0].DataCoordToCoord(x, y, ref px, ref py));
			return new Point(px, py);
		}

		internal static bool Is(Bitmap bmp, Point p, Color color)
		{
			return bmp.GetPixel(p.X, p.Y).ToArgb() == color.ToArgb();
		}

		/// <summary>
		/// Whether a pixel of the colour lies within radius pixels of the data point (x, y).
		/// </summary>
		internal static bool ColourNear(C1Chart chart, Bitmap bmp, double x, double y, Color color, int radius)
		{
			Point p = Pixel(chart, x, y);
			for (int dx = -radius; dx <= radius; dx++)
				for (int dy = -radius; dy <= radius; dy++)
					if (bmp.GetPixel(p.X + dx, p.Y + dy).ToArgb() == color.ToArgb())
						return true;
			return false;
		}

		/// <summary>
		/// The number of pixels of the colour and their centre.
		/// </summary>
		internal static int Find(Bitmap bmp, Color color, out PointF centre)
		{
			int n = 0;
			double sx = 0, sy = 0;
			for (int x = 0; x < bmp.Width; x++)
				for (int y = 0; y < bmp.Height; y++)
					if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb())
					{
						n++;
						sx += x;
						sy += y;
					}
			centre = n == 0 ? PointF.Empty : new PointF((float)(sx / n), (float)(sy / n));
			return n;
		}
	}

	public class PieTests
	{
		private static readonly double[] One = { 1 };

		private static C1Chart Pie(params double[] values)
		{
			C1Chart chart = TypeChart.New(Chart2DTypeEnum.Pie);
			Color[] colors = { TypeChart.Red, TypeChart.Blue, TypeChart.Green };
			for (int i = 0; i < values.Length; i++)
				TypeChart.Add(chart, colors[i], One, new double[] { values[i] });
			return chart;
		}

		[Fact]
		public void Pie_SlicesShareTheCircleByValue()
		{
			C1Chart chart = Pie(1, 1, 2);
			Bitmap bmp = TypeChart.Draw(chart, "pie");
			PointF c;
			int red = TypeChart.Find(bmp, TypeChart.Red, out c);
			int blue = TypeChart.Find(bmp, TypeChart.Blue, out c);
			int green = TypeChart.Find(bmp, TypeChart.Green, out c);
			Assert.InRange(red, blue * 0.95, blue * 1.05);
			Assert.InRange(green, (red + blue) * 0.95, (red + blue) * 1.05);
		}

		[Fact]
		public void Pie_SliceColourFillsItsSector()
		{
			// a quarter and three quarters: their bisectors point opposite ways from the centre
			C1Chart chart = Pie(1, 3);
			Bitmap bmp = TypeChart.Draw(chart, "pie-sector");
			Point[] rim = new Point[2];
			for (int s = 0; s < 2; s++)
			{
				int x = 0, y = 0;
				Assert.True(chart.ChartGroups[0].DataIndexToCoord(s, 0, ref x, ref y));
				rim[s] = new Point(x, y);
			}
			Point centre = new Point((rim[0].X + rim[1].X) / 2, (rim[0].Y + rim[1].Y) / 2);
			Assert.True(TypeChart.Is(bmp, new Point((rim[0].X + centre.X) / 2, (rim[0].Y + centre.Y) / 2), TypeChart.Red));
			Assert.True(TypeChart.Is(bmp, new Point((rim[1].X + centre.X) / 2, (rim[1].Y + centre.Y) / 2), TypeChart.Blue));
		}

		[Fact]
		public void Pie_OffsetMovesTheSliceOut()
		{
			double[] distance = new double[2];
			for (int k = 0; k < 2; k++)
			{
				C1Chart chart = Pie(1, 1);
				chart.ChartGroups[0].ChartData.SeriesList[0].Offset = k * 20;
				Bitmap bmp = TypeChart.Draw(chart, "pie-offset" + k);
				PointF red, blue;
				TypeChart.Find(bmp, TypeChart.Red, out red);
				int n = TypeChart.Find(bmp, TypeChart.Blue, out blue);
				// the distance between the halves' centres, in radii of the blue half
				double radius = Math.Sqrt(2 * n / Math.PI);
				distance[k] = Math.Sqrt((red.X - blue.X) * (red.X - blue.X) + (red.Y - blue.Y) * (red.Y - blue.Y)) / radius;
			}
			Assert.InRange(distance[0], 0.8, 0.9);
			Assert.True(distance[1] > distance[0] + 0.1);
		}

		[Fact]
		public void Doughnut_LeavesAHoleInTheMiddle()
		{
			C1Chart chart = Pie(1, 1);
			chart.ChartGroups[0].Pie.InnerRadius = 50;
			Bitmap bmp = TypeChart.Draw(chart, "doughnut");
			PointF red, blue;
			int n = TypeChart.Find(bmp, TypeChart.Red, out red) + TypeChart.Find(bmp, TypeChart.Blue, out blue);
			Point centre = Point.Round(new PointF((red.X + blue.X) / 2, (red.Y + blue.Y) / 2));
			Assert.False(TypeChart.Is(bmp, centre, TypeChart.Red) || TypeChart.Is(bmp, centre, TypeChart.Blue));
			// a quarter of the disc is the hole
			C1Chart full = Pie(1, 1);
			Bitmap fullBmp = TypeChart.Draw(full, "doughnut-full");
			int m = TypeChart.Find(fullBmp, TypeChart.Red, out red) + TypeChart.Find(fullBmp, TypeChart.Blue, out blue);
			Assert.InRange(n, m * 0.7, m * 0.8);
		}
	}
}
