namespace C1.Win.C1ChartBase
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	/// <summary>
	/// Edits an enum value with a drop-down list of names; subclasses choose the names and how
	/// a name maps to a value.
	/// </summary>
	public class BaseEnumEditor : UITypeEditor
	{
		private IWindowsFormsEditorService service;
		private Type enumType;

		/// <summary>
		/// A drop-down when there is an instance to edit.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.DropDown;
			return base.GetEditStyle(context);
		}

		/// <summary>
		/// Shows the list with the current value selected and returns the value of the name
		/// clicked, or the value given when none is.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context == null || context.Instance == null || provider == null || value == null)
				return value;
			service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
				return value;
			enumType = value.GetType();
			ListBox box = new ListBox();
			box.BorderStyle = BorderStyle.None;
			FillListBox(box, context);
			box.SelectedIndex = box.Items.IndexOf(stringFromObject(value));
			box.Click += new EventHandler(OnListClick);
			service.DropDownControl(box);
			if (box.SelectedItem == null)
				return value;
			return objectFromString((string)box.SelectedItem);
		}

		private void OnListClick(object sender, EventArgs e)
		{
			service.CloseDropDown();
		}

		/// <summary>
		/// Fills the list with the names of the edited value's enum.
		/// </summary>
		protected virtual void FillListBox(ListBox box, ITypeDescriptorContext context)
		{
			box.Items.AddRange(Enum.GetNames(enumType));
		}

		/// <summary>
		/// The value of a name of the edited value's enum.
		/// </summary>
		protected virtual object objectFromString(string s)
		{
			return Enum.Parse(enumType, s);
		}

		/// <summary>
		/// The name of a value.
		/// </summary>
		protected virtual string stringFromObject(object o)
		{
			return o.ToString();
		}
	}
}
