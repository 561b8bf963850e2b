namespace C1.Win.C1Chart.DataEditor
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using C1.Util.Localization;
	using C1.Win.C1Chart;

	/// <summary>
	/// Edits the X and Y values of an alarm zone polygon in the data table dialog.
	/// </summary>
	internal class ChartCoordTypeEditor : UITypeEditor
	{
		/// <summary>
		/// Modal when there is an instance to edit.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}

		/// <summary>
		/// Shows the polygon's values and, after OK, copies the table's values into it; the same
		/// polygon is returned.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			ChartCoordHolder holder = value as ChartCoordHolder;
			if (context == null || context.Instance == null || provider == null || holder == null)
				return value;
			IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
				return value;
			using (Form form = holder.CreateDataEditor())
			{
				if (service.ShowDialog(form) == DialogResult.OK)
				{
					holder.ApplyDataEditor(form);
					context.OnComponentChanged();
				}
			}
			return value;
		}

		/// <summary>
		/// Copies the table's X and Y columns into the polygon.
		/// </summary>
		internal static void EditValue0(ChartCoordHolder holder, Chart2dDataEditor editor)
		{
			ExtraShapeList[] columns = editor.editorColumnData;
			holder.X.CopyDataIn(columns[0].GetData());
			holder.Y.CopyDataIn(columns[1].GetData());
		}

		/// <summary>
		/// Fills the table with the polygon's X and Y values.
		/// </summary>
		internal static void EditValue3(ChartCoordHolder holder, Chart2dDataEditor editor)
		{
			editor.Text = ControlLocalizer.GetString("Polygon data");
			editor.editorColumnData = new ExtraShapeList[] {
				new ExtraShapeList("X", holder.X.CopyDataOut(), holder.Hole, null),
				new ExtraShapeList("Y", holder.Y.CopyDataOut(), holder.Hole, null) };
		}
	}
}
