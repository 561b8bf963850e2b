using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Provides data for the PostDrawSeries Event.
	/// </summary>
	public class PostDrawSeriesEventArgs : EventArgs
	{
		private Graphics _graphics;
		private ChartDataSeries _series;

		/// <summary>
		/// Internal, so only chart drawing code creates these. Series and graphics are stored as
		/// given, with no null check.
		/// </summary>
		internal PostDrawSeriesEventArgs(ChartDataSeries series, Graphics graphics)
		{
			_series = series;
			_graphics = graphics;
		}

		/// <summary>
		/// Gets the <see cref="System.Drawing.Graphics"></see> used
		/// to draw the series.
		/// </summary>
		public Graphics Graphics
		{
			get { return _graphics; }
		}

		/// <summary>
		/// Gets the data series that has been drawn.
		/// </summary>
		public ChartDataSeries Series
		{
			get { return _series; }
		}
	}

	/// <summary>
	/// Provides data for the PreDrawSeries Event.
	/// </summary>
	public class DrawSeriesEventArgs : PostDrawSeriesEventArgs
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		internal DrawSeriesEventArgs(ChartDataSeries series, Graphics graphics)
			: base(series, graphics) { }

		/// <summary>
		/// Defaults to false, so drawing goes ahead unless a handler sets it. Handlers of the same
		/// event share this instance, so a later handler can reset a value an earlier one set.
		/// </summary>
		private bool _cancel = false;

		/// <summary>
		/// Gets or sets whether the event and subsequent drawing occurs.
		/// </summary>
		public bool Cancel
		{
			get { return _cancel; }
			set { _cancel = value; }
		}
	}
}
