/*
 * Saves charts as XML and loads them back, comparing settings, data and the whole drawing pixel by
 * pixel. MakeChart builds a 400 by 300 chart with two five-point series. Set changes one kind of
 * setting, and LoadedChartDrawsTheSame checks that the change shows and then survives a round trip
 * through SaveChartToString and Load. Other tests cover file round trips, a property bag applied
 * at EndInit, and refused input leaving the chart unchanged.
 */
namespace C1Chart.Tests
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.IO;
	using System.Xml;
	using C1.Win.C1Chart;
	using Xunit;

	/// <summary>
	/// Saving a chart as XML and loading it into another chart: the loaded chart draws the same
	/// with the same data, for every kind of setting; text that is not a chart's XML is refused
	/// and leaves the chart as it was.
	/// </summary>
	public class FileTests
	{
		private static C1Chart MakeChart()
		{
			C1Chart chart = new C1Chart();
			chart.Size = new Size(400, 300);
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series.X.CopyDataIn(new double[] { 1, 2, 3, 4, 5 });
			series.Y.CopyDataIn(new double[] { 3, 1, 4, 1, 5 });
			series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series.X.CopyDataIn(new double[] { 1, 2, 3, 4, 5 });
			series.Y.CopyDataIn(new double[] { 2, 4, 2, 4, 3 });
			return chart;
		}

		private static C1Chart Load(string xml)
		{
			C1Chart chart = new C1Chart();
			// Same size as MakeChart, because Pixels arrays are compared element by element and a
			// different size would change both the length and the layout.
			chart.Size = new Size(400, 300);
			chart.LoadChartFromString(xml);
			return chart;
		}

		/// <summary>
		/// The chart's pixels, row by row.
		/// </summary>
		private static int[] Pixels(C1Chart chart)
		{
			// The cast assumes GetImage returns a Bitmap; using disposes it once its pixels are
			// copied out.
			using (Bitmap bitmap = (Bitmap)chart.GetImage())
			{
				int[] pixels = new int[bitmap.Width * bitmap.Height];
				for (int y = 0; y < bitmap.Height; y++)
					for (int x = 0; x < bitmap.Width; x++)
						pixels[y * bitmap.Width + x] = bitmap.GetPixel(x, y).ToArgb();
				return pixels;
			}
		}

		[Fact]
		public void ChartSavedToFileLoadsIntoAnotherChart()
		{
			C1Chart chart = MakeChart();
			chart.Header.Text = "Sales";
			chart.ChartGroups[0].ChartData.SeriesList[0].LineStyle.Color = Color.Red;
			// A fixed name in the temp folder, so each run overwrites the same file.
			string file = Path.Combine(Path.GetTempPath(), "files-job25.chart2dxml");
			chart.SaveChartToFile(file);

			C1Chart loaded = new C1Chart();
			// The loaded chart gets the original's size before loading, so the two drawings can be
			// compared pixel for pixel.
			loaded.Size = chart.Size;
			loaded.LoadChartFromFile(file);

			Assert.Equal("Sales", loaded.Header.Text);
			ChartDataSeriesCollection series = loaded.ChartGroups[0].ChartData.SeriesList;
			Assert.Equal(2, series.Count);
			Assert.Equal(new double[] { 1, 2, 3, 4, 5 }, (double[])series[0].X.CopyDataOut());
			Assert.Equal(new double[] { 2, 4, 2, 4, 3 }, (double[])series[1].Y.CopyDataOut());
			Assert.Equal(Color.Red.ToArgb(), series[0].LineStyle.Color.ToArgb());
			Assert.Equal(Pixels(chart), Pixels(loaded));
		}

		/// <summary>
		/// Sets one kind of setting on the chart so that it shows in the drawing.
		/// </summary>
		private static void Set(C1Chart chart, string kind)
		{
			ChartGroup group = chart.ChartGroups[0];
			ChartDataSeries series = group.ChartData.SeriesList[0];
			Axis axisX = chart.ChartArea.AxisX;
			Axis axisY = chart.ChartArea.AxisY;
			switch (kind)
			{
				case "groups":
					group.ChartType = Chart2DTypeEnum.Bar;
					group.Stacked = true;
					group.Bar.ClusterWidth = 80;
					// A line series in the second group is drawn over the stacked bars, so a lost
					// second group changes the drawing.
					ChartDataSeries line = chart.ChartGroups[1].ChartData.SeriesList.AddNewSeries();
					line.X.CopyDataIn(new double[] { 1, 5 });
					line.Y.CopyDataIn(new double[] { 1, 9 });
					break;
				case "pie":
					group.ChartType = Chart2DTypeEnum.Pie;
					group.Pie.InnerRadius = 40;
					group.Pie.Start = 90;
					series.Offset = 20;
					break;
				case "series":
					// Five dates replace the five X values, so the series keeps one X per Y.
					series.X.CopyDataIn(new DateTime[] { new DateTime(2024, 1, 1), new DateTime(2024, 1, 2), new DateTime(2024, 1, 4), new DateTime(2024, 1, 5), new DateTime(2024, 1, 9) });
					series.LineStyle.Color = Color.Green;
					series.LineStyle.Thickness = 3;
					series.LineStyle.Pattern = LinePatternEnum.Dash;
					series.SymbolStyle.Shape = SymbolShapeEnum.Star;
					series.SymbolStyle.Size = 12;
					series.FitType = FitTypeEnum.Spline;
					group.ChartData.SeriesList[1].Display = SeriesDisplayEnum.Hide;
					series.DataLabel.Text = "#YVAL";
					series.DataLabel.Visible = true;
					series.DataLabel.Style.ForeColor = Color.Red;
					break;
				case "axes":
					axisY.Min = -2;
					axisY.Max = 8;
					axisY.UnitMajor = 2;
					axisY.GridMajor.Visible = true;
					axisY.Reversed = true;
					axisX.Text = "Days";
					axisX.Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
					axisX.AnnoFormat = FormatEnum.NumericManual;
					axisX.AnnoFormatString = "0.00";
					chart.ChartArea.AxisY2.Visible = true;
					break;
				case "titles":
					chart.Header.Text = "Header";
					chart.Header.Compass = CompassEnum.West;
					chart.Footer.Text = "Footer";
					chart.Footer.Style.BackColor = Color.Yellow;
					chart.Legend.Visible = true;
					chart.Legend.Compass = CompassEnum.South;
					chart.Legend.Orientation = LegendOrientationEnum.Horizontal;
					chart.Legend.Text = "Legend";
					break;
				case "labels":
					C1.Win.C1Chart.Label label = chart.ChartLabels.LabelsCollection.AddNewLabel();
					label.Text = "Peak";
					label.AttachMethod = AttachMethodEnum.DataIndex;
					label.AttachMethodData.SeriesIndex = 0;
					// Point index 4 is the fifth point, (5, 5), the highest in series 0.
					label.AttachMethodData.PointIndex = 4;
					label.Compass = LabelCompassEnum.South;
					label.Connected = true;
					label.Offset = 20;
					label.Style.BackColor = Color.Orange;
					label.Visible = true;
					break;
				case "styles":
					chart.Style.BackColor = Color.LightBlue;
					chart.ChartArea.Style.BackColor = Color.Pink;
					chart.ChartArea.PlotArea.BackColor = Color.White;
					chart.Header.Text = "Styled";
					chart.Header.Style.Font = new Font(FontFamily.GenericSerif, 16, FontStyle.Italic);
					chart.Header.Style.ForeColor = Color.Blue;
					chart.Header.Style.Border.BorderStyle = BorderStyleEnum.Solid;
					chart.Header.Style.Border.Color = Color.Red;
					chart.Header.Style.Border.Thickness = 3;
					chart.Header.Style.BackColor2 = Color.Yellow;
					chart.Header.Style.GradientStyle = GradientStyleEnum.Horizontal;
					break;
				case "trends":
					TrendLine trend = new TrendLine();
					trend.TrendLineType = TrendLineTypeEnum.Polynom;
					trend.NumTerms = 3;
					trend.LineStyle.Color = Color.Magenta;
					trend.LineStyle.Thickness = 3;
					group.ChartData.TrendsList.Add(trend);
					break;
				case "alarm zones":
					AlarmZone zone = new AlarmZone();
					zone.NearExtent = 2;
					zone.FarExtent = 4;
					zone.LowerExtent = 1;
					zone.UpperExtent = 3;
					zone.BackColor = Color.Red;
					zone.Visible = true;
					chart.ChartArea.PlotArea.AlarmZones.Add(zone);
					AlarmZone polygon = new AlarmZone();
					polygon.Shape = AlarmZoneShapeEnum.Polygon;
					// A triangle with corners (3, 4), (5, 4) and (5, 5).
					polygon.PolygonData.X.CopyDataIn(new double[] { 3, 5, 5 });
					polygon.PolygonData.Y.CopyDataIn(new double[] { 4, 4, 5 });
					polygon.BackColor = Color.Green;
					polygon.Visible = true;
					chart.ChartArea.PlotArea.AlarmZones.Add(polygon);
					break;
				case "point styles":
					PointStyle style = group.ChartData.PointStylesList.AddNewPointStyle();
					// Marks series 0's point with the largest Y, which is 5 at x = 5.
					style.Selection = PointStyleSelectionEnum.SeriesMaxY;
					style.SeriesIndex = 0;
					style.SymbolStyle.Shape = SymbolShapeEnum.Diamond;
					style.SymbolStyle.Color = Color.Red;
					style.SymbolStyle.Size = 15;
					break;
				case "value labels":
					axisX.AnnoMethod = AnnotationMethodEnum.ValueLabels;
					axisX.ValueLabels.Add(2.0, "Two");
					axisX.ValueLabels.Add(4.0, "Four");
					axisX.ValueLabels[1].Appearance = ValueLabelAppearanceEnum.TriangleMarker;
					axisX.ValueLabels[1].Color = Color.Red;
					break;
				case "3D view":
					group.ChartType = Chart2DTypeEnum.Bar;
					chart.ChartArea.PlotArea.View3D.Depth = 20;
					chart.ChartArea.PlotArea.View3D.Elevation = 30;
					chart.ChartArea.PlotArea.View3D.Rotation = 30;
					chart.ChartArea.PlotArea.View3D.Shading = ShadingEnum.ColorLight;
					break;
				case "visual effects":
					group.ChartType = Chart2DTypeEnum.Bar;
					chart.Header.Text = "Effects";
					chart.VisualEffects.Enabled = true;
					chart.VisualEffects.LoadPreset("Header", 3);
					chart.VisualEffects.LoadPreset(null, 5);
					break;
			}
		}

		[Theory]
		[InlineData("groups")]
		[InlineData("pie")]
		[InlineData("series")]
		[InlineData("axes")]
		[InlineData("titles")]
		[InlineData("labels")]
		[InlineData("styles")]
		[InlineData("trends")]
		[InlineData("alarm zones")]
		[InlineData("point styles")]
		[InlineData("value labels")]
		[InlineData("3D view")]
		[InlineData("visual effects")]
		public void LoadedChartDrawsTheSame(string kind)
		{
			int[] plain = Pixels(MakeChart());
			C1Chart chart = MakeChart();
			Set(chart, kind);
			int[] set = Pixels(chart);
			// The setting must change the drawing first; otherwise a loaded chart that drew the
			// same would prove nothing.
			Assert.NotEqual(plain, set);

			C1Chart loaded = Load(chart.SaveChartToString());

			Assert.Equal(set, Pixels(loaded));
		}

		/// <summary>
		/// The designer's code sets PropBag between BeginInit and EndInit; it is applied at
		/// EndInit.
		/// </summary>
		[Fact]
		public void PropertyBagSetDuringInitializationIsAppliedAtEndInit()
		{
			C1Chart designed = MakeChart();
			designed.Header.Text = "Designed";
			C1Chart chart = new C1Chart();

			chart.BeginInit();
			// Until EndInit the bag is only held, so the header still has its old text.
			chart.PropBag = designed.PropBag;
			Assert.NotEqual("Designed", chart.Header.Text);
			chart.EndInit();

			Assert.Equal("Designed", chart.Header.Text);
			// Both of the designed chart's series arrive with the bag.
			Assert.Equal(2, chart.ChartGroups[0].ChartData.SeriesList.Count);
		}

		[Theory]
		[InlineData("not XML at all", typeof(XmlException))]
		[InlineData("<Chart2D><Header>", typeof(XmlException))]
		[InlineData("<Settings><Header Compass=\"South\" /></Settings>", typeof(ArgumentException))]
		public void TextThatIsNotAChartIsRefusedAndLeavesTheChart(string text, Type error)
		{
			C1Chart chart = MakeChart();
			chart.Header.Text = "Kept";
			// The full saved text is kept so the check after the failure covers every setting, not
			// just the header and the series.
			string before = chart.SaveChartToString();

			// Assert.Throws with a type needs that exact type. Malformed text must give
			// XmlException; well-formed XML whose root is not a chart's must give
			// ArgumentException.
			Assert.Throws(error, delegate { chart.LoadChartFromString(text); });

			Assert.Equal("Kept", chart.Header.Text);
			Assert.Equal(2, chart.ChartGroups[0].ChartData.SeriesList.Count);
			Assert.Equal(before, chart.SaveChartToString());
		}
	}
}
