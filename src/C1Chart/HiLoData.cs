using System;
using System.ComponentModel;
using C1.Util.Localization;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Defines the HiLo or HiLoOpenClose chart settings.
	/// </summary>
	[TypeConverter(typeof(TypeConverter))]
	public class HiLoData : c1SpecialData
	{
		/// <summary>
		/// All flags except _fulllength start out true, and IsDefault relies on exactly these
		/// starting values.
		/// </summary>
		private bool _fulllength = false;
		private bool _open = true;
		private bool _close = true;
		/// <summary>
		/// This field backs FillTransparent, so true means open candles are transparent.
		/// </summary>
		private bool _solid = true;
		private bool _falling = true;

		internal HiLoData()
		{}

		internal HiLoData(ChartGroup parent):base(parent)
		{}

		/// <summary>
		/// A single settings object serves both the HiLoOpenClose and the Candle chart types.
		/// </summary>
		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct== Chart2DTypeEnum.HiLoOpenClose || ct == Chart2DTypeEnum.Candle;
		}

		///<summary>
		/// Gets or sets whether the opening value is shown in a Hi-Lo-Open-Close chart
		///</summary>
        [LocalizationText("Gets or sets whether the opening value is shown in a Hi-Lo-Open-Close chart"),
		RefreshProperties(RefreshProperties.Repaint)]
        public bool ShowOpen
		{
			get{return _open;}
			set
			{
				// Unlike the Bar setters, there is no equality check, so every assignment redraws
				// even when the value is the same.
				_open = value;
				NotifyChanges();
			}
		}

		///<summary>
		/// Gets or sets whether the closing value is shown in a Hi-Lo-Open-Close chart
		///</summary>
        [LocalizationText("Gets or sets whether the closing value is shown in a Hi-Lo-Open-Close chart"),
		RefreshProperties(RefreshProperties.Repaint)]
        public bool ShowClose
		{
			get{return _close;}
			set
			{
				_close = value;
				NotifyChanges();
			}
		}


		///<summary>
		/// Gets or sets whether the opening and closing values of a Hi-Lo-Open-Close
		/// chart are represented by a horizontal line on both sides of the Hi-Lo bar
		///</summary>
        [LocalizationText("Gets or sets whether the opening and closing values of a Hi-Lo-Open-Close chart are represented by a horizontal line on both sides of the Hi-Lo bar"),
		RefreshProperties(RefreshProperties.Repaint)]
        public bool FullWidth
		{
			get{return _fulllength;}
			set
			{
				_fulllength = value;
				NotifyChanges();
			}
		}
        ///<summary>
        /// Gets or sets whether open candles are transparent (true) or filled
        /// with the series symbol color (false).
        ///</summary>
        [LocalizationText("Gets or sets whether open candles are transparent (true) or filled with the series symbol color (false)."),
		RefreshProperties(RefreshProperties.Repaint)]
        public bool FillTransparent
        {
            get { return _solid; }
            set
            {
                _solid = value;
                NotifyChanges();
            }
        }
        
        ///<summary>
        /// Gets or sets whether filled candles represent falling values (true) or rising values (false)
        ///</summary>
		[LocalizationText("Gets or sets whether filled candles represent falling values (true) or rising values (false)"),
		RefreshProperties(RefreshProperties.Repaint)]
        public bool FillFalling
        {
            get { return _falling; }
            set
            {
                _falling = value;
                NotifyChanges();
            }
        }


		/// <summary>
		/// Default is open and close shown, full width off, and both fill flags true.
		/// </summary>
		internal override bool IsDefault
		{
			get
			{
				return _open && _close && !_fulllength && _solid &&_falling;
			}
		}

		#region c1ChartTo String type converter

		/// <summary>
		///Converts the HiLoData object to and from a string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class TypeConverter : C1.Win.C1ChartBase.c1ChartToStringTypeConverter
		{
			/// <summary>
			/// Returns a HiLoData object created from the specified string.
			/// </summary>
			/// <param name="obj">The context object.</param>
			/// <param name="str">A string representing the HiLoData.</param>
			/// <returns>A HiLoData object.</returns>
			protected override object ObjFromString(object obj, string str)
			{
				// Creating the HiLoData first lets the base parser fill this specific type.
				object p = CreateContextObject(obj, typeof(HiLoData));
				return base.ObjFromString(p, str);
			}
		} 
		#endregion
	}
}
