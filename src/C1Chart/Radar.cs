using System;
using System.ComponentModel;
using C1.Win.C1ChartBase;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Defines the settings for a C1Chart Radar chart.
	/// </summary>
	[TypeConverter(typeof(TypeConverter))]
	public class Radar : Circular
	{
		private bool _filled = false;

		#region object model code
		internal Radar()
		{}
		internal Radar(ChartGroup parent):base(parent)
		{}

		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct == Chart2DTypeEnum.Radar;
		}

		///<summary>
		/// Gets or sets whether Radar charts should be filled.
		///</summary>
        [LocalizationText("Gets or sets whether Radar charts should be filled."),
		RefreshProperties(RefreshProperties.Repaint)]
        public bool Filled
		{
			get
			{
				return _filled;
			}
			set
			{
				// Redraws on every assignment, even when the value is the same.
				_filled = value;
				NotifyChanges();
			}
		}

		#region default implementations
		internal override bool IsDefault
		{
			get
			{
				// Adds the Radar flag (default false) to the Circular defaults.
				return base.IsDefault && !_filled;
			}
		}
		#endregion default implementations

		#endregion object model code

		#region c1ChartTo String type converter

		/// <summary>
		///Converts the Radar object to and from a string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class TypeConverter : C1.Win.C1ChartBase.c1ChartToStringTypeConverter
		{
			/// <summary>
			/// Returns a Radar object created from the specified string.
			/// </summary>
			/// <param name="obj">The context object.</param>
			/// <param name="str">A string representing the Radar.</param>
			/// <returns>A Radar object.</returns>
			protected override object ObjFromString(object obj, string str)
			{
				// The Radar is created before parsing so that the string fills this type.
				object p = CreateContextObject(obj, typeof(Radar));
				return base.ObjFromString(p, str);
			}
		} 
		#endregion

	}
}
