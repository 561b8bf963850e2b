/*
 * Builds a chart of one blue series through ControlTests, then adds chart labels, data labels,
 * point styles or axis value labels to it. It draws the chart to a bitmap and checks where they
 * land against pixels that the chart group converts from data. Each test draws before it reads
 * label locations or asks for the pixel of a data point. Draw also saves every bitmap as a PNG in
 * the temp folder. Xs and Ys are shared by every chart NewChart makes, so the point indices used
 * in the tests refer to these pairs.
 */
namespace C1Chart.Tests
{
	using System.Drawing;
	using C1.Win.C1Chart;
	using Xunit;

	/// <summary>
	/// Chart labels by each attach method, their arrangement and hit test, series data labels,
	/// point styles and axis value labels, drawn as a caller's program would.
	/// </summary>
	public class LabelTests
	{
		/// <summary>
		/// Index i pairs Xs[i] with Ys[i], so point 1 is (2, 30) and point 3, with Y 40, holds the
		/// largest Y.
		/// </summary>
		private static readonly double[] Xs = { 1, 2, 3, 4, 5 };
		private static readonly double[] Ys = { 10, 30, 20, 40, 25 };

		/// <summary>
		/// Adds series S0 in blue over Xs and Ys to the chart ControlTests.NewChart returns.
		/// </summary>
		internal static C1.Win.C1Chart.C1Chart NewChart()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ControlTests.AddSeries(chart, "S0", Color.Blue, Xs, Ys);
			return chart;
		}

