namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;
	using C1.Util.Localization;

	/// <summary>
	/// The trend lines of a chart group's data (ChartData.TrendsList).
	/// </summary>
	public class TrendLinesCollection : System.Collections.CollectionBase
	{
		private ChartData chartData;

		/// <summary>
		/// Initializes a new instance of the <see cref="TrendLinesCollection"/> class.
		/// </summary>
		public TrendLinesCollection()
		{
		}

		internal ChartData ChartData
		{
			get { return chartData; }
			set { chartData = value; }
		}

		/// <summary>
		/// Gets the trend line at the given index.
		/// </summary>
		[LocalizationText("Gets the trend line at the given index.")]
		public TrendLine this[int index]
		{
			get { return (TrendLine)List[index]; }
		}

		/// <summary>
		/// Adds a trend line to the collection and returns its index.
		/// </summary>
		public int Add(TrendLine trendLine)
		{
			return List.Add(trendLine);
		}

		/// <summary>
		/// Removes a trend line from the collection.
		/// </summary>
		public void Remove(TrendLine trendLine)
		{
			List.Remove(trendLine);
		}

		/// <summary>
		/// Links an added trend line to this collection, so that it finds its series and its
		/// changes repaint the chart.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			((TrendLine)value).TLs = this;
			base.OnInsert(index, value);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			NotifyChanges();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((TrendLine)value).TLs = null;
			base.OnRemoveComplete(index, value);
			NotifyChanges();
		}

		protected override void OnClear()
		{
			foreach (TrendLine trendLine in List)
				trendLine.TLs = null;
			base.OnClear();
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			NotifyChanges();
		}

		internal void NotifyChanges()
		{
			if (chartData != null)
				chartData.NotifyChanges();
		}

		/// <summary>
		/// Draws the visible trend lines that lie on the given side of the data: behind it
		/// (foreground false) or over it (foreground true, the lines with PlotOverData). Each line
		/// is fitted anew, so that it follows data changed since the last paint.
		/// </summary>
		internal void Draw(Graphics g, ChartGroup group, bool foreground)
		{
			foreach (TrendLine trendLine in List)
			{
				if (trendLine.Visible && trendLine.PlotOverData == foreground)
				{
					trendLine.CalcDefaultColor();
					trendLine.ClearCalc();
					trendLine.Paint(g, group);
				}
			}
		}
	}
}
