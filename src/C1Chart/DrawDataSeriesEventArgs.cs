namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Provides data for the DrawDataSeries event: where a series is about to be drawn, and the
	/// brush or pen a handler may give it instead of its own styles.
	/// </summary>
	public class DrawDataSeriesEventArgs : EventArgs
	{
		private int seriesIndex;
		private RectangleF bounds;
		private bool isLegend;
		private Brush brush;
		private Pen pen;
		private bool disposeBrush;

		/// <summary>
		/// Arguments for a series drawn in the plot area.
		/// </summary>
		internal DrawDataSeriesEventArgs(PlotRect plot, int seriesIndex, RectangleF bounds)
			: this(-1, seriesIndex, bounds, false)
		{
		}

		/// <summary>
		/// Arguments for a series drawn in the plot area or, when isLegend is true, for its
		/// image in the legend entry of the given group.
		/// </summary>
		internal DrawDataSeriesEventArgs(int groupIndex, int seriesIndex, RectangleF bounds, bool isLegend)
		{
			this.seriesIndex = seriesIndex;
			this.bounds = bounds;
			this.isLegend = isLegend;
		}

		/// <summary>
		/// Disposes the brush a handler set when it asked for that with DisposeBrush; a brush
		/// without that flag, and any pen, still belong to the handler. Called by the renderer
		/// when it has finished with these arguments.
		/// </summary>
		internal void Release()
		{
			if (brush != null && disposeBrush)
				brush.Dispose();
			brush = null;
		}

		/// <summary>
		/// Gets the index of the series in its group.
		/// </summary>
		public int SeriesIndex
		{
			get { return seriesIndex; }
		}

		/// <summary>
		/// Gets the bounds of the drawing, for sizing a gradient or texture brush.
		/// </summary>
		public RectangleF Bounds
		{
			get { return bounds; }
		}

		/// <summary>
		/// Gets whether the series image of a legend entry is drawn rather than the series itself.
		/// </summary>
		public bool IsLegend
		{
			get { return isLegend; }
		}

		/// <summary>
		/// Gets or sets the brush that fills the series (or draws its lines) instead of its styles.
		/// </summary>
		public Brush Brush
		{
			get { return brush; }
			set { brush = value; }
		}

		/// <summary>
		/// Gets or sets the pen that draws the series lines; used when no Brush is set.
		/// </summary>
		public Pen Pen
		{
			get { return pen; }
			set { pen = value; }
		}

		/// <summary>
		/// Gets or sets whether the chart disposes the Brush once it has drawn with it.
		/// </summary>
		public bool DisposeBrush
		{
			get { return disposeBrush; }
			set { disposeBrush = value; }
		}
	}
}
