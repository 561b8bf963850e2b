using System;
using System.ComponentModel;
using C1.Win.C1ChartBase;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Defines the settings for the Bubble chart.
	/// </summary>
	[TypeConverter(typeof(TypeConverter))]
	public class Bubble : c1SpecialData
    {
        /// <summary>
        /// The ceiling that both size setters clamp to; no size may exceed 10000.
        /// </summary>
        private static float defaultMaxSize = 10000;
        private BubbleMethodEnum _encodingMethod = BubbleMethodEnum.Diameter;
        private float _xsizeMin = 5;
        private float _xsizeMax = 20;
		
		internal Bubble():base()
		{}

		internal Bubble(ChartGroup parent):base(parent)
		{}

		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct == Chart2DTypeEnum.Bubble;
		}

		/// <summary>
		/// Gets or sets the method used for calculating bubble size in a
		/// bubble chart.
		/// </summary>
		[LocalizationText("Gets or sets the method used for calculating bubble size in a bubble chart."),
		RefreshProperties(RefreshProperties.Repaint)]
		public BubbleMethodEnum EncodingMethod
		{
			get
			{
				return  _encodingMethod;
			}
			set
			{					
				_encodingMethod = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Gets or sets the minimum bubble size in a  bubble chart
		/// </summary>
        [LocalizationText("Gets or sets the minimum bubble size in a bubble chart"),
		RefreshProperties(RefreshProperties.Repaint)]
        public float MinimumSize
		{
			get
			{
				return _xsizeMin;
			}
			set
			{
                // Clamps to the range 0 to 10000, for example -3 becomes 0 and 12000 becomes
                // 10000. The maximum size is not compared, so the minimum can end up above it.
                _xsizeMin = value;
                if(_xsizeMin<0)
                    _xsizeMin = 0;
                else
                {
                    if(_xsizeMin>defaultMaxSize)
                        _xsizeMin = defaultMaxSize;
                }
				NotifyChanges();
			}
		}
		
		///<summary>
		/// Gets or sets the maximum bubble size in a bubble chart
		///</summary>
        [LocalizationText("Gets or sets the maximum bubble size in a bubble chart"),
		RefreshProperties(RefreshProperties.Repaint)]
        public float MaximumSize
		{
			get
			{
				return _xsizeMax;
			}
			set
			{
                // Given the same clamp as MinimumSize, 0 to 10000.
                _xsizeMax = value;
                if (_xsizeMax < 0)
                    _xsizeMax = 0;
                else
                {
                    if (_xsizeMax > defaultMaxSize)
                        _xsizeMax = defaultMaxSize;
                }
				NotifyChanges();
			}
		}

        /// <summary>
        /// The size spread, maximum minus minimum; with the defaults 20 - 5 = 15. It goes negative
        /// when the minimum is larger than the maximum.
        /// </summary>
        internal float _bubSizeDiff
        {
            get { return this._xsizeMax - this._xsizeMin; }
        }

		#region default implementations
		internal override bool IsDefault
		{
			get
			{
				// This is an exact float comparison against the initial values 5 and 20.
				return _encodingMethod == BubbleMethodEnum.Diameter && _xsizeMin == 5 && _xsizeMax == 20;
			}
		}
		#endregion default implementations

		#region c1ChartTo String type converter

		/// <summary>
		///Converts the Bubble object to and from a string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class TypeConverter : C1.Win.C1ChartBase.c1ChartToStringTypeConverter
		{
			/// <summary>
			/// Returns a Bubble object created from the specified string.
			/// </summary>
			/// <param name="obj">The context object.</param>
			/// <param name="str">A string representing the Bubble.</param>
			/// <returns>A Bubble object.</returns>
			protected override object ObjFromString(object obj, string str)
			{
				// The Bubble is created before parsing so that the string fills this type.
				object p = CreateContextObject(obj, typeof(Bubble));
				return base.ObjFromString(p, str);
			}
		} 
		#endregion
	}
}
