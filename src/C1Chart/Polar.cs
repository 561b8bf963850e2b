using System;
using System.ComponentModel;
using System.Xml.Serialization;
using C1.Win.C1ChartBase;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	///<summary>
	/// Defines the settings for a C1Chart Polar chart.
	///</summary>
	[TypeConverter(typeof(TypeConverter))]
	public class Polar : Circular
	{
		/// <summary>
		/// Annotations start out true, and IsDefault treats true as the default.
		/// </summary>
		private bool _annotation = true;

		#region object model code
		internal Polar():base()
		{}
		internal Polar(ChartGroup parent):base(parent)
		{}

		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct == Chart2DTypeEnum.Polar;
		}

		///<summary>
		/// Gets or sets whether polar charts measured in radians
		/// should be annotated with Pi rations.
		///</summary>
        [LocalizationText("Gets or sets whether polar charts measured in radians should be annotated with Pi rations."),
		RefreshProperties(RefreshProperties.Repaint)]
        public bool PiRatioAnnotations
		{
			get
			{
				return _annotation;
			}
			set
			{
				// Assigns and redraws on every set, even when the value is unchanged.
				_annotation = value;
				NotifyChanges();
			}
		}

		internal override bool IsDefault
		{
			// Combines the Circular defaults with the Polar annotation flag.
			get{return base.IsDefault && _annotation;}
		}

		#endregion object model code

		#region c1ChartTo String type converter

		/// <summary>
		///Converts the Polar object to and from a string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class TypeConverter : C1.Win.C1ChartBase.c1ChartToStringTypeConverter
		{
			/// <summary>
			/// Returns a Polar object created from the specified string.
			/// </summary>
			/// <param name="obj">The context object.</param>
			/// <param name="str">A string representing the Polar.</param>
			/// <returns>A Polar object.</returns>
			protected override object ObjFromString(object obj, string str)
			{
				// The Polar is created before parsing so that the string fills this type.
				object p = CreateContextObject(obj, typeof(Polar));
				return base.ObjFromString(p, str);
			}
		} 
		#endregion
	}
}
