using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1ChartBase;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
    /// <summary>
    /// Collection of C1Chart title values and the related text drawn on top of the chart.
    /// </summary>
    [TypeConverter(typeof(c1ChartTypeConverter))]public class Title
	{
		#region Local Storage

		/// <summary>
		/// This is the underlying title that every property forwards to. Title keeps only the
		/// cached style wrapper.
		/// </summary>
		internal	baseChartTitle	chartTitle;
		private		Style			m_ChartStyle;

		#endregion

		internal Title()
		{
			// A title built this way has no style and no rectangle. Its Image returns null and
			// ignores writes.
			chartTitle = new baseChartTitle((baseChartStyle)null, (iChartRect)null);
		}

		internal Title(baseChartTitle title)
		{
			chartTitle = title;
		}

		/// <summary>
		/// This passes null through, so a missing title gives null, not a wrapper.
		/// </summary>
		internal static Title FromChartTitle(baseChartTitle m_Title)
		{
			return m_Title == null ? null : new Title(m_Title);
		}

		#region Properties

		/// <summary>
		/// To get/set the general position of the title.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the general positioning of the object")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[XmlAttribute()]
		public CompassEnum Compass
		{
			get { return (CompassEnum)chartTitle.Compass; }
			set { chartTitle.Compass = (C1.Win.C1ChartBase.CompassEnum)value; }
		}

		/// <summary>
		/// To get/set the exact location of the text in pixels.
		/// This property takes presedence over the Compass property.
		/// This value will actually copy into the LocationDefault property.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[C1.Util.Localization.LocalizationText("Gets or sets the location of the object in chart control client coordinates.  Modifying this value will change LocationDefault")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Point Location
		{
			get
			{
				// A coordinate of -1 in LocationDefault means "auto-position on this axis".
				Point pt = chartTitle.LocationDefault;
				int x = pt.X;
				int y = pt.Y;
				// If either axis is fixed, the fixed values are merged with the computed ones. For
				// example, LocationDefault (-1, 40) with a computed Location of (10, 20) gives
				// (10, 40).
				if(x != -1 || y != -1)
				{
					if(x == -1)x = chartTitle.Location.X;
					if(y == -1)y = chartTitle.Location.Y;
					return new Point(x,y);
				}
				else
				{
					// Both axes are automatic, so the computed location is returned as is.
					return chartTitle.Location;
				}
			}
			// The setter writes the computed Location, not LocationDefault. Reading back can still
			// return LocationDefault values on any axis that is not -1.
			set { chartTitle.Location = value; }
		}

		/// <summary>
		/// To get/set the exact size of the text in pixels.
		/// This value will actually copy into the SizeDefault property.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[C1.Util.Localization.LocalizationText("Gets or sets the size of the object in chart control client coordinates.  Modifying this value will change SizeDefault.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Size Size
		{
			get { return (chartTitle.Size); }
			set { chartTitle.Size = value; }
		}

		/// <summary>
		/// Use this property to get/set exact copy of the location default in pixels.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[XmlAttribute]
		[C1.Win.C1Chart.Designer.DesignerVisible(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the default location of the object.  Negative values will allow autopositioning.")]
		public Point LocationDefault
		{
			get { return chartTitle.LocationDefault; }
			set { chartTitle.LocationDefault = value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeLocationDefault()
		{	
			Point pt=chartTitle.LocationDefault;
			// The default is persisted if either axis is fixed. Only (-1, -1), the value
			// ResetLocationDefault writes, counts as unset.
			return pt.X!=-1 || pt.Y!=-1;
		}
		/// <summary>
		/// Resets the title's Location.
		/// </summary>
		public void ResetLocationDefault()
		{		
			chartTitle.LocationDefault = new Point(-1,-1);
		}
		/// <summary>
		/// Use this property to get/set exact copy of the size default in pixels.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[XmlAttribute]
		[C1.Win.C1Chart.Designer.DesignerVisible(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the default size of the object.  Negative values will allow autopositioning.")]
		public Size SizeDefault
		{
			get { return chartTitle.SizeDefault; }
			set { chartTitle.SizeDefault = value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeSizeDefault()
		{	
			Size sz=chartTitle.SizeDefault;
			// This mirrors LocationDefault: -1 on both dimensions means automatic size and is not
			// persisted.
			return sz.Width!=-1 || sz.Height!=-1;
		}
		/// <summary>
		/// Resets the title's size.
		/// </summary>
		public void ResetSizeDefault()
		{		
			chartTitle.SizeDefault = new Size(-1,-1);
		}

		/// <summary>
		/// To get/set the primary text of the object.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the primary text of the object")]
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string Text
		{
			get { return chartTitle.Text; }
			set { chartTitle.Text = value; }
		}

		/// <summary>
		/// To get the object style.  An object's style usually inherits from its parent object.
		/// </summary>
		/// <remarks>
		/// To set the object style, access its properties.
		/// </remarks>
		[C1.Util.Localization.LocalizationText("Gets the object style.  A object's style usually inherits from its parent object ")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Style Style
		{
			get 
			{
				// The wrapper is created on first access and then cached, so callers always get
				// the same Style instance. It stays null if the underlying style is null.
				if(m_ChartStyle == null)
					m_ChartStyle = Win.C1Chart.Style.FromChartStyle(chartTitle.Style);
				return m_ChartStyle;
			}
		}

		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeStyle() { return chartTitle.Style.ShouldSerialize(); }

		/// <summary>
		/// Resets the title's style.
		/// </summary>
		public void ResetStyle() { chartTitle.Style.Reset(); }

		/// <summary>
		/// To get/set whether the title is visible.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the object visibility")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(true)]
		[XmlAttribute]
		public bool Visible
		{
			get { return chartTitle.Visible; }
			set { chartTitle.Visible = value; }
		}

		/// <summary>
		/// The text that is shown if the user pauses the cursor on this
		/// object.  This can be rich text.  See MSDN for BalloonTip for more details, or the 
		/// Label Help Sample on how to create and set this property.
		/// </summary>
		/// Note that this is different from the Rtf property.
		[DefaultValue("")]
		[C1.Util.Localization.LocalizationText("Gets or sets the tooltip text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string TooltipText
		{
			get { return chartTitle.TooltipText; }
			set { chartTitle.TooltipText = value; }
		}

		/// <summary>
		/// Use this property to get/set the chart text using Rich Text Format.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the formatted text.")]
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(false)]
        public string Rtf
        {
            get { return chartTitle.Rtf; }
            set {chartTitle.Rtf = value; }
        }

		/// <summary>
		/// Get a Color/Font Text string used within the RTF to
		/// create another RTF string.
		/// </summary>
		public void AppendRtfText(string Text, Color Color)
		{
			// The current font comes from the title's style. This assumes Style is not null.
			chartTitle.AppendStyledText(Text, Color, Style.Font);
		}

		/// <summary>
		/// Get a Color/Font Text string used within the RTF to
		/// create another RTF string.
		/// </summary>
		public void AppendRtfText(string Text, Font Font)
		{
			// The current fore color comes from the title's style, which must not be null.
			chartTitle.AppendStyledText(Text, Style.ForeColor, Font);
		}

		/// <summary>
		/// Get a Color/Font Text string used within the RTF to
		/// create another RTF string.
		/// </summary>
		public void AppendRtfText(string Text, Color Color, Font Font)
		{
			chartTitle.AppendStyledText(Text, Color, Font);
		}

		/// <summary>
		/// Get a Color/Font Text string used within the RTF to
		/// create another RTF string.
		/// </summary>
		public void AppendRtfText(string Text, Color Color, Font Font, HorizontalAlignment Align)
		{
			// This is the only overload that carries an alignment, so it goes through a separate
			// append routine.
			chartTitle.AppendAlignedText(Text, Color, Font, Align);
		}

		/// <summary>
		/// To get/set the Image displayed in the title, if applicable.  This is part of the chart style!
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the image.")]
		[System.ComponentModel.DefaultValue(null)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Image Image
		{
			get 
			{
				// This reads the title's style field directly, not through Style, so a missing
				// style gives a null image instead of an exception.
				baseChartStyle cs = this.chartTitle.m_ChartStyle;
				return (cs == null) ? null : cs.Image;
			}
			set 
			{
				baseChartStyle cs = this.chartTitle.m_ChartStyle;
				// When the title has no style the assignment is dropped without notice.
				if(cs != null)cs.Image = value; 
			}
		}
		#endregion
	}
}
