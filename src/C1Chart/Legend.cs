using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using C1.Win.C1ChartBase;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
    /// <summary>
    /// Represents a legend that provides a symbol and text for each data series.
    /// </summary>
    [TypeConverter(typeof(c1ChartTypeConverter))]public class Legend
	{
		/// <summary>
		/// This is the underlying legend that every property forwards to. Legend keeps only the
		/// cached style wrapper.
		/// </summary>
		internal DataSeriesLegend chartLegend;
		private Style		m_ChartStyle;

		internal Legend()
		{
			// A legend built this way has no owner objects passed in.
			chartLegend = new DataSeriesLegend(null, null);
		}

		internal Legend(DataSeriesLegend legend)
		{
			chartLegend = legend;
		}

		/// <summary>
		/// This passes null through, so a missing legend gives null, not a wrapper.
		/// </summary>
		internal static Legend FromChartLegend(DataSeriesLegend m_Legend)
		{
			return m_Legend == null ? null : new Legend(m_Legend);
		}
		
		/// <summary>
		/// Get the Series that is found at the specified coordinates.
		/// </summary>
		/// <returns>True if the coordinate was on a series.</returns>
		public bool SeriesFromCoord(int XCoord, int YCoord, ref int GroupIndex, ref int SeriesIndex)
		{
			return chartLegend.HitTestSeries(XCoord, YCoord, ref GroupIndex, ref SeriesIndex);
		}

		/// <summary>
		/// Get the Rectangle that the given Series needs to occupy in Relative Client Coords.
		/// </summary>
		public Rectangle RectFromSeries(int GroupIndex, int SeriesIndex)
		{
			// The rectangle is in coordinates relative to the chart client area, as the summary
			// states.
			return chartLegend.GetSeriesRect(GroupIndex, SeriesIndex);
		}																				  

		#region Properties

		/// <summary>
		/// To get/set the general position of the legend.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the general positioning of the legend")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[XmlAttribute()]
		public CompassEnum Compass
		{
			get { return (CompassEnum)chartLegend.Compass; }
			set { chartLegend.Compass = (C1.Win.C1ChartBase.CompassEnum)value; }
		}

		/// <summary>
		/// To get/set the exact location of the legend in pixels.
		/// This property takes presedence over the Compass property.
		/// This value will actually copy into the LocationDefault property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[C1.Util.Localization.LocalizationText("Gets or sets the location of the legend in chart control client coordinates.  Modifying this value will change LocationDefault")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Point Location
		{
			get
			{
				// A coordinate of -1 in LocationDefault means "auto-position on this axis".
				Point pt = chartLegend.LocationDefault;
				int x = pt.X;
				int y = pt.Y;
				// If either axis is fixed, the fixed values are merged with the computed ones. For
				// example, LocationDefault (-1, 40) with a computed Location of (10, 20) gives
				// (10, 40).
				if(x != -1 || y != -1)
				{
					if(x == -1)x = chartLegend.Location.X;
					if(y == -1)y = chartLegend.Location.Y;
					return new Point(x,y);
				}
				else
				{
					// Both axes are automatic, so the computed location is returned as is.
					return chartLegend.Location;
				}
			}
			// The setter writes the computed Location, not LocationDefault. Reading back can still
			// return LocationDefault values on any axis that is not -1.
			set { chartLegend.Location = value; }
		}

		/// <summary>
		/// To get/set the exact size of the legend in pixels.
		/// This value will actually copy into the SizeDefault property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[C1.Util.Localization.LocalizationText("Gets or sets the size of the legend in chart control client coordinates.  Modifying this value will change SizeDefault.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Size Size
		{
			get { return (chartLegend.Size); }
			set { chartLegend.Size = value; }
		}

		/// <summary>
		/// Use this property to get/set exact copy of the location default in pixels.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[XmlAttribute]
		[C1.Util.Localization.LocalizationText("Gets or sets the default location of the legend.  Negative values will allow autopositioning.")]
		public Point LocationDefault
		{
			get { return chartLegend.LocationDefault; }
			set { chartLegend.LocationDefault = value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeLocationDefault()
		{	
			Point pt=chartLegend.LocationDefault;
			// The default is persisted if either axis is fixed. Only (-1, -1), the value
			// ResetLocationDefault writes, counts as unset.
			return pt.X!=-1 || pt.Y!=-1;
		}
		/// <summary>
		/// Resets the default location.
		/// </summary>
		public void ResetLocationDefault()
		{		
			chartLegend.LocationDefault = new Point(-1,-1);
		}
		/// <summary>
		/// Use this property to get/set exact copy of the size default in pixels.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1.Util.Localization.LocalizationText("Gets or sets the default size of the legend.  Negative values will allow autopositioning.")]
		[XmlAttribute]
		public Size SizeDefault
		{
			get { return chartLegend.SizeDefault; }
			set { chartLegend.SizeDefault = value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeSizeDefault()
		{	
			Size sz=chartLegend.SizeDefault;
			// -1 on both dimensions means automatic size and is not persisted.
			return sz.Width!=-1 || sz.Height!=-1;
		}
		/// <summary>
		/// Resets the default size.
		/// </summary>
		public void ResetSizeDefault()
		{		
			chartLegend.SizeDefault = new Size(-1,-1);
		}

		/// <summary>
		/// To get/set the primary text of the legend.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the primary text of the legend")]
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string Text
		{
			get { return chartLegend.Text; }
			set { chartLegend.Text = value; }
		}

		/// <summary>
		/// To get the legend style.  The legend style inherits from the C1Chart style.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets the legend style. The legend style inherits from the C1Chart style")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Style Style
		{
			get 
			{
				// The wrapper is created on first access and then cached, so callers always get
				// the same Style instance.
				if(m_ChartStyle == null)
					m_ChartStyle = Win.C1Chart.Style.FromChartStyle(chartLegend.Style);
				return m_ChartStyle;
			}
		}

		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeStyle() { return chartLegend.Style.ShouldSerialize(); }

		/// <summary>
		/// Resets the legend style.
		/// </summary>
		public void ResetStyle() { chartLegend.Style.Reset(); }

		/// <summary>
		/// To get/set whether the legend is visible.
		/// </summary>
		[XmlAttribute]
		[C1.Util.Localization.LocalizationText("Gets or sets the legend visibility")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool Visible
		{
			get { return chartLegend.Visible; }
			set { chartLegend.Visible = value; }
		}

		/// <summary>
		/// To get/set the legend orientation.  
		/// LegendOrientationEnum.Auto causes it to automatically switch between Vertical
		/// and Horizontal depending on the legend compass and size when it is detached.
		/// </summary>
		[XmlAttribute]
		[C1.Util.Localization.LocalizationText("Gets or sets the legend orientation")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public LegendOrientationEnum Orientation
		{
			get { return (LegendOrientationEnum)chartLegend.Orientation; }
			// The value is cast by its underlying number into LegendOrientationKind and written
			// through the baseChartLegend view of the legend. The two enums must keep matching
			// member values.
			set { ((baseChartLegend)chartLegend).Orientation = (C1.Win.C1ChartBase.LegendOrientationKind)value; }
		}

		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeOrientation() 
		{ 
			// Auto is not persisted. It is also the value ResetOrientation restores.
			return chartLegend.Orientation != C1.Win.C1ChartBase.LegendOrientationKind.Auto;
		}

		/// <summary>
		/// Resets the legend orientation.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOrientation() { ((baseChartLegend)chartLegend).Orientation = C1.Win.C1ChartBase.LegendOrientationKind.Auto; }

		/// <summary>
		/// To get/set whether the group order in legend is reversed. Use LegendReversed property of ChartGroup to reverse series order.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets whether the group order in legend is reversed. Use LegendReversed property of ChartGroup to reverse series order.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(false)]
		public bool Reversed
		{
			// This reverses only the group order. Series order within a group is controlled on
			// each ChartGroup.
			get { return chartLegend.Reversed; }
			set { chartLegend.Reversed = value; }
		}

		/// <summary>
		/// The text that is shown if the user pauses the cursor on a LegendItem belonging 
		/// to this object.  This can be rich text.  See MSDN for BalloonTip for more details, or the 
		/// Label Help Sample on how to create and set this property. 
		/// </summary>
		/// Note that this is different from the Rtf property.
		[DefaultValue("")]
		[C1.Util.Localization.LocalizationText("Gets or sets the tooltip text.")]
		public string TooltipText
		{
			get { return chartLegend.TooltipText; }
			set { chartLegend.TooltipText = value; }
		}
		#endregion
	}
}
