namespace C1.Win.C1ChartBase
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	/// <summary>
	/// Edits a flags enum value with a drop-down list of check boxes, one per single-bit flag.
	/// </summary>
	internal class FlagEditor : UITypeEditor
	{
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
		/// Shows the flags of the value's enum, those set in the value checked, and returns the
		/// flags checked when the list closes.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context == null || context.Instance == null || provider == null || value == null)
				return value;
			IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
				return value;
			Type type = value.GetType();
			long bits = Convert.ToInt64(value);
			CheckedListBox box = new CheckedListBox();
			box.BorderStyle = BorderStyle.None;
			box.CheckOnClick = true;
			foreach (object flag in Enum.GetValues(type))
			{
				long bit = Convert.ToInt64(flag);
				// Only single bits are listed; combinations and zero are left out.
				if (bit != 0 && (bit & (bit - 1)) == 0)
					box.Items.Add(flag, (bits & bit) != 0);
			}
			service.DropDownControl(box);
			long result = bits;
			for (int i = 0; i < box.Items.Count; i++)
			{
				long bit = Convert.ToInt64(box.Items[i]);
				if (box.GetItemChecked(i))
					result |= bit;
				else
					result &= ~bit;
			}
			return Enum.ToObject(type, result);
		}
	}
}
