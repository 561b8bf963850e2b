namespace C1.Win.C1Chart.Designer
{
	using System;

	/// <summary>
	/// Whether the chart's design-time dialogs show a property; false hides it there while the
	/// property grid still shows it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class DesignerVisibleAttribute : Attribute
	{
		private bool visible;

		public DesignerVisibleAttribute(bool visible)
		{
			this.visible = visible;
		}

		/// <summary>
		/// True when the dialogs show the property.
		/// </summary>
		public bool Visible
		{
			get { return visible; }
		}
	}
}
