/*
 * Drives a chart with synthetic mouse and key events to check tooltips and mouse-over
 * highlighting. MouseChart builds a 400x300 chart with one five-point series and calls the
 * control's protected mouse and key handlers directly, so no real input is needed. PointPixel maps
 * a point index to its pixel in the drawn chart. Each test draws the chart before moving the
 * mouse, then checks the ShowTooltip or HighlightChanged event arguments and, for the highlight,
 * the redrawn bitmap.
 */
namespace C1Chart.Tests
{
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Win.C1Chart;
	using Xunit;

	/// <summary>
	/// A chart that receives mouse and key events the way a user's mouse and keyboard send them.
	/// </summary>
	internal class MouseChart : C1.Win.C1Chart.C1Chart
	{
		internal MouseChart()
		{
			Size = new Size(400, 300);
			Style.BackColor = Color.White;
			ChartDataSeries series = ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series.Label = "S0";
			series.LineStyle.Color = Color.Blue;
			// The points are (1,10), (2,30), (3,20), (4,40) and (5,25); index 3 is (4,40), the
			// values the tooltip test expects.
			series.X.CopyDataIn(new double[] { 1, 2, 3, 4, 5 });
			series.Y.CopyDataIn(new double[] { 10, 30, 20, 40, 25 });
		}

		internal void MoveTo(Point p)
		{
			OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
		}

		internal void Press(Point p)
		{
			OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
		}

