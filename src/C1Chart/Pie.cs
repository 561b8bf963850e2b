using System.ComponentModel;
using C1.Util.Localization;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// The settings to be applied to the rim of a pie chart.
	/// </summary>
	[TypeConverter(typeof(TypeConverter))]
	public class Pie:c1SpecialData
	{
		/// <summary>
		/// Stored in degrees; the Start setter wraps it with value % 360, so 370 becomes 10 while
		/// -30 stays -30, since the C# remainder keeps the sign.
		/// </summary>
		internal int StartAngle;
		internal int OtherOffsetValue;
		internal int InnerRadiusValue;

		#region object model code

		/// <summary>
		/// Initializes a new instance of the <see cref="Pie"/> class.
		/// </summary>
		public Pie():base()
		{}

		internal Pie(ChartGroup parent):base(parent)
		{}

		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct == Chart2DTypeEnum.Pie;
		}

		/// <summary>
		/// Gets or sets the starting angle of the first Pie slice.  The angle is 
		/// measured in degrees.
		/// </summary>
		[LocalizationText("Gets or sets the starting angle of the first Pie slice.  The angle is measured in degrees."),
		RefreshProperties(RefreshProperties.Repaint)]
		public int Start
		{
			get
			{
				return StartAngle;
			}
			set
			{
				// SetIntProperty is given 0 and value % 360 as its bounds, so the upper bound
				// moves with the value itself. A true result means the field changed and the chart
				// must redraw.
				if (SetIntProperty(ref StartAngle, value, 0, value % 360))
					NotifyChanges();
			}
		}

		///<summary>
		/// Gets or sets the offset value used to vary diameter of the pie within the charting area.
		///</summary>
        [LocalizationText("Gets or sets the offset value used to vary diameter of the pie within the charting area."),
        RefreshProperties(RefreshProperties.Repaint)]
        public int OtherOffset
		{
			get
			{
				return OtherOffsetValue;
			}
			set
			{
				// The offset is held between 0 and 100 by SetIntProperty, and a redraw happens
				// only when it reports a change.
				if (SetIntProperty(ref OtherOffsetValue, value, 0, 100))
                    NotifyChanges();
			}
		}

		///<summary>
		/// Gets or sets the inner radius used for doughnut charts.
		///</summary>
		[LocalizationText("Gets or sets the inner radius used for doughnut charts."),
		RefreshProperties(RefreshProperties.Repaint)]
		public int InnerRadius
		{
			get
			{
				return InnerRadiusValue;
			}
			set
			{
				// The inner radius is held between 0 and 90 rather than 100.
				if (SetIntProperty(ref InnerRadiusValue, value, 0, 90))
					NotifyChanges();
			}
		}

		/// <summary>
		/// Must match the field defaults of zero; a mismatch would keep default pies from being
		/// recognised as default.
		/// </summary>
		internal override bool IsDefault
		{
			get
			{
				return StartAngle == 0 && OtherOffsetValue == 0 && InnerRadiusValue == 0;
			}
		}

		#endregion

		#region c1ChartToString type converter

		/// <summary>
		///Converts the Pie object to and from a string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class TypeConverter : C1.Win.C1ChartBase.c1ChartToStringTypeConverter
		{
			/// <summary>
			/// Returns a Pie object created from the specified string.
			/// </summary>
			/// <param name="obj">The context object.</param>
			/// <param name="str">A string representing the Pie.</param>
			/// <returns>A Pie object.</returns>
			protected override object ObjFromString(object obj, string str)
			{
				// The context object is created as a Pie first, so the base parser fills a Pie and
				// never a plain c1SpecialData.
				object p = CreateContextObject(obj, typeof(Pie));
				return base.ObjFromString(p, str);
			}
		} 
		#endregion
	}
}
