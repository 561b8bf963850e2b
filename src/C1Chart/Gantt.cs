using System.ComponentModel;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Defines the propeties for a gantt chart.
	/// </summary>
	[TypeConverter(typeof(TypeConverter))]
	public class Gantt : c1SpecialData
	{
		/// <summary>
		/// These defaults (Series labels, no symbols, width 50) must match the DefaultValue
		/// attributes and IsDefault.
		/// </summary>
		private AxisLabelsSourceEnum _alsource = AxisLabelsSourceEnum.Series;
		private bool _symbols = false;
		private int _barwidth = 50;

		#region construction/destruction
		internal Gantt():base()
		{}
		internal Gantt(ChartGroup parent):base(parent)
		{}
		#endregion construction/destruction

		#region object model code
		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct == Chart2DTypeEnum.Gantt;
		}

		/// <summary>
		/// Gets or sets the percentage that each bar occupies.
		/// </summary>
        [LocalizationText("Gets or sets the percentage that each bar occupies."),
        DefaultValue(50),
		RefreshProperties(RefreshProperties.Repaint)]
        public int Width
		{
			get
			{
				return _barwidth;
			}
			set
			{
				// The bar width is a percentage clamped to the range 0 to 100, and a redraw
				// happens only on an actual change.
				if(SetIntProperty(ref _barwidth, value, 0, 100))
					NotifyChanges();
			}
		}

		/// <summary>
		/// Gets or sets the source of x-axis labels for a Gantt chart.
		/// </summary>
		[LocalizationText("Gets or sets the source of x-axis labels for a Gantt chart."),
		DefaultValue(AxisLabelsSourceEnum.Series),
		RefreshProperties(RefreshProperties.Repaint)]
		public AxisLabelsSourceEnum AxisLabelsSource
		{
			get
			{
				return _alsource;
			}
			set
			{
				// Only a real change of label source notifies the chart.
				if(value != _alsource)
				{
					_alsource = value;
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the symbols are shown in a Gantt chart.
		/// </summary>
		[LocalizationText("Gets or sets whether the symbols are shown in a Gantt chart."),
		DefaultValue(false),
		RefreshProperties(RefreshProperties.Repaint)]
		public bool ShowSymbols
		{
			get
			{
				return _symbols;
			}
			set
			{
				if(value != _symbols)
				{
					_symbols = value;
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// True only when all three settings still hold their initial values.
		/// </summary>
		internal override bool IsDefault
		{
			get
			{
				return _barwidth == 50 && _alsource == AxisLabelsSourceEnum.Series && !_symbols;
			}
		}

		#endregion object model code

		#region c1ChartToString type converter
		/// <summary>
		///Converts the Gantt object to and from a string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class TypeConverter : C1.Win.C1ChartBase.c1ChartToStringTypeConverter
		{
			/// <summary>
			/// Returns a Gantt object created from the specified string.
			/// </summary>
			/// <param name="obj">The context object.</param>
			/// <param name="str">A string representing the Gantt.</param>
			/// <returns>A Gantt object.</returns>
			protected override object ObjFromString(object obj, string str)
			{
				// The Gantt instance is created before parsing so that the string fills this type.
				object p = CreateContextObject(obj, typeof(Gantt));
				return base.ObjFromString(p, str);
			}
		}
		#endregion c1ChartToString type converter
	}
}
