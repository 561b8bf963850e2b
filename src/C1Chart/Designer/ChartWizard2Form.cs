namespace C1.Win.C1Chart.Designer
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Util.Localization;
	using C1.Win.C1Chart;
	using C1.Win.C1ChartBase;

	/// <summary>
	/// The chart wizard and properties dialog: a tree of pages, one picking the chart type and
	/// style from the presets, the others a property grid of a part of the chart. Changes are
	/// made on the chart at once; Cancel puts the chart back as it was when the dialog opened.
	/// </summary>
	internal class ChartWizard2Form : Form
	{
		/// <summary>
		/// The preset families in the order of the type list, the order ChartPreset's selectors
		/// number them in.
		/// </summary>
		private static readonly ChartPreset[][] families = new ChartPreset[][] {
			ChartPreset.XyLinePresets, ChartPreset.XyFullPresets, ChartPreset.StepPresets,
			ChartPreset.BarPresets, ChartPreset.BarInvertedPresets, ChartPreset.AreaPresets,
			ChartPreset.PiePresets, ChartPreset.DonutPresets, ChartPreset.HiLoPresets,
			ChartPreset.PolarPresets, ChartPreset.GanttPresets, ChartPreset.CylinderPresets,
			ChartPreset.ConePresets, ChartPreset.PyramidPresets };

		private static readonly string[] familyNames = new string[] {
			"Lines", "XY plot", "Step", "Bar", "Horizontal bar", "Area", "Pie", "Doughnut",
			"Stock", "Polar and radar", "Gantt", "Cylinder", "Cone", "Pyramid" };

		private C1Chart chart;
		private object[] dataSources;
		private object host;
		private string savedChart;
		private Image[] savedImages;
		private PropertyPageFlags pages;
		private bool filling;
		private TreeView tree = new TreeView();
		private PropertyGrid grid = new PropertyGrid();
		private Panel gallery = new Panel();
		private ListBox typeList = new ListBox();
		private ListBox styleList = new ListBox();

		internal ChartWizard2Form(C1Chart chart, object[] dataSources, bool wizard)
			: this(chart, dataSources, wizard, null)
		{
		}

		/// <summary>
		/// The dialog for the chart; the wizard starts on the chart type page. The data sources
		/// are offered by the data binding button, whose dialog goes through the host.
		/// </summary>
		internal ChartWizard2Form(C1Chart chart, object[] dataSources, bool wizard, object host)
		{
			this.chart = chart;
			this.dataSources = dataSources;
			this.host = host;
			Text = ControlLocalizer.GetString(wizard ? "Chart Wizard" : "Chart Properties");
			ClientSize = new Size(620, 420);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;

			tree.Dock = DockStyle.Left;
			tree.Width = 150;
			tree.HideSelection = false;
			tree.AfterSelect += new TreeViewEventHandler(OnPageSelected);
			grid.Dock = DockStyle.Fill;
			gallery.Dock = DockStyle.Fill;
			typeList.SetBounds(8, 8, 160, 340);
			typeList.Items.AddRange(Localized(familyNames));
			typeList.SelectedIndexChanged += new EventHandler(OnTypeChanged);
			styleList.SetBounds(176, 8, 270, 340);
			styleList.SelectedIndexChanged += new EventHandler(OnStyleChanged);
			gallery.Controls.Add(typeList);
			gallery.Controls.Add(styleList);

			Button ok = NewButton("OK", DialogResult.OK);
			Button cancel = NewButton("Cancel", DialogResult.Cancel);
			Button binding = NewButton("Data Binding...", DialogResult.None);
			binding.Click += new EventHandler(OnDataBindingClick);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.AutoSize = true;
			buttons.Controls.AddRange(new Control[] { cancel, ok, binding });
			Controls.AddRange(new Control[] { grid, gallery, tree, buttons });
			AcceptButton = ok;
			CancelButton = cancel;

			savedChart = chart.SaveChartToString();
			savedImages = ChartDesignHelper.GetChartImages(chart);
			filling = true;
			ChartPreset.SelectPresetForChart(chart, typeList, styleList);
			filling = false;
			TreeNodes = PropertyPageFlags.All;
		}

		private static Button NewButton(string text, DialogResult result)
		{
			Button button = new Button();
			button.Text = ControlLocalizer.GetString(text);
			button.AutoSize = true;
			button.DialogResult = result;
			return button;
		}

		private static string[] Localized(string[] texts)
		{
			string[] result = new string[texts.Length];
			for (int i = 0; i < texts.Length; i++)
				result[i] = ControlLocalizer.GetString(texts[i]);
			return result;
		}

		/// <summary>
		/// The pages the tree lists; setting them lists those pages and opens the first.
		/// </summary>
		internal PropertyPageFlags TreeNodes
		{
			get { return pages; }
			set
			{
				pages = value;
				tree.Nodes.Clear();
				AddPage(PropertyPageFlags.Gallery, "Chart Type", gallery);
				AddPage(PropertyPageFlags.Header, "Header", chart.Header);
				AddPage(PropertyPageFlags.Footer, "Footer", chart.Footer);
				AddPage(PropertyPageFlags.Legend, "Legend", chart.Legend);
				AddPage(PropertyPageFlags.ChartArea, "Chart Area", chart.ChartArea);
				AddPage(PropertyPageFlags.Axes, "Axis X", chart.ChartArea.AxisX);
				AddPage(PropertyPageFlags.Axes, "Axis Y", chart.ChartArea.AxisY);
				AddPage(PropertyPageFlags.Axes, "Axis Y2", chart.ChartArea.AxisY2);
				AddPage(PropertyPageFlags.ChartGroups, "Group 0", chart.ChartGroups[0]);
				AddPage(PropertyPageFlags.ChartGroups, "Group 1", chart.ChartGroups[1]);
				AddPage(PropertyPageFlags.Labels, "Labels", chart.ChartLabels);
				if (tree.Nodes.Count > 0)
					tree.SelectedNode = tree.Nodes[0];
			}
		}

		private void AddPage(PropertyPageFlags page, string text, object content)
		{
			if ((pages & page) != 0)
			{
				TreeNode node = tree.Nodes.Add(ControlLocalizer.GetString(text));
				node.Tag = content;
			}
		}

		private void OnPageSelected(object sender, TreeViewEventArgs e)
		{
			bool isGallery = e.Node.Tag == gallery;
			gallery.Visible = isGallery;
			grid.Visible = !isGallery;
			if (!isGallery)
				grid.SelectedObject = e.Node.Tag;
		}

		/// <summary>
		/// Lists the styles of the type picked, with the one the chart has selected.
		/// </summary>
		private void OnTypeChanged(object sender, EventArgs e)
		{
			bool wasFilling = filling;
			filling = true;
			styleList.Items.Clear();
			if (typeList.SelectedIndex >= 0)
			{
				foreach (ChartPreset preset in families[typeList.SelectedIndex])
					styleList.Items.Add(preset.GetDescription());
				ChartPreset.SelectPresetForIndex(chart, typeList, styleList);
			}
			filling = wasFilling;
		}

		/// <summary>
		/// Sets the chart to the style the user picked.
		/// </summary>
		private void OnStyleChanged(object sender, EventArgs e)
		{
			if (filling || typeList.SelectedIndex < 0 || styleList.SelectedIndex < 0)
				return;
			families[typeList.SelectedIndex][styleList.SelectedIndex].ApplyTo(chart);
		}

		private void OnDataBindingClick(object sender, EventArgs e)
		{
			using (DataBinding.DataBindingForm form = new DataBinding.DataBindingForm(chart, dataSources))
			{
				ChartBaseDesigner.ShowDesignerDialog(host, form);
			}
			grid.Refresh();
		}

		/// <summary>
		/// On Cancel puts the chart back as it was, images included.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			if (DialogResult != DialogResult.OK)
			{
				chart.LoadChartFromString(savedChart);
				ChartDesignHelper.SetChartImages(chart, savedImages);
			}
		}
	}
}
