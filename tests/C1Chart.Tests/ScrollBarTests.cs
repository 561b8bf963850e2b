namespace C1Chart.Tests
{
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Win.C1Chart;
	using Xunit;

	/// <summary>
	/// The axis scroll bar: drawn beside its axis, and scrolling the axis when set, clicked,
	/// dragged or moved by its keys.
	/// </summary>
	public class ScrollBarTests
	{
		/// <summary>
		/// The chart's X axis showing half its range 1..5 through a visible scroll bar.
		/// </summary>
		private static MouseChart NewChart()
		{
			MouseChart chart = new MouseChart();
			AxisScrollBar bar = chart.ChartArea.AxisX.ScrollBar;
			bar.Visible = true;
			bar.Scale = 0.5;
			ControlTests.Draw(chart);
			return chart;
		}

		/// <summary>
		/// The rectangle of the bar: the bottom strip of the X axis area, Size pixels high above
		/// the axis title (there is none here).
		/// </summary>
		private static Rectangle BarRect(C1.Win.C1Chart.C1Chart chart)
		{
			Rectangle axis = chart.ChartArea.AxisX.GetAxisRect();
			int size = chart.ChartArea.AxisX.ScrollBar.Size;
			return new Rectangle(axis.X, axis.Bottom - size, axis.Width, size);
		}

		[Fact]
		public void ScrollBarBesideTheAxisScrollsTheView()
		{
			MouseChart chart = NewChart();
			Axis axis = chart.ChartArea.AxisX;
			Assert.Equal(1, axis.Min);
			Assert.Equal(3, axis.Max);

			axis.ScrollBar.Value = 1;
			Bitmap bitmap = ControlTests.Draw(chart);
			bitmap.Save(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "scrollbar.png"));
			Assert.Equal(3, axis.Min);
			Assert.Equal(5, axis.Max);
			// The bar is drawn, and the line now runs from (3, 20) to (4, 40), through (3.5, 30).
			Rectangle bar = BarRect(chart);
			Assert.True(ControlTests.CountInk(bitmap, bar, Color.White) > bar.Width * bar.Height / 2);
			int px = 0, py = 0;
			chart.ChartGroups[0].DataCoordToCoord(3.5, 30, ref px, ref py);
			Assert.True(ControlTests.CountInk(bitmap, new Rectangle(px - 2, py - 2, 5, 5), Color.White) > 0);
		}

		[Fact]
		public void ScrolledLineRunsToThePlotEdges()
		{
			MouseChart chart = NewChart();
			chart.ChartArea.AxisX.ScrollBar.Value = 0.25;
			Bitmap bitmap = ControlTests.Draw(chart);

			// The view is 1.5..3.5: the segments from (1, 10) and to (4, 40) cross its edges.
			int lx = 0, ly = 0, rx = 0, ry = 0;
			chart.ChartGroups[0].DataCoordToCoord(1.75, 25, ref lx, ref ly);
			chart.ChartGroups[0].DataCoordToCoord(3.25, 25, ref rx, ref ry);
			Assert.True(ControlTests.CountInk(bitmap, new Rectangle(lx - 2, ly - 2, 5, 5), Color.White) > 0);
			Assert.True(ControlTests.CountInk(bitmap, new Rectangle(rx - 2, ry - 2, 5, 5), Color.White) > 0);
		}

		[Fact]
		public void ArrowsTrackAndThumbMoveTheBar()
		{
			MouseChart chart = NewChart();
			AxisScrollBar bar = chart.ChartArea.AxisX.ScrollBar;
			Rectangle r = BarRect(chart);
			int y = r.Y + r.Height / 2;

			// The right arrow moves a tenth of the window, 0.2 of the range: Value 0.1.
			chart.Press(new Point(r.Right - 3, y));
			chart.Release(new Point(r.Right - 3, y));
			Assert.Equal(0.1, bar.Value, 6);
			Assert.Equal(1.2, chart.ChartArea.AxisX.Min, 6);

			// The track right of the thumb pages by the window.
			chart.Press(new Point(r.Right - r.Height - 5, y));
			chart.Release(new Point(r.Right - r.Height - 5, y));
			Assert.Equal(1, bar.Value, 6);

			// Dragging the thumb from the right end back to the left end scrolls to the start.
			ControlTests.Draw(chart);
			int thumbX = r.Right - r.Height - 10;
			chart.Press(new Point(thumbX, y));
			chart.DragTo(new Point(thumbX - r.Width, y));
			chart.Release(new Point(thumbX - r.Width, y));
			Assert.Equal(0, bar.Value);
			Assert.Equal(1, chart.ChartArea.AxisX.Min);
		}

		[Fact]
		public void ScrollKeysMoveTheBarOnlyWhenEnabled()
		{
			MouseChart chart = NewChart();
			AxisScrollBar bar = chart.ChartArea.AxisX.ScrollBar;
			Assert.False(chart.Key(Keys.Right));
			bar.ScrollKeys = ScrollKeyEnum.All;

			Assert.True(chart.Key(Keys.Right));
			Assert.Equal(0.1, bar.Value, 6);
			Assert.True(chart.Key(Keys.End));
			Assert.Equal(1, bar.Value);
			Assert.True(chart.Key(Keys.PageDown));
			Assert.Equal(0, bar.Value, 6);
			// Up and Down scroll vertical bars only.
			Assert.False(chart.Key(Keys.Up));
			Assert.Equal(0, bar.Value, 6);
		}

		[Fact]
		public void HiddenBarGivesTheAxisItsRangeBack()
		{
			MouseChart chart = NewChart();
			chart.ChartArea.AxisX.ScrollBar.Visible = false;
			ControlTests.Draw(chart);
			Assert.Equal(1, chart.ChartArea.AxisX.Min);
			Assert.Equal(5, chart.ChartArea.AxisX.Max);
		}
	}
}
