/*
 * Checks that chart series bound through DataSource and DataField read their values from a
 * DataTable, a DataView or a table in a DataSet. It also checks that they follow later edits to
 * the rows, keep the column's type, turn DBNull into holes, and stop following once unbound.
 * NewTable builds the four-row table each test starts from, and Column reads one of its columns
 * for comparison. The dialog test sets pressOk and a timer, then blocks in ShowDataBindingForm
 * until the timer's handler drives the dialog and closes it with the button pressOk chose.
 */
namespace C1Chart.Tests
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using C1.Win.C1Chart;
	using Xunit;

	/// <summary>
	/// Series bound to the fields of the chart's DataSource, as a caller's program binds them.
	/// (Its dialog test shares the modal-dialog collection: Mono's forms cannot run modal
	/// dialogs on two test threads at once.)
	/// </summary>
	public class BindingTests
	{
		/// <summary>
		/// Set by BindingDialogAppliesOrCancelsTheBinding before the dialog opens and read by
		/// BindUnitsInDialog to choose between btnOK and btnCancel; xUnit makes a new instance for
		/// each test, so runs do not share it.
		/// </summary>
		private bool pressOk;

		/// <summary>
		/// Builds four rows in column order: for i = 0 the row is X 1, Units 10, Name "n0", and so
		/// on up to X 4, Units 40, "n3".
		/// </summary>
		private static DataTable NewTable()
		{
			DataTable table = new DataTable();
			table.Columns.Add("X", typeof(double));
			table.Columns.Add("Units", typeof(int));
			table.Columns.Add("Day", typeof(DateTime));
			table.Columns.Add("Name", typeof(string));
			for (int i = 0; i < 4; i++)
				table.Rows.Add(i + 1, (i + 1) * 10, new DateTime(2024, 3, 1 + i), "n" + i);
			return table;
		}

		/// <summary>
		/// Boxes each row's cell in row order, so the theory can compare it with
		/// CopyDataOut(typeof(object)) whatever the column's type is.
		/// </summary>
		private static object[] Column(DataTable table, string name)
		{
			object[] values = new object[table.Rows.Count];
			for (int i = 0; i < values.Length; i++)
				values[i] = table.Rows[i][name];
			return values;
		}

		[Fact]
		public void SeriesTakeTheTablesColumnsAndFollowAChangedRow()
		{
			DataTable table = NewTable();
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			// Here the source comes before the series and its fields; FieldValuesKeepTheFieldsType
			// sets them in the other order.
			chart.DataSource = table;
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series.X.DataField = "X";
			series.Y.DataField = "Units";

			Assert.Equal(new double[] { 1, 2, 3, 4 }, (double[])series.X.CopyDataOut(typeof(double)));
			Assert.Equal(new double[] { 10, 20, 30, 40 }, (double[])series.Y.CopyDataOut(typeof(double)));

			// Edits row 2 and adds a fifth row with no rebinding; Y must then read 10, 20, 99, 40,
			// 50 and the series length must grow to 5.
			table.Rows[2]["Units"] = 99;
			table.Rows.Add(5, 50, DateTime.Today, "new");
			Assert.Equal(new double[] { 10, 20, 99, 40, 50 }, (double[])series.Y.CopyDataOut(typeof(double)));
			Assert.Equal(5, series.Length);
		}

		[Theory]
		[InlineData("Units", typeof(int))]
		[InlineData("Day", typeof(DateTime))]
		[InlineData("Name", typeof(string))]
		public void FieldValuesKeepTheFieldsType(string field, Type type)
		{
			DataTable table = NewTable();
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series.Y.DataField = field;
			// The DataField is already set when the DataView arrives, so the field has to be
			// resolved when the source is assigned.
			chart.DataSource = new DataView(table);

			// DataType reports the column's own type (int, DateTime or string), while the object
			// copy must equal the raw cells.
			Assert.Equal(type, series.Y.DataType);
			Assert.Equal(Column(table, field), (object[])series.Y.CopyDataOut(typeof(object)));
		}

		[Fact]
		public void FieldOfATableOfADataSetIsNamedAfterTheTableAndFollowsItsRows()
		{
			DataSet set = new DataSet();
			set.Tables.Add(NewTable());
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			chart.DataSource = set;
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			// A field in a DataSet is written as the table name, a dot and the column; the name is
			// read from the set rather than written out.
			series.Y.DataField = set.Tables[0].TableName + ".Units";

			Assert.Equal(new double[] { 10, 20, 30, 40 }, (double[])series.Y.CopyDataOut(typeof(double)));

			// the table's rows are followed
			set.Tables[0].Rows[1]["Units"] = 99;
			// Removing the last row shortens the series to three values, and the edit to row 1
			// shows up as 99.
			set.Tables[0].Rows.RemoveAt(3);
			Assert.Equal(new double[] { 10, 99, 30 }, (double[])series.Y.CopyDataOut(typeof(double)));
		}

		[Fact]
		public void RowWithoutValueIsAHole()
		{
			DataTable table = NewTable();
			// Row 1 has no value: the series keeps the int type and all four slots, and slot 1
			// must count as a hole by IsHole rather than by a fixed number.
			table.Rows[1]["Units"] = DBNull.Value;
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			chart.DataSource = table;
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series.Y.DataField = "Units";

			Assert.Equal(typeof(int), series.Y.DataType);
			double[] values = (double[])series.Y.CopyDataOut(typeof(double));
			Assert.Equal(4, values.Length);
			Assert.True(series.IsHole(values[1]));
		}

		[Fact]
		public void FieldTheSourceLacksLeavesTheArrayEmpty()
		{
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			chart.DataSource = NewTable();
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series.Y.DataField = "Units";
			// Switching from a column that exists to one the table lacks empties Y rather than
			// keeping the Units values.
			series.Y.DataField = "Price";

			Assert.Equal(0, series.Y.Length);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void UnboundSeriesKeepTheirValuesAndStopFollowing(bool clearSource)
		{
			DataTable table = NewTable();
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			chart.DataSource = table;
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series.Y.DataField = "Units";

			// Both ways of unbinding, clearing the source or emptying the field, must keep the
			// values read while bound and ignore the later 77.
			if (clearSource)
				chart.DataSource = null;
			else
				series.Y.DataField = "";
			table.Rows[0]["Units"] = 77;

			Assert.Equal(new double[] { 10, 20, 30, 40 }, (double[])series.Y.CopyDataOut(typeof(double)));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void BindingDialogAppliesOrCancelsTheBinding(bool ok)
		{
			DataTable table = NewTable();
			C1.Win.C1Chart.C1Chart chart = ControlTests.NewChart();
			// Unbound values 5, 6 give the Cancel case something to check as left untouched.
			chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries().Y.CopyDataIn(new double[] { 5, 6 });
			pressOk = ok;
			// ShowDataBindingForm blocks in a modal loop; this Windows Forms timer ticks on the
			// same thread inside that loop about 100 ms later, which lets the handler act on the
			// open dialog.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += new EventHandler(BindUnitsInDialog);
			timer.Start();

			// The handler picks entry 1 of the dialog's source list, which the test expects to
			// become the DataSource on OK.
			DialogResult result = chart.ShowDataBindingForm(new object[] { null, table });

			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList[0];
			Assert.Equal(ok ? DialogResult.OK : DialogResult.Cancel, result);
			// On OK the table, the Units field and 10 to 40 must be in place; on Cancel no source,
			// an empty field and the old 5, 6.
			Assert.Equal(ok ? table : null, chart.DataSource);
			Assert.Equal(ok ? "Units" : "", series.Y.DataField);
			Assert.Equal(ok ? new double[] { 10, 20, 30, 40 } : new double[] { 5, 6 }, (double[])series.Y.CopyDataOut(typeof(double)));
		}

		/// <summary>
		/// In the open dialog: picks the table, binds the first series' Y to Units, then presses
		/// OK or Cancel.
		/// </summary>
		private void BindUnitsInDialog(object sender, EventArgs e)
		{
			((Timer)sender).Stop();
			// The timer is stopped first so it cannot tick again while the dialog is being driven;
			// controls are found by name, searching nested containers.
			Form form = Application.OpenForms["DataBindingForm"];
			((ComboBox)form.Controls.Find("cbDataSource", true)[0]).SelectedIndex = 1;
			TreeView tree = (TreeView)form.Controls.Find("tvSeries", true)[0];
			// A fixed path of child indices into the series tree, which must change if the
			// dialog's tree layout changes.
			tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[1];
			ListBox fields = (ListBox)form.Controls.Find("lbDataMembers", true)[0];
			// IndexOf gives -1 if the list does not offer Units.
			fields.SelectedIndex = fields.Items.IndexOf("Units");
			((Button)form.Controls.Find("btnBind", true)[0]).PerformClick();
			((Button)form.Controls.Find(pressOk ? "btnOK" : "btnCancel", true)[0]).PerformClick();
		}
	}
}
