namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Provides data for the DrawLegendEntry event: the legend entry about to be drawn and the
	/// colour of its text, which a handler may change.
	/// </summary>
	public class DrawLegendEntryEventArgs : EventArgs
	{
		private object entry;
		private Color textColor;

		internal DrawLegendEntryEventArgs(global::ChartElement entry, Color textColor)
		{
			this.entry = entry;
			this.textColor = textColor;
		}

		/// <summary>
		/// Gets the object the entry stands for: a ChartDataSeries, a TrendLine, a PointStyle or a
		/// function; null when the entry matches none.
		/// </summary>
		public object Entry
		{
			get { return entry; }
		}

		/// <summary>
		/// Gets or sets the colour of the entry text.
		/// </summary>
		public Color TextColor
		{
			get { return textColor; }
			set { textColor = value; }
		}
	}
}
