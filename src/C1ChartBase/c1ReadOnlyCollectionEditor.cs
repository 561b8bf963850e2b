namespace C1.Win.C1ChartBase
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Reflection;
	using System.Windows.Forms;
	using C1.Win.C1Chart;

	/// <summary>
	/// The editor of a fixed collection, the chart groups: the dialog shows the items' properties
	/// and adds or removes none; its up and down buttons go to the subclass, and Cancel puts
	/// back the chart as it was when the dialog opened.
	/// </summary>
	public class c1ReadOnlyCollectionEditor : CollectionEditor
	{
		private PropertyGrid grid;
		private string savedChart;

		public c1ReadOnlyCollectionEditor(Type type) : base(type)
		{
		}

		/// <summary>
		/// The chart the collection belongs to; the subclass sets it before the dialog opens.
		/// </summary>
		internal C1.Win.C1Chart.C1Chart m_chart;

		/// <summary>
		/// Keeps the chart as text, then opens the dialog.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			savedChart = m_chart == null ? null : m_chart.SaveChartToString();
			return base.EditValue(context, provider, value);
		}

		/// <summary>
		/// The dialog without its add and remove buttons, its up and down buttons calling
		/// <see cref="OnUpButtonClick"/> and <see cref="OnDownButtonClick"/>.
		/// </summary>
		protected override CollectionForm CreateCollectionForm()
		{
			CollectionForm form = base.CreateCollectionForm();
			grid = (PropertyGrid)c1CollectionEditor.FindControl(form, typeof(PropertyGrid), null, null);
			// The buttons are found by their names in the .NET dialog and by their text in Mono's.
			Control button = c1CollectionEditor.FindControl(form, typeof(Button), "addButton", "Add");
			if (button != null)
				button.Visible = false;
			button = c1CollectionEditor.FindControl(form, typeof(Button), "removeButton", "Remove");
			if (button != null)
				button.Visible = false;
			button = c1CollectionEditor.FindControl(form, typeof(Button), "upButton", "Up");
			if (button != null)
				button.Click += new EventHandler(OnUpButtonClick);
			button = c1CollectionEditor.FindControl(form, typeof(Button), "downButton", "Dn");
			if (button != null)
				button.Click += new EventHandler(OnDownButtonClick);
			return form;
		}

		/// <summary>
		/// The group whose properties the dialog shows, or null.
		/// </summary>
		internal ChartGroup GetCurrentObject()
		{
			object item = grid == null ? null : grid.SelectedObject;
			// Mono's dialog shows each item in a wrapper that holds it in its Object field.
			FieldInfo field = item == null ? null : item.GetType().GetField("Object", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (field != null)
				item = field.GetValue(item);
			return item as ChartGroup;
		}

		/// <summary>
		/// The collection keeps its items as they are; the dialog only edits their properties.
		/// </summary>
		protected override object SetItems(object editValue, object[] value)
		{
			return editValue;
		}

		protected override bool CanRemoveInstance(object value)
		{
			return false;
		}

		/// <summary>
		/// Runs the subclass's Cancel handling when the dialog is cancelled.
		/// </summary>
		protected override void CancelChanges()
		{
			base.CancelChanges();
			OnCancelButtonClick(this, EventArgs.Empty);
		}

		/// <summary>
		/// Puts back the chart kept when the dialog opened.
		/// </summary>
		protected virtual void OnCancelButtonClick(object sender, EventArgs e)
		{
			if (savedChart != null)
				m_chart.LoadChartFromString(savedChart);
		}

		/// <summary>
		/// Called when the up button is clicked; the subclass moves the current item.
		/// </summary>
		protected virtual void OnUpButtonClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Called when the down button is clicked; the subclass moves the current item.
		/// </summary>
		protected virtual void OnDownButtonClick(object sender, EventArgs e)
		{
		}
	}
}
