namespace C1.Win.C1Chart.DataEditor
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Util.Localization;
	using C1.Win.C1Chart;

	/// <summary>
	/// The dialog that edits the values of a series, a data array or an alarm zone polygon as a
	/// table: one column per array, one row per point; an empty cell is a hole.
	/// </summary>
	internal class Chart2dDataEditor : Form
	{
		private ExtraShapeList[] columns;
		private DataTable table = new DataTable();
		private DataGridView grid = new DataGridView();

		internal Chart2dDataEditor()
		{
			grid.Dock = DockStyle.Fill;
			grid.DataSource = table;
			Button ok = new Button();
			ok.Text = ControlLocalizer.GetString("OK");
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.Text = ControlLocalizer.GetString("Cancel");
			cancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.AutoSize = true;
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			Controls.Add(grid);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(400, 350);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// The columns the table edits. Setting them fills the table; getting them writes the
		/// table's values back into them first.
		/// </summary>
		internal ExtraShapeList[] editorColumnData
		{
			get
			{
				// Commits the cell and the row being edited, a new row included, but drops a new
				// row the user never filled in (Mono's grid keeps one pending).
				grid.EndEdit();
				CurrencyManager manager = (CurrencyManager)BindingContext[table];
				DataRowView current = manager.Position >= 0 ? manager.Current as DataRowView : null;
				bool untouched = current != null && current.IsNew;
				for (int c = 0; untouched && c < table.Columns.Count; c++)
					untouched = current.Row.IsNull(c);
				if (untouched)
					manager.CancelCurrentEdit();
				else
					manager.EndCurrentEdit();
				for (int c = 0; c < columns.Length; c++)
				{
					ExtraShapeList column = columns[c];
					column.Clear();
					foreach (DataRow row in table.Rows)
					{
						if (row.RowState == DataRowState.Deleted)
							continue;
						column.Add(row.IsNull(c) ? HoleValue(column) : row[c]);
					}
				}
				return columns;
			}
			set
			{
				columns = value;
				table.Columns.Clear();
				table.Rows.Clear();
				int rows = 0;
				foreach (ExtraShapeList column in columns)
				{
					table.Columns.Add(column.Title, column.DataType);
					rows = Math.Max(rows, column.Count);
				}
				for (int r = 0; r < rows; r++)
				{
					DataRow row = table.NewRow();
					for (int c = 0; c < columns.Length; c++)
					{
						if (r < columns[c].Count && !columns[c].IsHole(columns[c][r]))
							row[c] = columns[c][r];
					}
					table.Rows.Add(row);
				}
			}
		}

		/// <summary>
		/// The column's hole in its element type; the element type's default where the hole
		/// value does not convert to it.
		/// </summary>
		private static object HoleValue(ExtraShapeList column)
		{
			try
			{
				return Convert.ChangeType(column.Hole, column.DataType);
			}
			catch (Exception)
			{
				return Activator.CreateInstance(column.DataType);
			}
		}
	}
}
