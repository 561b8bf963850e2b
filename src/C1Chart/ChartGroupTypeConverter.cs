using System;
using System.ComponentModel;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Defines a TypeConverter for the ChartGroup object.
	/// </summary>
	internal class ChartGroupTypeConverter : c1ChartTypeConverter
	{
		/// <summary>
		/// These names must equal the ChartGroup property names, because only the entry for the
		/// current chart type is kept and the other listed properties are hidden.
		/// </summary>
		private static string[] _chartTypeObjectNames = { "Bar", "Bubble", "HiLoData", "Pie", "Polar", "Radar", "Gantt", "Histogram" };


		private bool InArray(string str)
		{
			foreach(string arrStr in _chartTypeObjectNames)
			{
				if(arrStr.Equals(str))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Candle and HiLoOpenClose both map to HiLoData. Any other type gives an empty string, so
		/// every listed settings property is hidden for it.
		/// </summary>
		private string GetChartTypeObjectNamer(Chart2DTypeEnum ct)
		{
			switch(ct)
			{
				case Chart2DTypeEnum.Bar: return "Bar";
				case Chart2DTypeEnum.Gantt: return "Gantt";
				case Chart2DTypeEnum.Bubble: return "Bubble";
                case Chart2DTypeEnum.Candle:
                case Chart2DTypeEnum.HiLoOpenClose: return "HiLoData";
				case Chart2DTypeEnum.Histogram: return "Histogram";
				case Chart2DTypeEnum.Pie: return "Pie";
				case Chart2DTypeEnum.Polar: return "Polar";
				case Chart2DTypeEnum.Radar: return "Radar";
				default: return string.Empty;
			}
		}

		#region TypeConverter implementation
		/// <summary>
		/// Retrieves the properties of the ChartGroup object
		/// </summary>
		/// <param name="context"></param>
		/// <param name="value"></param>
		/// <param name="attributes">tricky part: we need to be careful of 
		/// the browsable attribute. this function gets called by designer
		/// and displayintellitypepropertyattribute() with the non-browsable
		/// attribute.</param>
		/// <returns></returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			if(context != null)
			{
			// The filtered list is built only when a Browsable(true) attribute is passed in; in
			// every other case the base converter's full list is returned.
			bool browsable = false;
			if(attributes != null)
				foreach(Attribute attr in attributes)
				{
					BrowsableAttribute ra = attr as BrowsableAttribute;
					if(ra != null)
					{
						if(ra.Browsable)
						{
							browsable = true;
							break;
						}
					}
				}

			if(browsable)
			{
				ChartGroup p = null;
				if(value is ChartGroup)
				{
					p = (ChartGroup)value;
					if(p != null)
					{
						PropertyDescriptorCollection ret = new PropertyDescriptorCollection(null);
						PropertyDescriptorCollection PDC = TypeDescriptor.GetProperties(value, attributes);
						string str = GetChartTypeObjectNamer(p.ChartType);
						foreach(PropertyDescriptor itm in PDC)
						{
							// Is100Percent is shown only while the group is stacked.
							if(itm.Name == "Is100Percent")
							{
								if(p._isStacked)
									ret.Add(itm);
							}
							else
							{
								// Properties not in the name list always stay, and a listed
								// property stays only when it matches the current chart type.
								if(itm.Name.Equals(str) || !InArray(itm.Name))
									ret.Add(itm);
							}
						}
						return ret;
					}
				}
			}
			}
			// just return the default of base class
			return base.GetProperties(context, value, attributes);
		}

		/// <summary>
		/// Returns whether this object supports properties
		/// </summary>
		/// <param name="context">A <see cref="ITypeDescriptorContext"/></param>
		/// <returns>Always returns true</returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		#endregion TypeConverter implementation
	}

}
