namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;

	/// <summary>
	/// The collection editor of the chart's collections: it tells the subclass when an item's
	/// property changed in the dialog, and on Cancel puts back the chart (when the subclass names
	/// it) as it was when the dialog opened; subclasses may keep and put back the items instead.
	/// </summary>
	public class c1CollectionEditor : CollectionEditor
	{
		public c1CollectionEditor(Type type) : base(type)
		{
		}

		/// <summary>
		/// The chart the collection belongs to, where the subclass knows it.
		/// </summary>
		internal C1.Win.C1Chart.C1Chart m_chart;

		/// <summary>
		/// When true, setting the items first removes the items no longer listed one by one, so
		/// the collection disposes them.
		/// </summary>
		internal bool m_removeOldItems;

		/// <summary>
		/// The collection being edited.
		/// </summary>
		internal object m_value;

		private object[] savedItems;
		private string savedChart;

		/// <summary>
		/// Keeps the collection, and the chart as text when the subclass named the chart, then
		/// opens the dialog.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			m_value = value;
			savedChart = m_chart == null ? null : m_chart.SaveChartToString();
			return base.EditValue(context, provider, value);
		}

		/// <summary>
		/// The dialog, with its property grid reporting changes to <see cref="OnEditObjectChanged"/>.
		/// </summary>
		protected override CollectionForm CreateCollectionForm()
		{
			CollectionForm form = base.CreateCollectionForm();
			PropertyGrid grid = (PropertyGrid)FindControl(form, typeof(PropertyGrid), null, null);
			if (grid != null)
				grid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyValueChanged);
			return form;
		}

		private void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			OnEditObjectChanged(m_value);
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
		/// Called with the collection when a property of one of its items changed in the dialog.
		/// </summary>
		protected virtual void OnEditObjectChanged(object value)
		{
		}

		/// <summary>
		/// Sets the items of the collection to those of the dialog.
		/// </summary>
		protected override object SetItems(object editValue, object[] value)
		{
			IList list = editValue as IList;
			if (m_removeOldItems && list != null)
			{
				for (int i = list.Count - 1; i >= 0; i--)
				{
					if (Array.IndexOf(value, list[i]) < 0)
						list.RemoveAt(i);
				}
			}
			return base.SetItems(editValue, value);
		}

		/// <summary>
		/// Puts back into the collection the items kept by <see cref="SaveItems"/>.
		/// </summary>
		internal void RestoreItems(object value)
		{
			if (savedItems != null)
				SetItems(value, savedItems);
		}

		/// <summary>
		/// Keeps the items the collection holds now.
		/// </summary>
		internal void SaveItems(object value)
		{
			savedItems = GetItems(value);
		}

		/// <summary>
		/// The first control of the type within the parent, at any depth, whose name or text is
		/// the one given (any when both are null); null when there is none.
		/// </summary>
		internal static Control FindControl(Control parent, Type type, string name, string text)
		{
			foreach (Control control in parent.Controls)
			{
				if (type.IsInstanceOfType(control) && ((name == null && text == null) || control.Name == name || control.Text == text))
					return control;
				Control found = FindControl(control, type, name, text);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
