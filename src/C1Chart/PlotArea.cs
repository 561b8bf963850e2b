namespace C1.Win.C1Chart
{
	using System.ComponentModel;
	using System.Drawing;
	using C1.Util.Localization;

	/// <summary>
	/// The plot area of a chart, inside its axes: its colours and style, its 3D view and its
	/// alarm zones.
	/// </summary>
	[TypeConverter(typeof(PlotAreaTypeConverter))]
	public class PlotArea
	{
		/// <summary>
		/// Wrapped core plot rectangle; every property below reads and writes through it.
		/// </summary>
		internal readonly PlotRect _plotarea;
		private Style style;

		internal PlotArea(PlotRect plot)
		{
			_plotarea = plot;
			style = Style.FromChartStyle(plot.Style);
		}

		/// <summary>
		/// Gets or sets the colour the plot area is filled with.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[LocalizationText("Gets or sets the background color of the plot area")]
		public Color BackColor
		{
			get { return style.BackColor; }
			set { style.BackColor = value; }
		}

		/// <summary>
		/// Gets or sets the second colour of a gradient fill of the plot area.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[LocalizationText("Gets or sets the second background color of the plot area")]
		public Color BackColor2
		{
			get { return style.BackColor2; }
			set { style.BackColor2 = value; }
		}

		/// <summary>
		/// Gets the style of the plot area.
		/// </summary>
		[LocalizationText("Gets the style of the plot area")]
		public Style Style
		{
			get { return style; }
		}

		/// <summary>
		/// Gets the 3D view settings of the plot.
		/// </summary>
		[LocalizationText("Gets the 3D view settings")]
		public View3D View3D
		{
			get { return _plotarea.view3D; }
		}

		/// <summary>
		/// Gets the alarm zones shaded behind the data.
		/// </summary>
		[LocalizationText("Gets the alarm zones of the plot area")]
		public AlarmZonesCollection AlarmZones
		{
			get { return _plotarea.AlarmZones(); }
		}
	}
}
