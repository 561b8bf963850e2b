using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	#region ChartGroup class
	
	/// <summary>
	/// Class that specifies the chart type and ChartData collection for a plot area.
	/// </summary>
	[ TypeConverter(typeof ( ChartGroupTypeConverter )) ]
	public class ChartGroup
	{
		#region variables
		private System.String m_name = "";
		private bool m_visible = true;
		private ChartGroups m_chartGroups = null;
		private ChartData m_chartData = null;
		private Pie m_pie = null;
		private Bar m_bar = null;
		private HiLoData m_hiLoData = null;
		private Bubble m_bubble = null;
		private Polar m_polar = null;
		private Radar m_radar = null;
		private Gantt m_gantt = null;
		private Histogram m_histogram;

		private bool m_show3d = true;
		internal bool showOutline = true;
		internal bool stacked = false;
		private bool m_is100Percent = false;
		private bool m_legendReversed;

		internal PlotCache plotCacheField;
		internal ChartDataSerializer serializerCache;

		/// <summary>
		/// The type of chart to draw for this plot area
		/// </summary>
		protected Chart2DTypeEnum m_chartType = Chart2DTypeEnum.XYPlot;

		#endregion variables

		#region construction / destruction
		/// <summary>
		/// Constructor
		/// </summary>
		internal ChartGroup()
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="groups"><see cref="ChartGroups"/> object parent</param>
		/// <param name="name">Name of this <see cref="ChartGroup"/></param>
		public ChartGroup(ChartGroups groups, System.String name)
		{
			m_chartGroups = groups;
			m_chartData = new ChartData(this);
			m_name = name;
			m_pie = new Pie(this);
			m_bar = new Bar(this);
			m_hiLoData = new HiLoData(this);
			m_bubble = new Bubble(this);
			m_polar = new Polar(this);
			m_radar = new Radar(this);
			m_gantt = new Gantt(this);
			m_histogram = new Histogram(this);
		}

		#endregion construction / destruction

		#region Helper functions

		#region Cloning Helper functions
		/// <summary>
		/// Copies settings from another group. Each per-type object is cloned with this group as
		/// its owner, and an object is copied only where the source has one. The source's pending
		/// serializer data is applied to this group's ChartData and then dropped, so it is used
		/// only once.
		/// </summary>
		internal void CopyFrom(ChartGroup cgroup)
		{
			m_name = cgroup.m_name;
			showOutline = cgroup.showOutline;
			stacked = cgroup.stacked;
			m_chartType = cgroup.m_chartType;
			m_is100Percent = cgroup.m_is100Percent;
			if(cgroup.m_pie != null)
				this.m_pie = (Pie) cgroup.m_pie.Clone(this);
			if(cgroup.m_bar != null)
				this.m_bar = (Bar) cgroup.m_bar.Clone(this);
			if(cgroup.m_hiLoData != null)
				this.m_hiLoData = (HiLoData) cgroup.m_hiLoData.Clone(this);
			if(cgroup.m_bubble != null)
				this.m_bubble = (Bubble) cgroup.m_bubble.Clone(this);
			if(cgroup.m_polar != null)
				this.m_polar = (Polar) cgroup.m_polar.Clone(this);
			if(cgroup.m_radar != null)
				this.m_radar = (Radar) cgroup.m_radar.Clone(this);
			if(cgroup.m_gantt != null)
				this.m_gantt = (Gantt) cgroup.m_gantt.Clone(this);
			if(cgroup.m_histogram != null)
				this.m_histogram = (Histogram) cgroup.m_histogram.Clone(this);
			if (this.m_chartData == null)
				m_chartData = new ChartData(this);
			if(cgroup.serializerCache != null)
			{
				// Runs after m_chartData is made sure to exist, because SetValueTo writes into it.
				cgroup.serializerCache.SetValueTo(this.m_chartData);
				cgroup.serializerCache = null;
			}
			m_show3d = cgroup.m_show3d;
			m_visible = cgroup.m_visible;
			m_legendReversed = cgroup.m_legendReversed;			
		}
		#endregion	

		#region Internal Helper functions
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		internal ChartDataSerializer DataSerializer
		{
			// Every read builds a fresh serializer from the current ChartData and keeps it in
			// serializerCache. That cache is where CopyFrom later looks for data to apply.
			get
			{
				if(serializerCache != null)
					serializerCache = null;
				if(this.m_chartData != null)
					serializerCache = new ChartDataSerializer(this.m_chartData);
				return serializerCache; 
			}
			set
			{
				serializerCache = value;
			}
		}
		
		/// <summary>
		/// Does nothing while the group has no chart, for example a group made by the internal
		/// constructor or one in a ChartGroups made without a chart.
		/// </summary>
		internal void RefreshChart()
		{
			if(_chart != null)
			{
				// Marks the chart dirty before invalidating, so the repaint rebuilds the plot and
				// does not reuse the old one.
				_chart.Dirty = true;
				// refresh labels info if chart labels exist
				if(_chart.ChartLabels != null)
					_chart.ChartLabels.ResetArrangement();
				_chart.Invalidate();
			}
		}
		
		internal C1Chart _chart
		{
			get
			{ 
				if(m_chartGroups == null)
					return null;
				return m_chartGroups._chart;
			}
		}

		internal ChartGroups _groups
		{
			get { return m_chartGroups; }
		}

		internal void ApplyDataChanges()
		{
			// Reads m_chartData with no null check, so it needs a group built by the public
			// constructor. It reads _chart with no null check, so it also needs an attached chart.
			if(this.m_chartData.IsDefaultWidth())
				_chart.ApplyDefaultStyle();
		}

		/// <summary>
		/// True only when the group holds at least one series or function and the type is one of
		/// the listed types. The local variable name says the opposite of what it holds.
		/// </summary>
		internal bool isAxisType
		{
			get
			{
				bool empty = false;
				if ( this.ChartData.SeriesList.Count > 0 || this.ChartData.FunctionsList.Count > 0 )
				{
					switch(m_chartType)
					{
						case Chart2DTypeEnum.XYPlot:
						case Chart2DTypeEnum.Bar:
						case Chart2DTypeEnum.Area:
						case Chart2DTypeEnum.Polar:
						case Chart2DTypeEnum.Radar:
						case Chart2DTypeEnum.Bubble:
						case Chart2DTypeEnum.HiLo:
						case Chart2DTypeEnum.HiLoOpenClose:
						case Chart2DTypeEnum.Candle:
						case Chart2DTypeEnum.Gantt:
						case Chart2DTypeEnum.Step:
						case Chart2DTypeEnum.Histogram:
							empty = true;
							break;
					}
				}

				return empty;
			}
		}

		internal void ClearRenderCache()
		{
			if(_chart != null)
			{
				// Clears the cached render objects of the X, Y and Y2 axes so they are built again
				// on the next paint.
				PlotAxesArea cbase = _chart.ChartArea._area; 
				cbase.AxisX()._SetRenderObject(null); 
				cbase.AxisY()._SetRenderObject(null);
				cbase.AxisY2()._SetRenderObject(null);			
			}
		}

		#endregion Internal Helper functions

		#endregion Helper functions

		#region Public Properties

		/// <summary>
		/// The unique name of this <see cref="ChartGroup"/>
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[LocalizationText("Gets or sets the name of the ChartGroup.  Used for indexing and identification.")]
		[MergableProperty(false)]
		[XmlAttribute()]
		public System.String Name
		{
			get{ return m_name; }	
			set
			{ 
				// Checks against all groups, this one included. This runs only when the value
				// differs, so a group never clashes with its own current name.
				if(!string.Equals(m_name, value))
				{
					// check uniqueness of name
					if(m_chartGroups!=null)
					{
						foreach(ChartGroup cg in m_chartGroups.ChartGroupsCollection)
						{
							if(string.Equals(cg.Name, value))
							{
								// The name must be unique.
								throw new System.ArgumentException(ControlLocalizer.GetString("Groups must have unique names."));
							}
						}
					}
					m_name = value;
				}
			}
		}


		/// <summary>
		/// Returns whether the chart shows stacked data (applicable where data shown as bars or as an area)
		/// </summary>
		[XmlAttribute()]
		[LocalizationText("Gets or sets whether the chart should stack the data (for appropriate chart types)")]  
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(false)]
		public bool Stacked
		{ 
			get {return stacked;} 
			set
			{
				if(stacked != value)
				{
					// Drops the chart area layout before the value changes, so the next paint lays
					// the chart out again with the new setting.
					_ReleaseRenderObject();
					stacked = value;
					this.RefreshChart();
				}
			}
		}

		internal bool _isHistogram
		{
			get
			{
				return this.m_chartType.Equals(Chart2DTypeEnum.Histogram);
			}
		}

		/// <summary>
		/// Stacked is honoured only for the listed types. For any other type it reads as false even
		/// when set.
		/// </summary>
		internal bool _isStacked
		{
			get
			{
				bool bval = stacked;
				if(bval == true)
				{
					switch(this.m_chartType)
					{
						case Chart2DTypeEnum.XYPlot:
						case Chart2DTypeEnum.Bar:
						case Chart2DTypeEnum.Area:
						case Chart2DTypeEnum.Polar:
						case Chart2DTypeEnum.Radar:
						case Chart2DTypeEnum.Step:
							bval = true;
							break;
						default:
							bval = false;
							break;
					}
				}

				return bval;
			}
		}

		/// <summary>
		/// 100% stacking needs Stacked as well, and applies only to Bar and Area.
		/// </summary>
		internal bool _is100PcStacked
		{
			get
			{
				bool bval = stacked;
				if(bval == true)
				{
					switch(this.m_chartType)
					{
						case Chart2DTypeEnum.Bar:
						case Chart2DTypeEnum.Area:
							bval = m_is100Percent;
							break;
						default:
							bval = false;
							break;
					}
				}
				return bval;
			}
		}

		/// <summary>
		/// Returns whether stacked charts are produced as actual values or as a 100% chart
		/// </summary>
		[XmlAttribute()]
		[LocalizationText("Gets or sets whether the stacked chart is 100% chart. Applies only for bar and area charts.")]		
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(false)]
		public bool Is100Percent
		{ 
			get{return m_is100Percent; }	
			set
			{ 
				if(m_is100Percent != value)
				{
					_ReleaseRenderObject();
					m_is100Percent = value;
					this.RefreshChart();
				}
			}
		}

		/// <summary>
		/// Returns or changes the type of plot (general type) to use
		/// </summary>
		[XmlAttribute()]
		[LocalizationText("Gets or sets the type of chart to display")]
		[DefaultValue(Chart2DTypeEnum.XYPlot)]
		[RefreshProperties(RefreshProperties.All)]
		public Chart2DTypeEnum ChartType
		{ 
			get {return m_chartType;} 
			set 
			{
				if(m_chartType != value)
				{
					C1Chart chart = _chart;
					if(chart!=null)
					{
						// The before-change notice and the label refresh run while the old type is
						// still set. The after-change notice runs only once the new type is stored
						// and the chart is marked dirty.
						chart.OnBeforeChartTypeChange();
						if(chart.ChartLabels != null)
							chart.ChartLabels.ResetArrangement();
					}

					_ReleaseRenderObject();

					// Switching to or from Histogram changes how series are binned. The new type
					// is stored first so that the series change events raised by ResetSeries
					// already see it.
					if(m_chartType.Equals(Chart2DTypeEnum.Histogram) 
						|| value.Equals(Chart2DTypeEnum.Histogram))
					{
						m_chartType = value;
                        this.ResetSeries();
					}
					   
					else
					{
						m_chartType = value;
					}

					if(chart!=null)
					{
						chart.Dirty = true;
						chart.OnAfterChartTypeChange();
					}
				}

			}
		}

		/// <summary>
		/// Gets the <see cref="ChartData"/> object associated with this <see cref="ChartGroup"/>.  The ChartData object contains the numeric information to be charted, and display information for each series
		/// </summary>
		[LocalizationText("Gets the ChartData object.  The ChartData object contains the numerical series to be charted and display information for each series")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartData ChartData
		{
			get{ return m_chartData; }
		}

		/// <summary>
		/// Gets or sets the Pie object
		/// </summary>
		[XmlAttribute()]
		[LocalizationText("Get or sets the Pie object.  The Pie object contains properties specific to Pie charts")]
		[ RefreshProperties( RefreshProperties.Repaint ) ]
		public Pie Pie
		{
			get{ return m_pie; }
			set
			{ 
				// Takes ownership of an object only if it has no group yet. An object already
				// owned by another group keeps that owner.
				if(value._group == null) value._group = this;
				m_pie = value;
				RefreshChart();
			}
		}

		/// <summary>
		/// ShouldSerializePie
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializePie()
		{
			return m_pie != null && !m_pie.IsDefault;
		}

		/// <summary>
		/// Gets or sets an object of type <see cref="Bar"/> which contains
		/// special information about this group that pertains only to bar charts
		/// </summary>
		[XmlAttribute()]
		[LocalizationText("Get or sets the Bar object.  The Bar object contains properties specific to Bar charts")]
		[ RefreshProperties( RefreshProperties.Repaint ) ]
		public Bar Bar
		{
			get{ return m_bar; }
			set
			{ 
				if(value._group == null) value._group = this;
				m_bar = value;
				RefreshChart();
			}
		}

		/// <summary>
		/// ShouldSerializeBar
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeBar()
		{
			return m_bar != null && !m_bar.IsDefault;
		}

		/// <summary>
		/// Gets or sets the Histogram object. Applies only for Histogram plot.
		/// </summary>
		[LocalizationText("Get or sets the Histogram object. The Histogram object contains properties specific to Histogram charts.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Histogram Histogram
		{
			get{ return m_histogram; }
			set
			{ 
				if(value._group == null) value._group = this;
				m_histogram = value;
				RefreshChart();
			}
		}

		/// <summary>
		/// ShouldSerializeHistogram
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeHistogram()
		{
			return m_histogram != null && !m_histogram.IsDefault;
		}

		/// <summary>
		/// Gets or sets an object of type <see cref="Gantt"/> which contains
		/// special information about this group that pertains only to gantt charts
		/// </summary>
		[LocalizationText("Get or sets the Gantt object. The Gantt object contains properties specific to Gantt charts.")]
		[ RefreshProperties( RefreshProperties.Repaint ) ]
		[XmlAttribute()]
		public Gantt Gantt
		{
			get{ return m_gantt; }
			set
			{ 
				if(value._group == null) value._group = this;
				m_gantt = value;
				RefreshChart();
			}
		}
		/// <summary>
		/// ShouldSerializeGantt
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeGantt()
		{
			return m_gantt != null && !m_gantt.IsDefault;
		}

		/// <summary>
		/// Gets or sets an object of type <see cref="HiLoData"/> which contains
		/// special information about this group that pertains only to hilo-type charts
		/// </summary>
		[XmlAttribute()]
		[LocalizationText("Get or sets the HiLoData object.  The HiLoData object contains properties specific to Hi-Lo chart types, including Hi-Lo, Hi-Lo-Open-Close and Candle charts")]
		[ RefreshProperties( RefreshProperties.Repaint ) ]
		public HiLoData HiLoData
		{
			get{ return m_hiLoData; }
			set
			{ 
				if(value._group == null) value._group = this;
				m_hiLoData = value;
				RefreshChart();
			}
		}

		/// <summary>
		/// ShouldSerializeHiLoData
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeHiLoData()
		{
			return m_hiLoData != null && !m_hiLoData.IsDefault;
		}

		/// <summary>
		/// Gets or sets an object of type <see cref="Bubble"/> which contains
		/// special information about this group that pertains only to bubble charts
		/// </summary>
		[XmlAttribute()]
		[LocalizationText("Get or sets the Bubble object.  The Bubble object contains properties specific to Bubble charts")]
		[ RefreshProperties( RefreshProperties.Repaint ) ]
		public Bubble Bubble
		{
			get{ return m_bubble; }
			set
			{ 
				if(value._group == null) value._group = this;
				m_bubble = value;
				RefreshChart();
			}
		}

		/// <summary>
		/// ShouldSerializeBubble
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeBubble()
		{
			return m_bubble != null && !m_bubble.IsDefault;
		}

		/// <summary>
		/// Gets or sets an object of type <see cref="Polar"/> which contains
		/// special information about this group that pertains only to Polar charts
		/// </summary>
		[XmlAttribute()]
		[LocalizationText("Get or sets the Polar object.  The Polar object contains properties specific to Polar charts")]
		[ RefreshProperties( RefreshProperties.Repaint ) ]
		public Polar Polar
		{
			get{ return m_polar; }
			set
			{ 
				if(value._group == null) value._group = this;
				m_polar = value;
				RefreshChart();
			}
		}

		/// <summary>
		/// ShouldSerializePolar
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializePolar()
		{
			return m_polar != null && !m_polar.IsDefault;
		}

		/// <summary>
		/// Gets or sets an object of type <see cref="Radar"/> which contains
		/// special information about this group that pertains only to radar charts
		/// </summary>
		[XmlAttribute()]
		[LocalizationText("Get or sets the Radar object.  The Radar object contains properties specific to Radar charts")]
		[ RefreshProperties( RefreshProperties.Repaint ) ]
		public Radar Radar
		{
			get{ return m_radar; }
			set
			{ 
				if(value._group == null) value._group = this;
				m_radar = value;
				RefreshChart();
			}
		}

		/// <summary>
		/// ShouldSerializeRadar
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeRadar()
		{
			return m_radar != null && !m_radar.IsDefault;
		}


		/// <summary>
		/// Determines whether the chart should exhibit a 3d appearance for appropriate <see cref="Chart2DTypeEnum"/> types
		/// </summary>
		[XmlAttribute()]
		[DefaultValue(true)]
		[LocalizationText("Use 3D effects for the group.")]
		[RefreshProperties( RefreshProperties.Repaint ) ]
		public bool Use3D
		{
			get{ return m_show3d; }
			set
			{ 
				m_show3d = value;
				RefreshChart();
			}
		}

		/// <summary>
		/// Gets or sets whether the chart group is visible.
		/// </summary>
		[XmlAttribute()]
		[RefreshProperties( RefreshProperties.Repaint ) ]
		[DefaultValue(true)]
		[LocalizationText("Gets or sets whether the chart group is visible.")]
		public bool Visible 
		{ 
			get{ return m_visible; }
			set
			{ 
				m_visible = value;
				RefreshChart();
			}
		}

		/// <summary>
		/// Converts the specified coordinate (in pixels) to the corresponding data unit.
		/// Units are relative to the top left corner of the window. 
		/// </summary>
		/// <param name="XCoord">Coordinate on x-axis (Pixels).</param>
		/// <param name="YCoord">Coordinate on y-axis (Pixels).</param>
		/// <param name="XDataCoord">X-axis data coordinate.</param>
		/// <param name="YDataCoord">Y-axis data coordinate.</param>
		/// <returns>
		/// True if the conversion was performed successfully, otherwise false.
		/// </returns>
		public bool CoordToDataCoord(int XCoord,
			int YCoord,
			ref float XDataCoord,
			ref float YDataCoord)
		{
			// The float overload works through the double one. The caller's values are changed
			// only on success, so on failure they are left as they were, not set to MinValue.
			double dblXDataCoord = (double)XDataCoord;
			double dblYDataCoord = (double)YDataCoord;
			bool ret = CoordToDataCoord(XCoord, YCoord,
				ref dblXDataCoord, ref dblYDataCoord);
			if(ret)
			{
				XDataCoord = (float)dblXDataCoord;
				YDataCoord = (float)dblYDataCoord;
			}
			return ret;
		}

		/// <summary>
		/// Converts the specified coordinate (in pixels) to the corresponding data unit.
		/// Units are relative to the top left corner of the window. 
		/// </summary>
		/// <param name="XCoord">Coordinate on x-axis (Pixels).</param>
		/// <param name="YCoord">Coordinate on y-axis (Pixels).</param>
		/// <param name="XDataCoord">X-axis data coordinate.</param>
		/// <param name="YDataCoord">Y-axis data coordinate.</param>
		/// <returns>
		/// True if the conversion was performed successfully, otherwise false.
		/// </returns>
		public bool CoordToDataCoord(int XCoord,
			int YCoord,
			ref double XDataCoord,
			ref double YDataCoord)
		{
			if (plotCacheField == null)
			{
				// Double.MinValue together with false tells the caller there is no plot yet.
				XDataCoord = System.Double.MinValue;
				YDataCoord = System.Double.MinValue;
				return false;
			}
			DataPoint dataPoint = this.plotCacheField.CoordToDataCoord(XCoord, YCoord);
			XDataCoord = dataPoint.X;
			YDataCoord = dataPoint.Y;
			return true;
		}

		/// <summary>
		/// Converts the specified data unit on the x-axis and y-axis to the corresponding
		/// coordinate measurement in pixels.  Pixel location is relative to the
		/// top left corner of the window.
		/// </summary>
		/// <param name="XDataCoord">Data coodinate on x-axis.</param>
		/// <param name="YDataCoord">Data coodinate on y-axis.</param>
		/// <param name="XCoord">Coordinate on x-axis.</param>
		/// <param name="YCoord">Coordinate on y-axis.</param>
		/// <returns>
		/// True if the conversion was performed successfully, otherwise false.
		/// </returns>
		public bool DataCoordToCoord(double XDataCoord,
			double YDataCoord,
			ref int XCoord,
			ref int YCoord)
		{
			// No plot cache means nothing has been laid out yet. NaN has no pixel position. In
			// both cases the outputs become -1.
			if(plotCacheField==null || Double.IsNaN(XDataCoord) || Double.IsNaN(YDataCoord))
			{
				XCoord = -1;
				YCoord = -1;
				return false;
			}
			Point pt = this.plotCacheField.DataCoordToCoord(XDataCoord, YDataCoord);
			XCoord = pt.X;
			YCoord = pt.Y;
            ChartPlotContext context = this.plotCacheField as ChartPlotContext;
            if (context != null)
            {
                // The pixel outputs have already been written at this point. On a log axis a value
                // of zero or less has no position, so the method returns false but leaves those
                // pixels in place.
                if (XDataCoord <= 0 && context.XAxis != null && context.XAxis.GetLogScale())
                    return false;
                if (YDataCoord <= 0 && context.YAxis != null && context.YAxis.GetLogScale())
                    return false;
            }
			
			return true;
		}

		/// <summary>
		/// Converts the specified data unit on the x-axis and y-axis to the corresponding
		/// coordinate measurement in pixels.  Pixel location is relative to the
		/// top left corner of the window.
		/// </summary>
		/// <param name="XDataCoord">Data coodinate on x-axis.</param>
		/// <param name="YDataCoord">Data coodinate on y-axis.</param>
		/// <param name="XCoord">Coordinate on x-axis.</param>
		/// <param name="YCoord">Coordinate on y-axis.</param>
		/// <returns>
		/// True if the conversion was performed successfully, otherwise false.
		/// </returns>
		public bool DataCoordToCoord(double XDataCoord,
			double YDataCoord,
			ref float XCoord,
			ref float YCoord)
		{
			if(plotCacheField==null
				|| Double.IsNaN(XDataCoord)
				|| Double.IsNaN(YDataCoord))
			{
                XCoord = -1.0f;
                YCoord = -1.0f;
                return false;
			}

            ChartPlotContext context = this.plotCacheField as ChartPlotContext;
            if (context != null)
            {
                // These log-scale checks run before any conversion. If they fail, the pixel
                // outputs keep whatever the caller passed in, unlike the NaN case, which sets them
                // to -1.
                if (XDataCoord <= 0 && context.XAxis != null && context.XAxis.GetLogScale())
                    return false;
                if (YDataCoord <= 0 && context.YAxis != null && context.YAxis.GetLogScale())
                    return false;

                // A plot context gives sub-pixel results. Any other cache only gives whole-pixel
                // points, which are widened to float.
                PointF pt = context.DataCoordToCoordPrecise(
                    XDataCoord, YDataCoord);
                XCoord = pt.X;
                YCoord = pt.Y;
            }
            else
            {
                Point pt = this.plotCacheField.DataCoordToCoord(XDataCoord, YDataCoord);
                XCoord = pt.X;
                YCoord = pt.Y;
            }

			return true;
		}

		/// <summary>
		/// Converts a coordinate location that is in pixels to the corresponding data (series) 
		/// index.
		/// </summary>
		/// <param name="XCoord">Coordinate on x-axis (Pixels).</param>
		/// <param name="YCoord">Coordinate on y-axis (Pixels).</param>
		/// <param name="focus">Specifies whether to use x-axis values, y-axis values or both.  If <see cref="CoordinateFocusEnum.XandYCoord"/> is used, then the closest data point to BOTH the x-axis and the y-axis are used.</param>
		/// <param name="SeriesIndex">Series index value (<see langword="ref"/>).</param>
		/// <param name="PointIndex">Data point index value (<see langword="ref"/>).</param>
		/// <param name="Distance">Distance between the x value and the found data point (Pixels).</param>
		/// <returns>
		/// True if the conversion was performed successfully; otherwise false.
		/// </returns>
		public bool CoordToDataIndex(int XCoord,
			int YCoord,
			CoordinateFocusEnum focus,
			ref int SeriesIndex,
			ref int PointIndex,
			ref int Distance)
		{
			// SeriesIndex is always reset to -1 before the lookup, even when the cache exists.
			SeriesIndex = -1;
			if (plotCacheField == null)
			{
				PointIndex = -1;
				Distance = -1;
				return false;
			}

			return plotCacheField.CoordToDataIndex(XCoord, YCoord, focus,
							ref SeriesIndex, out PointIndex, out Distance);
		}

		/// <summary>
		/// Converts from a data series and index (point) measurement to the corresponding
		/// coordinate measurement.
		/// </summary>
		/// <param name="SeriesIndex">Series index value.</param>
		/// <param name="PointIndex">Data point index value.</param>
		/// <param name="XCoord">Coordinate on x-axis (Pixels).</param>
		/// <param name="YCoord">Coordinate on y-axis (Pixels).</param>
		/// <returns>True if the conversion was performed successfully; otherwise false.</returns>
		public bool DataIndexToCoord(int SeriesIndex,
			int PointIndex,
			ref int XCoord,
			ref int YCoord )
		{
			if(plotCacheField == null)
			{
				XCoord = -1;
				YCoord = -1;
				return false;
			}
			Point dataPoint = plotCacheField.DataIndextoCoord(SeriesIndex, PointIndex);
			XCoord = dataPoint.X;
			YCoord = dataPoint.Y;
			return true;
		}

		/// <summary>
		/// Converts from a data series and index (point) measurement to the corresponding
		/// coordinate measurement which is a rectangle.
		/// </summary>
		/// <param name="SeriesIndex">Series index value.</param>
		/// <param name="PointIndex">Data point index value.</param>
		/// <returns>If the <paramref name="SeriesIndex"/> and <paramref name="PointIndex"/> can not correspond to a rectangle(Point, Bar and so on), an empty rectangle is returned. Otherwise a rectangle packing the ChartDataPoint.</returns>
		public Rectangle DataIndexToRect(int SeriesIndex,
			int PointIndex)
		{
			Rectangle dataRect = Rectangle.Empty;
			if(plotCacheField != null)
			{
				// Rounds the float bounds to whole pixels. With no cache, Rectangle.Empty is
				// returned.
				dataRect = Rectangle.Round(
					plotCacheField.DataIndextoRect(SeriesIndex, PointIndex));
			}
			return dataRect;
		}

		internal RectangleF GetPointBounds(int SeriesIndex, int PointIndex)
		{
			RectangleF dataRect = RectangleF.Empty;
			if(plotCacheField != null)
			{
				dataRect = plotCacheField.DataIndextoRect(SeriesIndex, PointIndex);
			}

			return dataRect;
		}

		#endregion Public Properties

		#region Members that are not exposed (hidden)

		/// <summary>
		/// Gets or Sets the Drawing Order.  
		/// This is used to determine whether a group is in the 
		/// foreground or background.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public System.Int32 DrawingOrder
		{
			get
			{
			    // Reads the parent collection with no null check, so it needs a group that belongs
			    // to a ChartGroups.
			    return this.m_chartGroups.ChartGroupsCollection.IndexOfGroup(this);
			}
			set
			{
			    this._ReleaseRenderObject();
                this.m_chartGroups.ChartGroupsCollection.MoveGroup(this, value);
			}
		}

		/// <summary>
		/// Gets or sets whether figures drawn should be outlined in the PlotArea ForeColor.  Such figures include Bars, Pies, Areas, etc.
		/// </summary>
		[XmlAttribute()]
		[DefaultValue(true)]
		[LocalizationText("Gets or sets whether figures drawn should be outlined in the PlotArea ForeColor.  Such figures include Bars, Pies, Areas, etc.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool ShowOutline
		{
			get{return showOutline;}
			set
			{
				showOutline = value;
				RefreshChart();
			}
		}

		/// <summary>
		/// Gets or sets whether the series order in the legend is reversed for this group.
		/// </summary>
		[XmlAttribute()]
		[DefaultValue(false)]
		[LocalizationText("Gets or sets whether the series order in legend is reversed for this group.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool LegendReversed
		{
			get{return m_legendReversed;}
			set
			{
				m_legendReversed = value;
				RefreshChart();
			}
		}

		#endregion Members that are not exposed (hidden)

		#region Fields related to group visualization cache.

		internal PlotCache _plotCache
		{
			get
			{
				return this.plotCacheField;
			}
			set
			{
				this.plotCacheField = value;
			}
		}

		/// <summary>
		/// Use3D takes effect only for the listed types, and only when the group has at least one
		/// series.
		/// </summary>
		internal bool Is3DPlot
		{
			get
			{
				if(this.m_chartType == Chart2DTypeEnum.XYPlot 
					|| this.m_chartType == Chart2DTypeEnum.Step
					|| this.m_chartType == Chart2DTypeEnum.Histogram
					|| this.m_chartType == Chart2DTypeEnum.Bar
					|| this.m_chartType == Chart2DTypeEnum.Area
					|| this.m_chartType == Chart2DTypeEnum.Gantt
                    )
				{
					if(this.ChartData.SeriesList.Count>0)
						return this.m_show3d;
				}
				return false;
			}
		}

		/// <summary>
		/// Converts from a coordinate measurement into the series index for the nearest data point.
		/// </summary>
		/// <param name="XCoord">Coordinate on x-axis (Pixels).</param>
		/// <param name="YCoord">Coordinate on y-axis (Pixels).</param>
		/// <param name="element">Specifies the type of plot element, only chart elements which are not PlotArea, ChartArea, ChartGroup are valid.</param>
		/// <param name="SeriesIndex">Series index value.</param>
		/// <param name="Distance">Distance between point and the COnnection point of chart elements(Pixels).</param>
		/// <returns>
		/// True if the conversion was performed successfully; otherwise false.
		/// </returns>
		public bool CoordToSeriesIndex(int XCoord,
			int YCoord,
			PlotElementEnum element,
			ref int SeriesIndex,
			ref int Distance)
		{
			SeriesIndex = -1;
			if (plotCacheField == null)
			{
				Distance = -1;
				return false;
			}
			else if(element == PlotElementEnum.Series)
			{
				int ptIndex = -1;
				// This overload reports only the series, so the point index found is thrown away.
				return plotCacheField.CoordToDataIndex(XCoord, YCoord, CoordinateFocusEnum.XandYCoord,ref SeriesIndex, out ptIndex, out Distance);
			}
			else
			{
				return plotCacheField.CoordToCustomElementIndex(XCoord, YCoord, ref SeriesIndex, out Distance);
			}
		}

		/// <summary>
		/// Converts from a cooriate measurement into the series index and data point index for 
		/// the nearest data point in the specified Series.
		/// </summary>
		/// <param name="XCoord">Coordinate on x-axis (Pixels).</param>
		/// <param name="YCoord">Coordinate on y-axis (Pixels).</param>
		/// <param name="element">Specifies the type of plot element, only chart elements which are not PlotArea, ChartArea, ChartGroup are valid.</param>
		/// <param name="SeriesIndex">Series Index Value.</param>
		/// <param name="PointIndex">Data point index value.</param>
		/// <param name="Distance">Distance between point and the Connection point of chart elements (Pixels).</param>
		/// <returns>True if the conversion is performed sucessfully, otherwise false.</returns>
		public bool CoordToPointIndex(int XCoord,
			int YCoord,
			PlotElementEnum element,
			int SeriesIndex,
			ref int PointIndex,
			ref int Distance)
		{
			// Checks SeriesIndex against this group's series count before the hit test runs.
			if (plotCacheField == null || SeriesIndex<0 || SeriesIndex>=ChartData.SeriesList.Count)
			{
				Distance = -1;
				return false;
			}
			else if(element == PlotElementEnum.Series)
			{
				return plotCacheField.CoordToDataIndex(XCoord, YCoord, 
					CoordinateFocusEnum.XandYCoord, ref SeriesIndex,
					out PointIndex, out Distance);
			}
			else
			{
				return this.plotCacheField.CoordToCustomElementIndex(
					XCoord, YCoord, ref SeriesIndex, out Distance);
			}

		}

		internal void _ReleaseRenderObject()
		{
			if(_chart != null && _chart._chartarea != null)
			{
				_chart._chartarea.layout = null;
			}
		}

		internal void ResetSeries()
		{
			if(this.ChartData != null && this.ChartData.SeriesList != null && this.ChartData.SeriesList.Count > 0)
			{
				foreach(ChartDataSeries series in this.ChartData.SeriesList)
				{
					// Clears each series' histogram intervals and raises a change event, so the
					// bins are rebuilt under the current chart type.
					series.HistogramIntervals = null;
					series.OnDataSeriesChanged(new ChartDataSeriesEventArgs());
				}
			}
		}
		#endregion Fields related to group visualization cache.	
	}


	#endregion ChartGroup class

	#region ChartGroups class

	/// <summary>
	/// Contains data series groups (ChartGroup) and basic type information for the chart
	/// </summary>
	[ TypeConverter( typeof ( C1ChartBase.c1ChartTypeConverter )) ]
	public class ChartGroups
	{
		#region variables

		/// <summary>
		/// A reference to a valid <see cref="C1Chart"/>
		/// </summary>
		private C1Chart m_chart = null;
		/// <summary>
		/// The <see cref="ChartGroup"/> collection encapsulated by its own <see cref="ChartGroupsCollection"/> object.
		/// </summary>
		internal ChartGroupsCollection collection;

		private int m_nextGroupIndex = -1;
		#endregion variables

		#region construction / destruction

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public ChartGroups()
		{
			collection = new ChartGroupsCollection(this);
		}

		/// <summary>
		/// Constructor that sets the chart control to which the <see cref="ChartGroups"/> object
		/// is a parent
		/// </summary>
		/// <param name="chart"></param>
		public ChartGroups(C1Chart chart)
		{
			m_chart = chart;
			collection = new ChartGroupsCollection(this);
		}

		#endregion construction / destruction

		#region Helper functions

		internal C1Chart _chart
		{
			get{ return m_chart; }
			set{ m_chart = value; }
		}

		internal void InvalidateChart()
		{
			if(m_chart!=null) m_chart.Invalidate();
		}

		internal void ApplyFirstGroupData()
		{
			// Group 0 is the foreground group.
			this[0].ApplyDataChanges();
		}

		internal void ResetSeriesNumbering()
		{
			// -1 marks the counter as unset, so the next NextSeriesName call scans the existing
			// labels again.
			m_nextGroupIndex = -1;
		}

		/// <summary>
		/// Hands out "series N" names. On the first call after a reset it scans every label in both
		/// groups and takes the lowest N whose name hash is not taken. Later calls just add one to
		/// the stored N without checking labels again, so a label added in the meantime can be
		/// handed out twice until ResetSeriesNumbering runs.
		/// </summary>
		internal string NextSeriesName()
		{
			string newname = "series 0";

			if (this.collection!=null)
			{
				if(m_nextGroupIndex==-1)
				{
					ArrayList hashlist = new ArrayList();
					foreach (ChartGroup cg in this.collection)
					{
						if(cg.ChartData != null && cg.ChartData.SeriesList != null)
						{
							foreach(ChartDataSeries series in cg.ChartData.SeriesList)
							{
								if(series.Label!=null)
									hashlist.Add(series.Label.GetHashCode());
							}
						}
					}
					int index=0;
					while(true)
					{
						newname = "series " + index;
						// Labels are compared by hash code, not by text. A label with a different
						// text but the same hash also counts as taken, so that N is skipped.
						// Example: labels "series 0" and "series 1" exist, so the first call
						// returns "series 2" and the next returns "series 3".
						if(!hashlist.Contains(newname.GetHashCode()))
						{
							m_nextGroupIndex = index;
							break;
						}
						index++;
					}
				}else
				{
					m_nextGroupIndex++;
					newname = "series " + m_nextGroupIndex;
				}
			}

			return newname;
		}

		internal int CountSeries()
		{
			int count = 0;
			if (this.collection != null)
			{
				foreach (ChartGroup cg in this.collection)
				{
					if(cg.ChartData != null && cg.ChartData.SeriesList != null)
						count += cg.ChartData.SeriesList.Count;
				}
			}
			return count;
		}
		#endregion Helper functions

		#region Public Properties

		/// <summary>
		/// Gets access to the <see cref="ChartGroupsCollection"/> object.
		/// </summary>
		[LocalizationText("Gets the ChartGroupsCollection object")]
		[RefreshProperties(RefreshProperties.All)]
		public ChartGroupsCollection ChartGroupsCollection
		{
			get{ return collection; }
		}

		/// <summary>
		/// Returns the ChartGroup object at the specified numeric index
		/// </summary>
		/// <param name="index">An integer specifying the <see cref="ChartGroup"/> to return</param>
		/// <returns></returns>
		[LocalizationText("Gets the specified ChartGroup by numeric index")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ChartGroup this[int index]
		{
			get{ return collection[index]; }
		}

		/// <summary>
		/// Returns the number of ChartGroups in this collection
		/// </summary>
		[LocalizationText("Gets the number of ChartGroups")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Int32 Count
		{
			get
			{
				return collection.Count;
			}
		}

		/// <summary>
		/// Gets the first <see cref="ChartGroup"/> object
		/// </summary>
		/// <see cref="ChartGroup"/>
		[LocalizationText("Gets the foreground ChartGroup")]
		[RefreshProperties( RefreshProperties.Repaint )]
		public ChartGroup Group0
		{
			get
			{ 
				return collection[0];
			}
		}

		/// <summary>
		/// Gets the second <see cref="ChartGroup"/> object
		/// </summary>
		/// <see cref="ChartGroup"/>
		[LocalizationText("Gets the background ChartGroup")]
		[RefreshProperties( RefreshProperties.Repaint )]
		public ChartGroup Group1
		{
			get
			{ 
				return collection[1];
			}
		}

        internal bool HasChartType(Chart2DTypeEnum charttype)
        {
            bool hasType = false;
            foreach(ChartGroup onecg in collection)
            {
                if(onecg.ChartType == charttype)
                {
                    hasType = true;
                    break;
                }
            }
            return hasType;
        }

		internal void ClearPlotCaches()
		{
			foreach(ChartGroup onecg in collection)
			{
				onecg._plotCache = null;
			}
		}
		#endregion Public Properties

		#region Members that are not exposed (hidden)

		internal bool Is3DPlot
		{
			get
			{
				return this.collection[0].Is3DPlot 
					|| this.collection[1].Is3DPlot;
			}
		}

		internal bool IsPie
		{
			get
			{ 
				return this.collection[0].ChartType == Chart2DTypeEnum.Pie 
					|| this.collection[1].ChartType == Chart2DTypeEnum.Pie;
			}
		}
	
		#endregion Members that are not exposed (hidden)
	}

	#endregion ChartGroups class

	#region ChartGroupsCollectionForSerialization

	internal class ChartGroupsCollectionForSerialization : CollectionBase
	{
		#region construction / destruction

		internal ChartGroupsCollectionForSerialization( ) : base()
		{ }


		internal ChartGroupsCollectionForSerialization( ChartGroupsCollection charts )
		{
			foreach(ChartGroup chartGroup in charts )
				this.InnerList.Add( chartGroup );
		}

		#endregion construction / destruction

		/// <summary>
		/// Returns indexed ChartGroupsCollectionForSerialization.
		/// </summary>
		public ChartGroup this[ int index ]
		{
			get{ return (ChartGroup)this.InnerList[ index ]; }
		}

	}

	#endregion ChartGroupsCollectionForSerialization

	#region ChartGroupsCollection class

	/// <summary>
	/// There are always two instances of ChartGroup in a <see cref="ChartGroupsCollection"/>.
	/// The first ChartGroup is the 'foreground' group.  The second is the 'background' group.
	/// The collection is read-only, 
	/// and designed similarly to <see cref="CollectionBase"/>.
	/// </summary>
	[ Editor(typeof(ChartGroupsCollection.ReadOnlyCollectionEditor) , typeof( System.Drawing.Design.UITypeEditor) ) ]
	public class ChartGroupsCollection : ReadOnlyCollectionBase
	{
		#region construction / destruction
		internal ChartGroups groups;

		private void Initialize( ChartGroups parent )
		{
			groups = parent;
			// The collection always holds exactly two groups: index 0 is the foreground and index
			// 1 is the background. Group0, Group1, Is3DPlot and IsPie all index 0 and 1 directly
			// and rely on this.
			this.InnerList.AddRange( new ChartGroup[]{
														 new ChartGroup( groups, "Group1"),
														 new ChartGroup( groups, "Group2" )
													 } );
			// The list is filled once and only reordered after this, never grown, so the spare
			// capacity is released.
			this.InnerList.TrimToSize();
		}

		/// <summary>
		/// Constructor that specifies its parent <see cref="ChartGroups"/>
		/// </summary>
		/// <param name="parent">the parent <see cref="ChartGroups"/>  object.</param>
		public ChartGroupsCollection( ChartGroups parent )
		{
			this.Initialize( parent );
		}

		#endregion construction / destruction

		#region Helper functions

		/// <summary>
		/// Utility method used for serializing a collection to code
		/// </summary>
		internal ChartGroupsCollectionForSerialization ToSerializable()
		{
			return new ChartGroupsCollectionForSerialization( this );
		}

		#endregion Helper functions

		#region Public Properties

		/// <summary>
		/// Indexer that returns a <see cref="ChartGroup"/> object
		/// </summary>
		[ LocalizationText("Gets the specified ChartGroup by numeric index") ]
		[ RefreshProperties( RefreshProperties.Repaint ) ]
		public ChartGroup this[ int index ]
		{	
			get{ return (ChartGroup)this.InnerList[index];}
		}
		#endregion Public Properties

		#region Members that are not exposed (hidden)

		/// <summary>
		/// Returns the current index of the object specified in the universal collection.
		/// </summary>
		/// <param name="obj">object in universal collection</param>
		/// <returns>current index</returns>
		internal int IndexOfGroup(object obj)
		{
			return this.InnerList.IndexOf(obj);
		}

		/// <summary>
		/// Set the new index in universal collection for the specified object.
		/// </summary>
		/// <param name="obj">the object in universal collection</param>
		/// <param name="index">set index cursor to specified index</param>
		internal void MoveGroup(object obj, int index)
		{
			// Clamps the target index into [0, Count-1]. With two groups, any value above 1 lands
			// on 1 and any negative value lands on 0.
			if (index < 0)
			{
				index = 0;
			} 
			else if (index >= Count)
			{
				index = Count - 1;
			}				
			object temp = obj;
			// Remove comes before Insert, so the index refers to the list without the moved group.
			// The list is the same length again afterwards.
			this.InnerList.Remove(obj);
			this.InnerList.Insert(index, temp);
			temp = null;

			groups.InvalidateChart();
		}

		#endregion Members that are not exposed (hidden)
		
		/// <summary>
		/// The UITypeEditor for the chart groups collection
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class ReadOnlyCollectionEditor : C1ChartBase.c1ReadOnlyCollectionEditor
		{
			#region ControlPanel Design
			private System.Drawing.Image[] ImageArray;
			public ReadOnlyCollectionEditor(Type type)
				: base(type)
			{
			}

			private void OnChange()
			{
				if(Context != null)
				{
					Context.OnComponentChanged();
				}
			}

			protected override void OnUpButtonClick(object sender, EventArgs e)
			{
				ChartGroup chartGroup = GetCurrentObject();
				if(chartGroup != null)
				{
					int order = chartGroup.DrawingOrder;
					// Index 0 is the foreground group, so a group at 0 cannot move further up.
					if(order > 0)
						chartGroup.DrawingOrder = order - 1;
				}
				OnChange();
			}

			protected override void OnDownButtonClick(object sender, EventArgs e)
			{
				ChartGroup chartGroup = GetCurrentObject();
				if(chartGroup != null)
				{
					int order = chartGroup.DrawingOrder;
					// Only two groups exist, so an order below 1 can only be 0, and moving down
					// means going from 0 to 1.
					if(order < 1)
						chartGroup.DrawingOrder = order + 1;
				}
				OnChange();
			}

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				if(value is ChartGroupsCollection)
				{
					ChartGroupsCollection chartGroups = (ChartGroupsCollection)value;
					m_chart = chartGroups.groups._chart;
					ImageArray = Designer.ChartDesignHelper.GetChartImages(m_chart);
				}
				object value1 = base.EditValue (context, provider, value);
				try
				{
					System.Type type = context.GetType();
					System.Reflection.PropertyInfo pInfo = type.GetProperty("Parent");
					// Looks up a Parent property and a Refresh method at run time, because the
					// context type is not known here. Any failure is swallowed so that editing can
					// still finish.
					if(pInfo!=null)
					{
						object parentObj = pInfo.GetValue(context, null);
						System.Type parentType = parentObj.GetType();
						System.Reflection.MethodInfo mInfo = parentType.GetMethod ("Refresh");
						if (mInfo!=null) 
							mInfo.Invoke(parentObj, null);
					}
				}
				catch{}
				return (value1);
			}

			protected override void OnCancelButtonClick(object sender, EventArgs e)
			{
				base.OnCancelButtonClick(sender, e);
				// Cancel puts back the chart images captured when editing began.
				if(ImageArray!=null&&m_chart!=null)
					Designer.ChartDesignHelper.SetChartImages(m_chart, ImageArray);
			}
			#endregion
		}
	}
	#endregion ChartGroupsCollection class
}
