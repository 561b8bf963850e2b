namespace C1.Win.C1Chart
{
	using System;
	using System.ComponentModel;
	using System.Globalization;

	/// <summary>
	/// Shows a fill style in the property grid as its fill type, expandable into its properties.
	/// </summary>
	internal class FillStyleConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			FillStyle fill = value as FillStyle;
			if (fill != null && destinationType == typeof(string))
				return fill.FillType.ToString();
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
