namespace C1.Win.C1Chart.Designer
{
	using System;

	/// <summary>
	/// Marks whether the chart's design-time dialogs are meant to show a property; nothing in
	/// the library reads it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class DesignerVisibleAttribute : Attribute
	{
		public DesignerVisibleAttribute(bool visible)
		{
		}
	}
}