		internal void DragTo(Point p)
		{
			// Same as MoveTo but with the left button reported as held, so the chart sees a drag
			// rather than a hover.
			OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0));
		}

		internal void Release(Point p)
		{
			OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
		}

		/// <summary>
		/// Presses a key; true when the chart took it as an input key and handled it.
		/// </summary>
		internal bool Key(Keys key)
		{
			PreviewKeyDownEventArgs preview = new PreviewKeyDownEventArgs(key);
			OnPreviewKeyDown(preview);
			KeyEventArgs e = new KeyEventArgs(key);
			OnKeyDown(e);
			// Both must hold: a key that OnPreviewKeyDown does not mark as an input key counts as
			// unhandled even when OnKeyDown sets Handled.
			return preview.IsInputKey && e.Handled;
		}

		/// <summary>
		/// The pixel of a point of the first series.
		/// </summary>
		internal Point PointPixel(int point)
		{
			int x = 0, y = 0;
			// Series index 0; x and y are overwritten with the point's pixel coordinates.
			ChartGroups[0].DataIndexToCoord(0, point, ref x, ref y);
			return new Point(x, y);
		}
	}

	/// <summary>
	/// Tooltips shown over points and labels, and the data highlight following the mouse.
	/// </summary>
	public class TooltipTests
	{
		[Fact]
		public void TooltipOverAPointShowsTheFilledTemplate()
		{
			MouseChart chart = new MouseChart();
			// The fields in order are the series label, X, Y, series index, point index and Y
			// formatted with 0.0, so point 3 gives S0|4|40|0|3|40.0.
			chart.ChartGroups[0].ChartData.SeriesList[0].TooltipText = "{#TEXT}|{#XVAL}|{#YVAL}|{#ISERIES}|{#IPOINT}|{#YVAL:0.0}";
			chart.ToolTip.Enabled = true;
			ShowTooltipEventArgs shown = null;
			chart.ShowTooltip += delegate(object sender, ShowTooltipEventArgs e) { shown = e; };
			ControlTests.Draw(chart);

			chart.MoveTo(chart.PointPixel(3));
			Assert.NotNull(shown);
			Assert.Equal("S0|4|40|0|3|40.0", shown.TooltipText);
			Assert.Equal(3, shown.PointIndex);

			// A handler may change the text.
			shown = null;
			// Runs after the first handler, which keeps a reference to the same event args object,
			// so shown.TooltipText reads the text set here.
			chart.ShowTooltip += delegate(object sender, ShowTooltipEventArgs e) { e.TooltipText = "changed"; };
			chart.MoveTo(chart.PointPixel(1));
			Assert.Equal("changed", shown.TooltipText);
		}

		[Fact]
		public void TooltipOverPointsOnThePlotEdges()
		{
			MouseChart chart = new MouseChart();
			// With these values point 2 holds the lowest Y, 10, and point 3 the highest, 40, while
			// points 0 and 4 hold the lowest and highest X.
			chart.ChartGroups[0].ChartData.SeriesList[0].Y.CopyDataIn(new double[] { 20, 30, 10, 40, 25 });
			chart.ChartGroups[0].ChartData.SeriesList[0].TooltipText = "p{#IPOINT}";
			chart.ToolTip.Enabled = true;
			string text = null;
			chart.ShowTooltip += delegate(object sender, ShowTooltipEventArgs e) { text = e.TooltipText; };
			ControlTests.Draw(chart);

			// the first point on the left edge, the third on the bottom, the last two on the right
			// and top edges
			for (int i = 0; i < 5; i++)
			{
				chart.MoveTo(chart.PointPixel(i));
				Assert.Equal("p" + i, text);
			}
		}

		[Fact]
		public void TooltipOverALabelFillsItsTemplate()
		{
			MouseChart chart = new MouseChart();
			C1.Win.C1Chart.Label label = chart.ChartLabels.LabelsCollection.AddNewLabel();
			label.Text = "Peak";
			label.Visible = true;
			label.AttachMethod = AttachMethodEnum.DataIndex;
			label.AttachMethodData.PointIndex = 3;
			label.Compass = LabelCompassEnum.South;
			label.TooltipText = "{#TEXT} at point {#IPOINT}";
			chart.ToolTip.Enabled = true;
			string text = null;
			chart.ShowTooltip += delegate(object sender, ShowTooltipEventArgs e) { text = e.TooltipText; };
			ControlTests.Draw(chart);

			// Two pixels inside the label's top-left corner, so the tooltip comes from the label's
			// template, with {#IPOINT} filled by its attached point index 3.
			chart.MoveTo(new Point(label.Location.X + 2, label.Location.Y + 2));
			Assert.Equal("Peak at point 3", text);
		}

		[Fact]
		public void HighlightFollowsTheMouseAndIsClearedWhenItLeaves()
		{
			MouseChart chart = new MouseChart();
			DataHighlight highlight = chart.ChartGroups[0].ChartData.HighLight;
			highlight.Activation = HighlightActivationEnum.MouseOver;
			highlight.SymbolStyle.Color = Color.Red;
			System.Collections.ArrayList events = new System.Collections.ArrayList();
			chart.HighlightChanged += delegate(object sender, HighlightChangedEventArgs e) { events.Add(e.PointIndex); };
			ControlTests.Draw(chart);
			Point p1 = chart.PointPixel(1);
			Point p3 = chart.PointPixel(3);
			Rectangle around1 = new Rectangle(p1.X - 3, p1.Y - 3, 7, 7);
			// 7x7 squares centred on each point; red inside one square and none in the other shows
			// which point the highlight marks.
			Rectangle around3 = new Rectangle(p3.X - 3, p3.Y - 3, 7, 7);

			chart.MoveTo(p3);
			Bitmap bitmap = ControlTests.Draw(chart);
			bitmap.Save(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "highlight.png"));
			Assert.Equal(3, highlight.PointIndex);
			Assert.True(ControlTests.Count(bitmap, around3, Color.Red) > 0);
			Assert.Equal(0, ControlTests.Count(bitmap, around1, Color.Red));

			chart.MoveTo(p1);
			bitmap = ControlTests.Draw(chart);
			Assert.True(ControlTests.Count(bitmap, around1, Color.Red) > 0);
			Assert.Equal(0, ControlTests.Count(bitmap, around3, Color.Red));

			// Forty pixels right of and below point 1, away from the points, so the highlight
			// clears to index -1.
			chart.MoveTo(new Point(p1.X + 40, p1.Y + 40));
			bitmap = ControlTests.Draw(chart);
			Assert.Equal(-1, highlight.PointIndex);
			Assert.Equal(0, ControlTests.Count(bitmap, around1, Color.Red));
			// HighlightChanged fires once per change of the highlighted point: 3, then 1, then -1
			// on leaving.
			Assert.Equal(new object[] { 3, 1, -1 }, events.ToArray());
		}
	}
}
