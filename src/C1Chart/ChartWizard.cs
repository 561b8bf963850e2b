namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Util.Localization;
	using C1.Win.C1Chart.Designer;

	/// <summary>
	/// The older chart dialogs, chosen by the DesignerDialogVersion setting: a property grid of
	/// the chart, in the wizard beside a list of chart types. Changes are made on the chart at
	/// once; Cancel puts the chart back as it was when the dialog opened.
	/// </summary>
	internal class ChartWizard
	{
		/// <summary>
		/// The chart types the wizard offers, each named by its description.
		/// </summary>
		private static readonly ChartTypeSpec[] specs = new ChartTypeSpec[] {
			new ChartTypeSpec(Chart2DTypeEnum.XYPlot, false, true, false),
			new ChartTypeSpec(Chart2DTypeEnum.XYPlot, false, true, true),
			new ChartTypeSpec(Chart2DTypeEnum.XYPlot, false, false, true),
			new ChartTypeSpec(Chart2DTypeEnum.XYPlot, false, true, false, FitTypeEnum.Spline),
			new ChartTypeSpec(Chart2DTypeEnum.XYPlot, true, true, false),
			ChartTypeSpec.CreateXYPlot(false),
			new ChartTypeSpec(Chart2DTypeEnum.Bar),
			new ChartTypeSpec(Chart2DTypeEnum.Bar, true),
			ChartTypeSpec.CreateBar(false, false),
			new ChartTypeSpec(Chart2DTypeEnum.Area),
			new ChartTypeSpec(Chart2DTypeEnum.Area, true),
			ChartTypeSpec.CreateArea(false),
			ChartTypeSpec.CreatePie(false, false),
			new ChartTypeSpec(Chart2DTypeEnum.HiLo),
			new ChartTypeSpec(Chart2DTypeEnum.HiLoOpenClose),
			new ChartTypeSpec(Chart2DTypeEnum.Candle),
			new ChartTypeSpec(Chart2DTypeEnum.Polar, false, true, true),
			ChartTypeSpec.CreateRadar(true, true, false),
			ChartTypeSpec.CreateRadar(true, false, true),
			new ChartTypeSpec(Chart2DTypeEnum.Bubble, false, false, true) };

		private C1Chart chart;
		private ListBox types;
		private PropertyGrid grid;

		/// <summary>
		/// True once the chart was edited through the open dialog: a chart type picked, a
		/// property changed, or data changed in the data editor. Cancel puts the chart back only
		/// then.
		/// </summary>
		internal bool changed;

		/// <summary>
		/// The older properties dialog: a property grid of the chart.
		/// </summary>
		internal DialogResult ShowPropertiesDialog(C1Chart chart)
		{
			return Run(chart, false);
		}

		/// <summary>
		/// The older wizard: the chart types beside the property grid of the chart.
		/// </summary>
		internal DialogResult ShowWizard(C1Chart chart)
		{
			return Run(chart, true);
		}

		private DialogResult Run(C1Chart chart, bool withTypes)
		{
			this.chart = chart;
			changed = false;
			string savedChart = chart.SaveChartToString();
			Image[] savedImages = ChartDesignHelper.GetChartImages(chart);
			chart.chartWizard = this;
			DialogResult result;
			using (Form form = new Form())
			{
				form.Text = ControlLocalizer.GetString(withTypes ? "Chart Wizard" : "Chart Properties");
				form.ClientSize = new Size(560, 420);
				form.ShowInTaskbar = false;
				grid = new PropertyGrid();
				grid.Dock = DockStyle.Fill;
				grid.SelectedObject = chart;
				grid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyValueChanged);
				form.Controls.Add(grid);
				if (withTypes)
				{
					types = new ListBox();
					types.Dock = DockStyle.Left;
					types.Width = 220;
					for (int i = 0; i < specs.Length; i++)
					{
						types.Items.Add(specs[i].Describe());
						if (types.SelectedIndex < 0 && specs[i].Matches(chart))
							types.SelectedIndex = i;
					}
					types.SelectedIndexChanged += new EventHandler(OnTypeChanged);
					form.Controls.Add(types);
				}
				FlowLayoutPanel buttons = new FlowLayoutPanel();
				buttons.Dock = DockStyle.Bottom;
				buttons.FlowDirection = FlowDirection.RightToLeft;
				buttons.AutoSize = true;
				Button cancel = new Button();
				cancel.Text = ControlLocalizer.GetString("Cancel");
				cancel.DialogResult = DialogResult.Cancel;
				Button ok = new Button();
				ok.Text = ControlLocalizer.GetString("OK");
				ok.DialogResult = DialogResult.OK;
				buttons.Controls.AddRange(new Control[] { cancel, ok });
				form.Controls.Add(buttons);
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				result = form.ShowDialog();
			}
			chart.chartWizard = null;
			if (result != DialogResult.OK && changed)
			{
				chart.LoadChartFromString(savedChart);
				ChartDesignHelper.SetChartImages(chart, savedImages);
			}
			return result;
		}

		private void OnTypeChanged(object sender, EventArgs e)
		{
			if (types.SelectedIndex < 0)
				return;
			specs[types.SelectedIndex].ApplyTo(chart);
			changed = true;
			grid.Refresh();
		}

		private void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			changed = true;
		}
	}
}
