namespace C1Chart.Tests
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using C1.Win.C1Chart;
	using Xunit;

	/// <summary>
	/// Stands in for the property grid: the context of one property of an object and the editor
	/// service whose dialog and drop-down steps the test gives.
	/// </summary>
	internal class GridStandIn : IServiceProvider, IWindowsFormsEditorService, ITypeDescriptorContext
	{
		/// <summary>
		/// The step plays the user at a modal dialog: it gets the dialog form, and what it returns
		/// is what ShowDialog reports back to the editor.
		/// </summary>
		internal delegate DialogResult DialogStep(Form form);
		internal delegate void DropDownStep(Control control);

		private readonly object instance;
		private readonly PropertyDescriptor property;
		/// <summary>
		/// The step matching the editor's UI must be set before Edit; left unset, invoking it
		/// throws NullReferenceException.
		/// </summary>
		internal DialogStep OnDialog;
		internal DropDownStep OnDropDown;

		internal GridStandIn(object instance, string propertyName)
		{
			this.instance = instance;
			// The name must be a property of the instance: the indexer gives null for an unknown
			// name, and Edit would then fail on the descriptor.
			property = TypeDescriptor.GetProperties(instance)[propertyName];
		}

		/// <summary>
		/// Edits the property with the editor its attributes name, as the grid does.
		/// </summary>
		internal object Edit()
		{
			// The editor comes from the property's editor attribute; the cast and the call below
			// assume one is declared.
			UITypeEditor editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
			return editor.EditValue(this, this, property.GetValue(instance));
		}

		public object GetService(Type serviceType)
		{
			// Only the editor service is offered; any other service type gets null.
			return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
		}

		public DialogResult ShowDialog(Form dialog)
		{
			return OnDialog(dialog);
		}

		public void DropDownControl(Control control)
		{
			OnDropDown(control);
		}

		/// <summary>
		/// DropDownControl returns as soon as its step does, so there is no open drop-down left to
		/// close.
		/// </summary>
		public void CloseDropDown()
		{
		}

		/// <summary>
		/// The context reports no container and lets every change go ahead, so the editor's change
		/// notifications do nothing.
		/// </summary>
		public IContainer Container { get { return null; } }
		public object Instance { get { return instance; } }
		public PropertyDescriptor PropertyDescriptor { get { return property; } }
		public void OnComponentChanged() { }
		public bool OnComponentChanging() { return true; }
	}

	/// <summary>
	/// The property editors and converters the chart's classes name, run as the property grid
	/// runs them, each writing its value back.
	/// </summary>
	public class EditorTests
	{
		/// <summary>
		/// editedColumn is the column EditTable writes into, pick is the item PickItem selects, and
		/// offered receives the items PickItem saw, joined with commas.
		/// </summary>
		private static int editedColumn;
		private static string pick;
		private static string offered;

		/// <summary>
		/// The first control of the type within the parent, at any depth, other than the one
		/// given; a control with the text when text is given.
		/// </summary>
		internal static Control Find(Control parent, Type type, Control other, string text = null)
		{
			// The search is depth first, so a control's own children are searched before its next
			// sibling, and the first match in that order wins.
			foreach (Control control in parent.Controls)
			{
				// other lets a caller skip one match to reach the next of the same type; null
				// skips none.
				if (type.IsInstanceOfType(control) && control != other && (text == null || control.Text == text))
					return control;
				Control found = Find(control, type, other, text);
				if (found != null)
					return found;
			}
			return null;
		}

		private static double[] Values(object array)
		{
			// The cast assumes the property holds a ChartDataArray; CopyDataOut with
			// typeof(double) hands back its values as doubles.
			return (double[])((ChartDataArray)array).CopyDataOut(typeof(double));
		}

		/// <summary>
		/// Puts 7 into the second row of the edited column and closes the table with OK.
		/// </summary>
		private static DialogResult EditTable(Form form)
		{
			// The form is never shown here, so this relies on the grid being bound to its
			// DataTable before display.
			DataTable table = (DataTable)((DataGridView)Find(form, typeof(DataGridView), null)).DataSource;
			// Row 1 is the second row. 7 is converted to the column's own type first, so for Y
			// values 4, 5, 6 the 5 becomes 7.
			table.Rows[1][editedColumn] = Convert.ChangeType(7, table.Columns[editedColumn].DataType);
			return DialogResult.OK;
		}

		/// <summary>
		/// Shows the table, as the dialog does, types two rows into it and closes it with OK.
		/// </summary>
		private static DialogResult TypeTwoRows(Form form)
		{
			form.Show();
			DataTable table = (DataTable)((DataGridView)Find(form, typeof(DataGridView), null)).DataSource;
			// Rows.Add fills the columns in order, so each row is (X, Y), giving X 1, 2 and Y 5,
			// 6.
			table.Rows.Add(1.0, 5.0);
			table.Rows.Add(2.0, 6.0);
			return DialogResult.OK;
		}

		private static void PickItem(Control control)
		{
			// The cast assumes the editor drops down a ListBox; CopyTo into a string array needs
			// every item to be a string.
			ListBox box = (ListBox)control;
			string[] items = new string[box.Items.Count];
			box.Items.CopyTo(items, 0);
			offered = string.Join(",", items);
			// IndexOf gives -1 for an item that is not listed, and that index clears the selection
			// instead of picking something.
			box.SelectedIndex = box.Items.IndexOf(pick);
		}

		[Theory]
		[InlineData("Y", 1)]
		[InlineData("Y1", 0)]
		public void DataEditorWritesTheEditedTableBack(string array, int column)
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ChartDataSeries series = ControlTests.AddSeries(chart, "S", System.Drawing.Color.Red, new double[] { 1, 2, 3 }, new double[] { 4, 5, 6 });
			// Y1 gets values of its own, so a write into the wrong array shows up in one of the
			// three checks below.
			series.Y1.CopyDataIn(new double[] { 8, 9, 10 });
			GridStandIn grid = new GridStandIn(series, array);
			grid.OnDialog = new GridStandIn.DialogStep(EditTable);
			// Set before Edit, because EditTable reads it while the editor's dialog is open.
			editedColumn = column;
			grid.Edit();
			// A Y array is edited beside the X values (column 1), any other array alone.
			Assert.Equal(new double[] { 1, 2, 3 }, Values(series.X));
			Assert.Equal(array == "Y" ? new double[] { 4, 7, 6 } : new double[] { 4, 5, 6 }, Values(series.Y));
			Assert.Equal(array == "Y1" ? new double[] { 8, 7, 10 } : new double[] { 8, 9, 10 }, Values(series.Y1));
		}

		[Fact]
		public void PolygonEditorWritesTheEditedPointsBack()
		{
			AlarmZone zone = new AlarmZone();
			zone.PolygonData.X.CopyDataIn(new double[] { 1, 2, 3 });
			zone.PolygonData.Y.CopyDataIn(new double[] { 4, 5, 6 });
			// In the polygon table column 1 is Y, so editing it turns Y 4, 5, 6 into 4, 7, 6 and
			// leaves X alone.
			GridStandIn grid = new GridStandIn(zone.PolygonData, "PolygonCoords");
			grid.OnDialog = new GridStandIn.DialogStep(EditTable);
			editedColumn = 1;
			grid.Edit();
			Assert.Equal(new double[] { 4, 7, 6 }, (double[])zone.PolygonData.Y.CopyDataOut());
		}

		[Fact]
		public void DataEditorOfAnEmptySeriesAddsOnlyTheRowsTyped()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			// The new series has no points, so the editor's table starts empty and only the two
			// rows TypeTwoRows adds can come back.
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			GridStandIn grid = new GridStandIn(series, "Y");
			grid.OnDialog = new GridStandIn.DialogStep(TypeTwoRows);
			grid.Edit();
			// the grid's pending new row, never filled in, is not written back
			Assert.Equal(new double[] { 1, 2 }, Values(series.X));
			Assert.Equal(new double[] { 5, 6 }, Values(series.Y));
		}

		[Theory]
		[InlineData("AxisX", "South", "North,South")]
		[InlineData("AxisY", "East", "East,West")]
		public void CompassEditorOffersTheAxisSidesAndReturnsThePick(string axis, string side, string sides)
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			// The axis object is read through its descriptor, and its Compass property is the one
			// edited; the X axis is expected to offer North and South, the Y axis East and West.
			GridStandIn grid = new GridStandIn(TypeDescriptor.GetProperties(chart.ChartArea)[axis].GetValue(chart.ChartArea), "Compass");
			grid.OnDropDown = new GridStandIn.DropDownStep(PickItem);
			pick = side;
			object value = grid.Edit();
			Assert.Equal(sides, offered);
			// The picked name comes back as the enum value that Edit returns; nothing here writes
			// it to the axis.
			Assert.Equal(Enum.Parse(typeof(CompassEnum), side), value);
		}

		[Fact]
		public void FlagEditorReturnsTheFlagsChecked()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			DataHighlight highlight = chart.ChartGroups[0].ChartData.HighLight;
			// The start is SymbolColor | LineColor. ToggleFlags clears LineColor and sets Offset,
			// so SymbolColor surviving shows that flags left untouched are kept.
			highlight.Appearance = DataAppearanceEnum.SymbolColor | DataAppearanceEnum.LineColor;
			GridStandIn grid = new GridStandIn(highlight, "Appearance");
			grid.OnDropDown = new GridStandIn.DropDownStep(ToggleFlags);
			Assert.Equal(DataAppearanceEnum.SymbolColor | DataAppearanceEnum.Offset, grid.Edit());
		}

		/// <summary>
		/// Unchecks LineColor and checks Offset.
		/// </summary>
		private static void ToggleFlags(Control control)
		{
			CheckedListBox box = (CheckedListBox)control;
			// IndexOf matches by value, so this assumes the list holds the enum values themselves.
			box.SetItemChecked(box.Items.IndexOf(DataAppearanceEnum.LineColor), false);
			box.SetItemChecked(box.Items.IndexOf(DataAppearanceEnum.Offset), true);
		}

		[Fact]
		public void TrackBarEditorMapsTheBarOntoTheValueRange()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			GridStandIn grid = new GridStandIn(chart.VisualEffects, "Angle");
			grid.OnDropDown = new GridStandIn.DropDownStep(SlideToThreeQuarters);
			// Angle runs from -180 to 180, so three quarters of the bar is 90.
			Assert.Equal(90f, grid.Edit());
		}

		private static void SlideToThreeQuarters(Control control)
		{
			TrackBar bar = (TrackBar)control;
			// Integer arithmetic: for a Maximum of 100 this gives 75.
			bar.Value = bar.Maximum * 3 / 4;
		}

		[Fact]
		public void DataFieldEditorOffersTheSourceColumns()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			DataTable table = new DataTable();
			table.Columns.Add("Month", typeof(double));
			table.Columns.Add("Sales", typeof(double));
			// The table's two columns, Month and Sales, are the names the DataField drop-down is
			// expected to list for PickItem to choose from.
			chart.DataSource = table;
			GridStandIn grid = new GridStandIn(series.Y, "DataField");
			grid.OnDropDown = new GridStandIn.DropDownStep(PickItem);
			pick = "Sales";
			Assert.Equal("Sales", grid.Edit());
		}

		[Fact]
		public void VisualEffectsEditorEnablesTheEffects()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			GridStandIn grid = new GridStandIn(chart, "VisualEffects");
			grid.OnDialog = new GridStandIn.DialogStep(CheckEnabled);
			grid.Edit();
			Assert.True(chart.VisualEffects.Enabled);
		}

		/// <summary>
		/// Takes the first CheckBox labelled "Enabled"; if there is none, Find gives null and
		/// setting Checked throws.
		/// </summary>
		private static DialogResult CheckEnabled(Form form)
		{
			((CheckBox)Find(form, typeof(CheckBox), null, "Enabled")).Checked = true;
			return DialogResult.OK;
		}

		[Fact]
		public void VisualEffectsStylesEditorKeepsTheStyleEditedInItsGrid()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			GridStandIn grid = new GridStandIn(chart.VisualEffects, "Styles");
			grid.OnDialog = new GridStandIn.DialogStep(TurnTheShownStyle);
			grid.Edit();
			// Styles[0] is expected to be the style the dialog's grid shows when it opens.
			Assert.Equal(90f, chart.VisualEffects.Styles[0].Angle);
		}

		/// <summary>
		/// Shows the styles dialog, turns the light of the style its grid shows to 90 and presses
		/// OK.
		/// </summary>
		private static DialogResult TurnTheShownStyle(Form form)
		{
			form.Show();
			// DoEvents lets the shown form handle its pending messages, so its grid has an object
			// selected before it is read.
			Application.DoEvents();
			PropertyGrid styleGrid = (PropertyGrid)Find(form, typeof(PropertyGrid), null);
			// The value is set through the descriptor, as a grid edit would, because
			// SelectedObject is typed only as object.
			TypeDescriptor.GetProperties(styleGrid.SelectedObject)["Angle"].SetValue(styleGrid.SelectedObject, 90f);
			Button ok = (Button)form.AcceptButton;
			// The form is shown without ShowDialog, so the button's own DialogResult is returned
			// as the dialog's result.
			ok.PerformClick();
			Application.DoEvents();
			return ok.DialogResult;
		}

		[Fact]
		public void PointDataEditorClosedWithOkKeepsThePoints()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ChartDataSeries series = ControlTests.AddSeries(chart, "S", System.Drawing.Color.Red, new double[] { 1, 2, 3 }, new double[] { 4, 5, 6 });
			GridStandIn grid = new GridStandIn(series, "PointData");
			// PressOk closes with OK without touching anything, so only the editor's own
			// write-back can change the points.
			grid.OnDialog = new GridStandIn.DialogStep(PressOk);
			grid.Edit();
			Assert.Equal(new double[] { 1, 2, 3 }, Values(series.X));
			Assert.Equal(new double[] { 4, 5, 6 }, Values(series.Y));
		}

		private static DialogResult PressOk(Form form)
		{
			return DialogResult.OK;
		}

		[Theory]
		[InlineData(true, 2)]
		[InlineData(false, 1)]
		public void CollectionEditorKeepsAnAddedItemOnlyOnOk(bool ok, int count)
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			PointStylesCollection styles = chart.ChartGroups[0].ChartData.PointStylesList;
			// One style is added up front, so the count is 1 before editing: OK with the added
			// item gives 2, Cancel keeps 1.
			styles.Add(new PointStyle());
			GridStandIn grid = new GridStandIn(chart.ChartGroups[0].ChartData, "PointStylesList");
			grid.OnDialog = ok ? new GridStandIn.DialogStep(AddAndOk) : new GridStandIn.DialogStep(AddAndCancel);
			grid.Edit();
			Assert.Equal(count, styles.Count);
		}

		private static DialogResult AddAndOk(Form form)
		{
			return AddAndClose(form, (Button)form.AcceptButton);
		}

		private static DialogResult AddAndCancel(Form form)
		{
			return AddAndClose(form, (Button)form.CancelButton);
		}

		/// <summary>
		/// Shows the collection dialog, clicks Add, then the button given.
		/// </summary>
		private static DialogResult AddAndClose(Form form, Button close)
		{
			// The dialog is shown and its messages pumped before searching, so the Add button is
			// found by its text on a live form.
			form.Show();
			Application.DoEvents();
			((Button)Find(form, typeof(Button), null, "Add")).PerformClick();
			close.PerformClick();
			Application.DoEvents();
			return close.DialogResult;
		}
	}
}
