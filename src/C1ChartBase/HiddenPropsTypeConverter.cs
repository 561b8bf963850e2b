/*
 * Hides selected properties from a designer's property list. An object opts in with a
 * GetHiddenProperties method, public or not, that returns the names to drop. The converter finds
 * that method by reflection and filters the object's normal descriptors by name. In every other
 * case it falls back to the base converter.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace C1.Win.C1ChartBase
{
	/// <summary>
	/// HiddenPropsTypeConverter
	/// </summary>
	public class HiddenPropsTypeConverter : c1ChartTypeConverter
	{
		/// <summary>
		/// GetProperties method
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attrs)
		{
			if(isBrowsable(context, attrs) && value != null)
			{
				System.Reflection.BindingFlags bindingAttr = (System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.NonPublic);
				// Only an instance method with exactly this name is found; a static one, or one
				// returning another type, is ignored.
				System.Reflection.MethodInfo mi = value.GetType().GetMethod("GetHiddenProperties",bindingAttr);
				if(mi != null && mi.ReturnType == typeof(string[])){
					string[] ss = (string[])mi.Invoke(value, null);
					// A null or empty name list falls through to the base result; the names are
					// matched exactly and case-sensitively by Array.IndexOf.
					if(ss != null && ss.Length > 0){
						PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);
						PropertyDescriptorCollection pds = TypeDescriptor.GetProperties(value, attrs);
						foreach(PropertyDescriptor pd in pds){
							if(Array.IndexOf(ss, pd.Name) < 0){
								pdc.Add(pd);
							}
						}
						return pdc;
					}
				}
			}
			return base.GetProperties (context, value, attrs);
		}

		/// <summary>
		/// GetPropertiesSupported
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
