/*
 * Drives the chart's design-time support on a DesignSurface: the Chart Wizard verb, applying and
 * matching presets, the reset verb and the smart tag. DialogAnswer must be created before the call
 * that opens a modal dialog. It hooks Application.Idle, and on the first idle with a modal form
 * open it unhooks, records the title and list selections, and closes the form with its answer.
 * Design hosts a chart with two series and returns its designer, and RunVerb invokes its verbs by
 * text prefix.
 */
namespace C1Chart.Tests
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using C1.Win.C1Chart;
	using C1.Win.C1Chart.Designer;
	using Xunit;

	/// <summary>
	/// Stands in for the user at a modal dialog: once it is up, picks a chart type and style in
	/// the wizard's lists (when given), notes what the lists show, and closes it with the answer.
	/// </summary>
	internal class DialogAnswer
	{
		/// <summary>
		/// type and style are list indices to select; a negative type leaves the lists alone and
		/// only reads them.
		/// </summary>
		private readonly DialogResult answer;
		private readonly int type, style;
		/// <summary>
		/// These are filled in only once a modal form shows; SelectedType stays -1 and
		/// SelectedStyle null when the form has no list box.
		/// </summary>
		internal string Title;
		internal int SelectedType = -1;
		internal string SelectedStyle;

		internal DialogAnswer(DialogResult answer, int type, int style)
		{
			this.answer = answer;
			this.type = type;
			this.style = style;
			// Hooked on construction, so each instance answers at most one dialog; if no modal
			// form ever opens, the handler stays hooked.
			Application.Idle += new EventHandler(OnIdle);
		}

		private void OnIdle(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms)
			{
				if (!form.Modal)
					continue;
				// Unhooked before anything else so it answers only once; removing a new delegate
				// works because delegates with the same target and method compare equal.
				Application.Idle -= new EventHandler(OnIdle);
				Title = form.Text;
				ListBox types = (ListBox)EditorTests.Find(form, typeof(ListBox), null);
				if (types != null)
				{
					ListBox styles = (ListBox)EditorTests.Find(types.Parent, typeof(ListBox), types);
					// With type -1 the selection the dialog opened with is what gets recorded, as
					// when checking which preset the wizard found.
					if (type >= 0)
					{
						types.SelectedIndex = type;
						styles.SelectedIndex = style;
					}
					SelectedType = types.SelectedIndex;
					SelectedStyle = (string)styles.SelectedItem;
				}
				// Setting DialogResult on a modal form closes it, and ShowDialog returns this
				// value.
				form.DialogResult = answer;
				return;
			}
		}
	}

	/// <summary>
	/// The chart on a design surface, as the forms designer holds it: its designer's verbs and
	/// smart tag, the wizard with the chart type presets.
	/// </summary>
	public class DesignTests
	{
		/// <summary>
		/// A chart with two series put on a design surface; its designer.
		/// </summary>
		internal static ComponentDesigner Design(out C1.Win.C1Chart.C1Chart chart)
		{
			// The surface's root is a Form; a chart created through the host is sited on it, which
			// is what lets GetDesigner return the chart's designer.
			DesignSurface surface = new DesignSurface();
			surface.BeginLoad(typeof(Form));
			IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			chart = (C1.Win.C1Chart.C1Chart)host.CreateComponent(typeof(C1.Win.C1Chart.C1Chart));
			for (int i = 0; i < 2; i++)
			{
				ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
				series.X.CopyDataIn(new double[] { 1, 2, 3, 4 });
				// Two series with different Y values: 3, 5, 2, 6 and 4, 5, 2, 5.
				series.Y.CopyDataIn(new double[] { 3 + i, 5, 2, 6 - i });
			}
			return (ComponentDesigner)host.GetDesigner(chart);
		}

		private static void RunVerb(ComponentDesigner designer, string text)
		{
			// Matches by prefix and runs every verb that matches; the call blocks until a
			// DialogAnswer closes any dialog it opens.
			foreach (DesignerVerb verb in designer.Verbs)
			{
				if (verb.Text.StartsWith(text))
					verb.Invoke();
			}
		}

		/// <summary>
		/// Each row gives the wizard's type and style indices, the ChartType expected, and the
		/// preset's description; the cylinder, cone and pyramid types still give Bar.
		/// </summary>
		[Theory]
		[InlineData(0, 4, Chart2DTypeEnum.XYPlot, "X-Y chart, lines, symbols, stacked")]
		[InlineData(1, 4, Chart2DTypeEnum.XYPlot, "X-Y chart, smooth lines, symbols")]
		[InlineData(2, 2, Chart2DTypeEnum.Step, "Step chart, 3D")]
		[InlineData(3, 4, Chart2DTypeEnum.Bar, "Bar chart, stacked, 100 %")]
		[InlineData(4, 3, Chart2DTypeEnum.Bar, "Bar chart, stacked, 3D")]
		[InlineData(5, 3, Chart2DTypeEnum.Area, "Area chart, stacked, 3D")]
		[InlineData(6, 1, Chart2DTypeEnum.Pie, "Pie chart, 3D")]
		[InlineData(7, 2, Chart2DTypeEnum.Pie, "Pie chart, sliced, with hole")]
		[InlineData(8, 2, Chart2DTypeEnum.Candle, "Candle chart")]
		[InlineData(9, 5, Chart2DTypeEnum.Radar, "Radar chart, filled")]
		[InlineData(10, 1, Chart2DTypeEnum.Gantt, "Gantt chart, 3D")]
		[InlineData(11, 4, Chart2DTypeEnum.Bar, "Cylindric chart, stacked, 3D")]
		[InlineData(12, 2, Chart2DTypeEnum.Bar, "Cone chart, stacked, 3D, 100 %")]
		[InlineData(13, 0, Chart2DTypeEnum.Bar, "Pyramidal chart, 3D")]
		public void WizardAppliesAPresetAndFindsItAgain(int type, int style, Chart2DTypeEnum chartType, string description)
		{
			C1.Win.C1Chart.C1Chart chart;
			ComponentDesigner designer = Design(out chart);
			DialogAnswer picked = new DialogAnswer(DialogResult.OK, type, style);
			RunVerb(designer, "Chart Wizard");
			Assert.Equal(description, picked.SelectedStyle);
			Assert.Equal(chartType, chart.ChartGroups[0].ChartType);

			// Opened again, the wizard finds the preset the chart now matches.
			DialogAnswer seen = new DialogAnswer(DialogResult.OK, -1, -1);
			RunVerb(designer, "Chart Wizard");
			Assert.Equal(type, seen.SelectedType);
			Assert.Equal(description, seen.SelectedStyle);
		}

		[Fact]
		public void CallerAppliesAPresetWhichThenMatchesAndIsNamed()
		{
			C1.Win.C1Chart.C1Chart chart;
			Design(out chart);
			// Index 2 of the donut presets has the same description as wizard row 7, style 2; once
			// applied, pie preset 2 must no longer match.
			ChartPreset donut = ChartPreset.DonutPresets[2];
			Assert.False(donut.Matches(chart));
			donut.ApplyTo(chart);
			Assert.True(donut.Matches(chart));
			Assert.False(ChartPreset.PiePresets[2].Matches(chart));
			Assert.Equal("Pie chart, sliced, with hole", donut.GetDescription());

			ChartTypeSpec bar = ChartTypeSpec.CreateBar(true, false);
			bar.ApplyTo(chart);
			Assert.True(bar.Matches(chart));
			Assert.True(chart.ChartGroups[0].Use3D);
			Assert.Equal("Bar chart, stacked, 3D", bar.Describe());
		}

		[Fact]
		public void CancelInTheWizardRestoresTheChart()
		{
			C1.Win.C1Chart.C1Chart chart;
			ComponentDesigner designer = Design(out chart);
			chart.Header.Text = "Sales";
			// Type 7 and style 3 are selected and then cancelled, so the chart's type, inner
			// radius, series offset, header and series count must all stay as before the wizard.
			new DialogAnswer(DialogResult.Cancel, 7, 3);
			RunVerb(designer, "Chart Wizard");
			Assert.Equal(Chart2DTypeEnum.XYPlot, chart.ChartGroups[0].ChartType);
			Assert.Equal(0, chart.ChartGroups[0].Pie.InnerRadius);
			Assert.Equal(0, chart.ChartGroups[0].ChartData.SeriesList[0].Offset);
			Assert.Equal("Sales", chart.Header.Text);
			Assert.Equal(2, chart.ChartGroups[0].ChartData.SeriesList.Count);
		}

		[Fact]
		public void ResetToDefaultVerbGivesTheSampleChart()
		{
			C1.Win.C1Chart.C1Chart chart;
			ComponentDesigner designer = Design(out chart);
			chart.Header.Text = "Sales";
			DialogAnswer question = new DialogAnswer(DialogResult.Yes, -1, -1);
			// The reset verb first asks a question titled Warning; answering Yes replaces the
			// chart with a sample of four series and an empty header.
			RunVerb(designer, "Reset To Default Chart");
			Assert.Equal("Warning", question.Title);
			Assert.Equal("", chart.Header.Text);
			Assert.Equal(4, chart.ChartGroups[0].ChartData.SeriesList.Count);
		}

		[Fact]
		public void SmartTagSetsTheChartTypeAndOpensTheProperties()
		{
			C1.Win.C1Chart.C1Chart chart;
			ComponentDesigner designer = Design(out chart);
			DesignerActionList list = designer.ActionLists[0];
			// Set through TypeDescriptor, as the smart-tag panel sets its properties.
			TypeDescriptor.GetProperties(list)["ChartType"].SetValue(list, Chart2DTypeEnum.Pie);
			Assert.Equal(Chart2DTypeEnum.Pie, chart.ChartGroups[0].ChartType);

			DialogAnswer seen = new DialogAnswer(DialogResult.OK, -1, -1);
			// Called by name as the smart-tag panel does (Mono's DesignerActionMethodItem has no
			// Invoke).
			list.GetType().GetMethod("DesignerProperties").Invoke(list, null);
			Assert.Equal("Chart Properties", seen.Title);
			// After the switch to Pie, the properties dialog's type list opens on index 6, the
			// same index the wizard rows give for the pie chart.
			Assert.Equal(6, seen.SelectedType);
		}
	}
}
