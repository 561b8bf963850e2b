namespace C1.Util.VisualEffects
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	/// <summary>
	/// Edits a number of the visual effects with a drop-down track bar over the range of the
	/// property's ValueRange attribute (0 to 1 without one).
	/// </summary>
	internal class TrackBarValueEditor : UITypeEditor
	{
		/// <summary>
		/// The number of track bar steps over the range.
		/// </summary>
		private const int Steps = 100;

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
		/// Shows the track bar at the value and returns the value it is left at, in the type of
		/// the value given.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context == null || context.Instance == null || provider == null || value == null)
				return value;
			IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
				return value;
			double min = 0, max = 1;
			ValueRangeAttribute range = context.PropertyDescriptor == null ? null :
				(ValueRangeAttribute)context.PropertyDescriptor.Attributes[typeof(ValueRangeAttribute)];
			if (range != null)
			{
				min = range.Minimum;
				max = range.Maximum;
			}
			TrackBar bar = new TrackBar();
			bar.Minimum = 0;
			bar.Maximum = Steps;
			bar.TickFrequency = Steps / 10;
			double start = Convert.ToDouble(value);
			bar.Value = (int)Math.Round(Math.Max(0, Math.Min(1, (start - min) / (max - min))) * Steps);
			int startStep = bar.Value;
			service.DropDownControl(bar);
			// A bar left where it was keeps the value as it was, unrounded.
			if (bar.Value == startStep)
				return value;
			double result = min + (max - min) * bar.Value / Steps;
			if (value is int)
				return (int)Math.Round(result);
			return Convert.ChangeType(result, value.GetType());
		}
	}
}
