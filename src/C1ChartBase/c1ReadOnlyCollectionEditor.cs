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
	/// back the chart as it was when the dialog opened (the subclass sets m_chart).
	/// </summary>
	public class c1ReadOnlyCollectionEditor : c1CollectionEditor
	{
		private PropertyGrid grid;

		public c1ReadOnlyCollectionEditor(Type type) : base(type)
		{
		}

		/// <summary>
		/// The dialog without its add and remove buttons, its up and down buttons calling
		/// <see cref="OnUpButtonClick"/> and <see cref="OnDownButtonClick"/>.
		/// </summary>
		protected override CollectionForm CreateCollectionForm()
		{
			CollectionForm form = base.CreateCollectionForm();
			grid = (PropertyGrid)FindControl(form, typeof(PropertyGrid), null, null);
			// The buttons are found by their names in the .NET dialog and by their text in Mono's.
			Control button = FindControl(form, typeof(Button), "addButton", "Add");
			if (button != null)
				button.Visible = false;
			button = FindControl(form, typeof(Button), "removeButton", "Remove");
			if (button != null)
				button.Visible = false;
			button = FindControl(form, typeof(Button), "upButton", "Up");
			if (button != null)
				button.Click += new EventHandler(OnUpButtonClick);
			button = FindControl(form, typeof(Button), "downButton", "Dn");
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