		/// <summary>
		/// The saved file is named labels- plus the name in the temp folder; a repeated name
		/// overwrites the earlier file.
		/// </summary>
		private static Bitmap Draw(C1.Win.C1Chart.C1Chart chart, string name)
		{
			Bitmap bitmap = ControlTests.Draw(chart);
			bitmap.Save(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "labels-" + name + ".png"));
			return bitmap;
		}

		/// <summary>
		/// Every AttachMethodData field is set whatever the method, so callers pass values for X, Y
		/// and PointIndex alike. The DataIndex case below, for example, passes point 1 together
		/// with (2, 30).
		/// </summary>
		private static Label AddLabel(C1.Win.C1Chart.C1Chart chart, string text, AttachMethodEnum method, double x, double y, int point)
		{
			Label label = chart.ChartLabels.LabelsCollection.AddNewLabel();
			label.Text = text;
			label.Visible = true;
			label.AttachMethod = method;
			label.AttachMethodData.X = x;
			label.AttachMethodData.Y = y;
			label.AttachMethodData.PointIndex = point;
			label.Style.BackColor = Color.Yellow;
			return label;
		}

		/// <summary>
		/// Each attach method is paired with one compass, so each branch of the switch below runs
		/// once; offset 12 is the gap expected between the anchor and the label's facing edge or
		/// corner.
		/// </summary>
		[Theory]
		[InlineData(AttachMethodEnum.Coordinate, LabelCompassEnum.East)]
		[InlineData(AttachMethodEnum.DataCoordinate, LabelCompassEnum.North)]
		[InlineData(AttachMethodEnum.DataIndex, LabelCompassEnum.SouthWest)]
		public void LabelIsDrawnAtItsAnchorPlusOffsetWithItsLine(AttachMethodEnum method, LabelCompassEnum compass)
		{
			C1.Win.C1Chart.C1Chart chart = NewChart();
			// Coordinate takes X = 120 and Y = 30 as pixels; the other methods take (2, 30) as
			// data, and for DataIndex point 1 names the same place.
			Label label = AddLabel(chart, "Label", method, method == AttachMethodEnum.Coordinate ? 120 : 2, 30, 1);
			label.Compass = compass;
			label.Offset = 12;
			label.Connected = true;
			// The chart is drawn once before DataCoordToCoord is asked for the anchor pixel, and
			// again afterwards for the bitmap that is checked.
			Draw(chart, "first");

			// The anchor: the pixel for Coordinate, the pixel of (2, 30), which is point 1, else.
			int ax = 120, ay = 30;
			// For Coordinate, ax and ay stay at 120 and 30; otherwise they become the pixel of
			// data (2, 30), and the call's return value is not checked.
			if (method != AttachMethodEnum.Coordinate)
				chart.ChartGroups[0].DataCoordToCoord(2, 30, ref ax, ref ay);
			Point anchor = new Point(ax, ay);
			Bitmap bitmap = Draw(chart, method.ToString());

			// East puts the left edge at anchor.X + 12 and centres the label on the anchor's row;
			// North puts the bottom at anchor.Y - 12 and centres it on the column. SouthWest sets
			// the top-right corner at anchor (200, 150) to Right = 188, Top = 162.
			Rectangle r = new Rectangle(label.Location, label.Size);
			Assert.True(r.Width > 0 && r.Height > 0);
			switch (compass)
			{
				case LabelCompassEnum.East:
					Assert.Equal(anchor.X + 12, r.Left);
					Assert.Equal(anchor.Y, r.Top + r.Height / 2);
					break;
				case LabelCompassEnum.North:
					Assert.Equal(anchor.Y - 12, r.Bottom);
					Assert.Equal(anchor.X, r.Left + r.Width / 2);
					break;
				default:
					Assert.Equal(anchor.X - 12, r.Right);
					Assert.Equal(anchor.Y + 12, r.Top);
					break;
			}
			// The background fills the label; the connecting line crosses the gap.
			Assert.True(ControlTests.Count(bitmap, r, Color.Yellow) > r.Width * r.Height / 3);
			// The middle of the gap is found with integer division: East halves the way to the
			// left edge along the anchor's row, North the way to the bottom edge, SouthWest the
			// way to the top-right corner. Anchor (100, 80) with r.Left 112 gives (106, 80); the
			// 3x3 box there must hold ink.
			Point middle = new Point((anchor.X + (compass == LabelCompassEnum.East ? r.Left : compass == LabelCompassEnum.North ? anchor.X : r.Right)) / 2,
				(anchor.Y + (compass == LabelCompassEnum.East ? anchor.Y : compass == LabelCompassEnum.North ? r.Bottom : r.Top)) / 2);
			Assert.True(ControlTests.CountInk(bitmap, new Rectangle(middle.X - 1, middle.Y - 1, 3, 3), Color.White) > 0);
		}

		[Fact]
		public void LabelFromCoordNamesTheLabel()
		{
			C1.Win.C1Chart.C1Chart chart = NewChart();
			// The two labels sit at pixels (100, 50) and (250, 150) with the default compass; the
			// second is index 1 in the collection.
			AddLabel(chart, "First", AttachMethodEnum.Coordinate, 100, 50, 0);
			Label second = AddLabel(chart, "Second", AttachMethodEnum.Coordinate, 250, 150, 0);
			Draw(chart, "hit");

			// The index starts at -1, so the assertion below shows that LabelFromCoord filled it
			// in.
			int index = -1;
			// Two pixels in from the second label's top-left corner, this point must be hit both
			// by LabelFromCoord and by ChartRegionFromCoord.
			Point inside = new Point(second.Location.X + 2, second.Location.Y + 2);
			Assert.True(chart.ChartLabels.LabelFromCoord(inside.X, inside.Y, ref index));
			Assert.Equal(1, index);
			Assert.Equal(ChartRegionEnum.ChartLabel, chart.ChartRegionFromCoord(inside.X, inside.Y));
			// Thirty pixels up and to the left of the second label is outside it; only the false
			// return is checked, not index.
			Assert.False(chart.ChartLabels.LabelFromCoord(second.Location.X - 30, second.Location.Y - 30, ref index));
		}

		[Fact]
		public void AutoArrangedLabelsDoNotOverlapAndStayNearTheirAnchor()
		{
			C1.Win.C1Chart.C1Chart chart = NewChart();
			// All four labels share one anchor, point 2 at (3, 20), with the Auto compass, so the
			// arrangement has to spread them within offset 10.
			chart.ChartLabels.AutoArrangement.Offset = 10;
			Label[] labels = new Label[4];
			for (int i = 0; i < labels.Length; i++)
			{
				// For DataIndex only PointIndex 2 matters here; the X and Y passed are zeros.
				labels[i] = AddLabel(chart, "Label " + i, AttachMethodEnum.DataIndex, 0, 0, 2);
				labels[i].Compass = LabelCompassEnum.Auto;
			}
			Draw(chart, "auto");

			int ax = 0, ay = 0;
			// The anchor pixel of series 0, point 2, read after drawing.
			chart.ChartGroups[0].DataIndexToCoord(0, 2, ref ax, ref ay);
			for (int i = 0; i < labels.Length; i++)
			{
				Rectangle r = new Rectangle(labels[i].Location, labels[i].Size);
				Assert.False(r.IsEmpty);
				// Each pair of labels is compared once, since j runs only below i.
				for (int j = 0; j < i; j++)
					Assert.False(r.IntersectsWith(new Rectangle(labels[j].Location, labels[j].Size)));
				// Within the offset of the anchor, counted from the label's nearest side.
				int dx = System.Math.Max(0, System.Math.Max(r.Left - ax, ax - r.Right));
				// dx is zero when the anchor's X lies within the label's span, otherwise the gap
				// to the nearer side; an anchor at x 200 with a label from 215 to 260 gives dx =
				// 15, which fails the limit of 10.
				int dy = System.Math.Max(0, System.Math.Max(r.Top - ay, ay - r.Bottom));
				Assert.True(dx <= 10 && dy <= 10);
			}
		}

		[Fact]
		public void DataLabelsFillTheTemplateAtEveryFilterthPoint()
		{
			C1.Win.C1Chart.C1Chart chart = NewChart();
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList[0];
			series.DataLabel.Text = "{#YVAL}";
			series.DataLabel.Compass = LabelCompassEnum.North;
			series.DataLabel.Offset = 4;
			// Filter 2 is expected to label points 0, 2 and 4 only, as the final assertion i % 2
			// == 0 states.
			series.DataLabel.Filter = 2;
			series.DataLabel.Visible = true;
			series.DataLabel.Style.ForeColor = Color.Red;
			Bitmap bitmap = Draw(chart, "data");

			// Around each point it scans 10 pixels either side and from 22 up to 5 pixels above,
			// the North offset being 4. Reddish pixels (R over 150, G under 100) count rather than
			// exact red, so smoothed text edges count too.
			for (int i = 0; i < Xs.Length; i++)
			{
				int px = 0, py = 0;
				chart.ChartGroups[0].DataIndexToCoord(0, i, ref px, ref py);
				int red = 0;
				for (int x = px - 10; x <= px + 10; x++)
					for (int y = py - 22; y < py - 4; y++)
						if (x >= 0 && x < bitmap.Width && y >= 0 && bitmap.GetPixel(x, y).R > 150 && bitmap.GetPixel(x, y).G < 100)
							red++;
				Assert.Equal(i % 2 == 0, red > 0);
			}
		}

		/// <summary>
		/// Each row names the one point its selection should mark: DataMaxY picks point 3 (Y 40),
		/// Index uses PointIndex 1, and Custom follows the Select handler, which marks point 4.
		/// </summary>
		[Theory]
		[InlineData(PointStyleSelectionEnum.DataMaxY, 3)]
		[InlineData(PointStyleSelectionEnum.Index, 1)]
		[InlineData(PointStyleSelectionEnum.Custom, 4)]
		public void PointStyleDrawsThePointsItsSelectionPicks(PointStyleSelectionEnum selection, int picked)
		{
			C1.Win.C1Chart.C1Chart chart = NewChart();
			PointStyle style = chart.ChartGroups[0].ChartData.PointStylesList.AddNewPointStyle();
			style.Selection = selection;
			style.SeriesIndex = 0;
			style.PointIndex = 1;
			style.SymbolStyle.Color = Color.Red;
			style.SymbolStyle.Size = 12;
			// The handler is attached in all three rows; only under Custom does the expected pick
			// follow it.
			style.Select += delegate(object sender, PointStyleSelectEventArgs e) { e.Selected = e.PointIndex == 4; };
			Bitmap bitmap = Draw(chart, "pointstyle-" + selection);

			for (int i = 0; i < Xs.Length; i++)
			{
				int px = 0, py = 0;
				chart.ChartGroups[0].DataIndexToCoord(0, i, ref px, ref py);
				// A 7x7 box centred on each point's pixel must show red only at the picked point,
				// where the 12-pixel symbol is drawn.
				int red = ControlTests.Count(bitmap, new Rectangle(px - 3, py - 3, 7, 7), Color.Red);
				Assert.Equal(i == picked, red > 0);
			}
		}

		[Fact]
		public void CustomPointStyleLineStartsOnlyAtTheSelectedPoint()
		{
			C1.Win.C1Chart.C1Chart chart = NewChart();
			PointStyle style = chart.ChartGroups[0].ChartData.PointStylesList.AddNewPointStyle();
			style.Selection = PointStyleSelectionEnum.Custom;
			style.LineStyle.Color = Color.Red;
			style.LineStyle.Pattern = LinePatternEnum.Solid;
			style.LineStyle.Thickness = 3;
			// Only point 3 is selected, so the red 3-pixel line is expected from point 3 to 4 and
			// not from 0 to 1.
			style.Select += delegate(object sender, PointStyleSelectEventArgs e) { e.Selected = e.PointIndex == 3; };
			Bitmap bitmap = Draw(chart, "pointstyle-line");

			// The segment from point 0 to 1 keeps the series line; from point 3 the style's line.
			int x0 = 0, y0 = 0, x1 = 0, y1 = 0, x3 = 0, y3 = 0, x4 = 0, y4 = 0;
			chart.ChartGroups[0].DataIndexToCoord(0, 0, ref x0, ref y0);
			chart.ChartGroups[0].DataIndexToCoord(0, 1, ref x1, ref y1);
			chart.ChartGroups[0].DataIndexToCoord(0, 3, ref x3, ref y3);
			chart.ChartGroups[0].DataIndexToCoord(0, 4, ref x4, ref y4);
			// The 5x5 boxes sit at the integer midpoints of the segments; points at pixels (60,
			// 200) and (120, 100) give a box starting at (88, 148).
			Assert.Equal(0, ControlTests.Count(bitmap, new Rectangle((x0 + x1) / 2 - 2, (y0 + y1) / 2 - 2, 5, 5), Color.Red));
			Assert.True(ControlTests.Count(bitmap, new Rectangle((x3 + x4) / 2 - 2, (y3 + y4) / 2 - 2, 5, 5), Color.Red) > 0);
		}

		[Fact]
		public void ValueLabelsAreDrawnAtTheirValuesWithMarkers()
		{
			C1.Win.C1Chart.C1Chart chart = NewChart();
			Axis axis = chart.ChartArea.AxisX;
			// With ValueLabels as the method, the X axis is expected to annotate only where value
			// labels exist, here at 2.
			axis.AnnoMethod = AnnotationMethodEnum.ValueLabels;
			ValueLabel label = axis.ValueLabels.AddNewLabel();
			label.NumericValue = 2;
			label.Text = "Two";
			label.Appearance = ValueLabelAppearanceEnum.TriangleMarker;
			label.Color = Color.Red;
			Bitmap bitmap = Draw(chart, "valuelabels");

			int px = 0, py = 0;
			// Y 10 only serves to get a pixel; px, the X of data value 2, is the part used.
			chart.ChartGroups[0].DataCoordToCoord(2, 10, ref px, ref py);
			Rectangle axisRect = axis.GetAxisRect();
			// A 17-pixel strip centred on px and spanning the axis rectangle must hold red from
			// the marker or text.
			Rectangle below = new Rectangle(px - 8, axisRect.Top, 17, axisRect.Height);
			Assert.True(ControlTests.Count(bitmap, below, Color.Red) > 0);
			// Nothing is annotated at 3, which has no value label.
			chart.ChartGroups[0].DataCoordToCoord(3, 10, ref px, ref py);
			// At 3 the strip starts 8 pixels lower than the axis rectangle's top, so its upper
			// part is left out; the rest must have no ink.
			Assert.Equal(0, ControlTests.CountInk(bitmap, new Rectangle(px - 8, axisRect.Top + 8, 17, axisRect.Height - 8), Color.White));
		}

		[Fact]
		public void AutoDataLabelsOfAPieStandOutsideThePie()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			// Five one-point series make five slices, all filled blue so the pie shows as one
			// disc, each with a red label on the Auto compass.
			chart.ChartGroups[0].ChartType = Chart2DTypeEnum.Pie;
			double[] values = { 3, 2, 4, 1, 2 };
			for (int i = 0; i < values.Length; i++)
			{
				ChartDataSeries series = ControlTests.AddSeries(chart, "S" + i, Color.Blue, new double[] { 1 }, new double[] { values[i] });
				series.FillStyle.Color1 = Color.Blue;
				series.DataLabel.Text = "{#TEXT}";
				series.DataLabel.Compass = LabelCompassEnum.Auto;
				series.DataLabel.Style.ForeColor = Color.Red;
				series.DataLabel.Visible = true;
			}
			Bitmap bitmap = Draw(chart, "pie-auto");

			// The pie is the blue disc; no label text (red, reddish where smoothed over blue) lies
			// inside it.
			Rectangle pie = Rectangle.Empty;
			// The pie's extent is the bounding box of all exactly blue pixels; if none are found
			// it stays empty and the disc loop checks nothing.
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
					if (bitmap.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb())
						pie = pie.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(pie, new Rectangle(x, y, 1, 1));
			// The disc is taken as round, with a radius of half the box width less 2, keeping the
			// blended rim out. A box from x 100 of width 180 gives cx 190 and r 88.
			double cx = pie.Left + pie.Width / 2.0, cy = pie.Top + pie.Height / 2.0, r = pie.Width / 2.0 - 2;
			int inside = 0;
			for (int x = pie.Left; x < pie.Right; x++)
				for (int y = pie.Top; y < pie.Bottom; y++)
					if ((x - cx) * (x - cx) + (y - cy) * (y - cy) < r * r && bitmap.GetPixel(x, y).R > 100)
						inside++;
			// Red must appear somewhere, so a zero count inside the disc can't come from labels
			// that weren't drawn.
			Assert.True(ControlTests.Count(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height), Color.Red) > 0);
			Assert.Equal(0, inside);
		}
	}
}
