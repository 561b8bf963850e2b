using System;
using System.ComponentModel;

namespace C1.Win.C1ChartBase
{
	/// <summary>
	/// Used by the XtraDesigner and Designer to convert an object of one type to another.
	/// </summary>
	public class c1ChartTypeConverter : ExpandableObjectConverter
	{

		/// <summary>
		/// Converts the given value object to the specified destination type using
		/// the specified context and arguments.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="sourceType">The type you wish to convert to</param>
		/// <returns><c>true</c> if this converter can perform the conversion</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Refusing string conversion keeps the grid from offering text editing for the object.
			// Only expansion into its sub-properties stays available.
			if (sourceType.Equals(typeof(System.String)))
				return false;
			return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Converts the given value object to the specified destination type using
		/// the specified context and arguments.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="type">The type you wish to convert to</param>
		/// <returns><c>true</c> if this converter can perform the conversion</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
		{
			// Returning false for string keeps the grid from showing the converted text as an
			// editable value.
			if (type.Equals(typeof(System.String)))
				return false;
			return base.CanConvertTo(context, type);
		}

		/// <summary>
		/// Returns true only when both context and attrs are non-null and attrs holds a
		/// BrowsableAttribute whose Browsable is true. A null context or null attrs always yields
		/// false.
		/// </summary>
		protected internal virtual bool isBrowsable(ITypeDescriptorContext context, Attribute[] attrs)
		{
			bool browsable = false;
			if (context != null && attrs != null)
			{				
				foreach (Attribute attr in attrs)
				{
					if (attr is BrowsableAttribute)
					{
						BrowsableAttribute battr = (BrowsableAttribute)attr;
						if (battr.Browsable)
						{
							browsable = true;
							break;
						}
					}
				}
			}
			return browsable;
		}
	}
}
