namespace C1.Win.C1Chart
{
	using System.ComponentModel;
	using C1.Win.C1ChartBase;
	using C1.Util.Localization;

	/// <summary>
	/// The chart area of a C1Chart: its three axes, the plot area inside them and whether the
	/// chart is inverted (X axis vertical).
	/// </summary>
	[TypeConverter(typeof(c1ChartTypeConverter))]
	public class Area
	{
		/// <summary>
		/// Wrapped core area; every property below reads and writes through it.
		/// </summary>
		internal readonly PlotAxesArea _area;
		private Axis axisX, axisY, axisY2;
		private PlotArea plotArea;
		private Style style;

		internal Area(PlotAxesArea area)
		{
			_area = area;
			axisX = Axis.FromCore(area.AxisX());
			axisY = Axis.FromCore(area.AxisY());
			axisY2 = Axis.FromCore(area.AxisY2());
			plotArea = new PlotArea(area.GetPlotArea());
			style = Style.FromChartStyle(area.Style);
		}

		/// <summary>
		/// Gets the X axis.
		/// </summary>
		[LocalizationText("Gets the X axis")]
		public Axis AxisX
		{
			get { return axisX; }
		}

		/// <summary>
		/// Gets the Y axis, the axis of the first chart group.
		/// </summary>
		[LocalizationText("Gets the Y axis")]
		public Axis AxisY
		{
			get { return axisY; }
		}

		/// <summary>
		/// Gets the Y2 axis, the axis of the second chart group.
		/// </summary>
		[LocalizationText("Gets the Y2 axis")]
		public Axis AxisY2
		{
			get { return axisY2; }
		}

		/// <summary>
		/// Gets or sets whether the chart is inverted: the X axis vertical and the Y axes
		/// horizontal, so bars lie horizontally.
		/// </summary>
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[LocalizationText("Gets or sets whether the X and Y axes are swapped")]
		public bool Inverted
		{
			get { return _area.IsInverted(); }
			set { _area.SetInverted(value); }
		}

		/// <summary>
		/// Gets the plot area, the rectangle inside the axes where the data is drawn.
		/// </summary>
		[LocalizationText("Gets the plot area")]
		public PlotArea PlotArea
		{
			get { return plotArea; }
		}

		/// <summary>
		/// Gets the style of the chart area; the axes and the plot area inherit from it.
		/// </summary>
		[LocalizationText("Gets the style of the chart area")]
		public Style Style
		{
			get { return style; }
		}
	}
}
