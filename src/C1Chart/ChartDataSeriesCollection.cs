namespace C1.Win.C1Chart
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1ChartBase;
	using C1.Util.Localization;
	using C1.Util.VisualEffects;

	/// <summary>
	/// The data series of a chart group. A series added takes the group as its parent (and, while
	/// its styles are untouched, the default colour and symbol of its position); every change
	/// repaints the chart.
	/// </summary>
	public class ChartDataSeriesCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// The colours given in turn to the series of a chart.
		/// </summary>
		private static readonly Color[] DefaultColors = new Color[]
		{
			Color.DarkBlue, Color.DarkRed, Color.DarkGreen, Color.DarkOrange,
			Color.DarkViolet, Color.Teal, Color.Olive, Color.SaddleBrown
		};

		private ChartData owner;

		internal ChartDataSeriesCollection(ChartData owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Gets the series at the given index.
		/// </summary>
		public ChartDataSeries this[int index]
		{
			get { return (ChartDataSeries)List[index]; }
		}

		/// <summary>
		/// Adds a series and returns its index.
		/// </summary>
		public int Add(ChartDataSeries series)
		{
			return List.Add(series);
		}

		/// <summary>
		/// Adds a new empty series named "series N" and returns it.
		/// </summary>
		public ChartDataSeries AddNewSeries()
		{
			ChartDataSeries series = new ChartDataSeries();
			ChartGroups groups = owner._group._groups;
			if (groups != null)
			{
				series.LabelValue = groups.NextSeriesName();
			}
			List.Add(series);
			return series;
		}

		/// <summary>
		/// Removes a series.
		/// </summary>
		public void Remove(ChartDataSeries series)
		{
			List.Remove(series);
		}

		/// <summary>
		/// Gets the index of a series, or -1 when it is not in the collection.
		/// </summary>
		public int IndexOf(ChartDataSeries series)
		{
			return List.IndexOf(series);
		}

		/// <summary>
		/// The number of series whose Display is not Exclude.
		/// </summary>
		internal int CountNonExcluded
		{
			get
			{
				int count = 0;
				foreach (ChartDataSeries series in List)
				{
					if (series.Display != SeriesDisplayEnum.Exclude)
					{
						count++;
					}
				}
				return count;
			}
		}

		/// <summary>
		/// Makes the next new series name be worked out again from the labels, after a label
		/// changed.
		/// </summary>
		internal void ResetSeriesNumbering()
		{
			ChartGroups groups = owner._group._groups;
			if (groups != null)
			{
				groups.ResetSeriesNumbering();
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			ChartDataSeries series = (ChartDataSeries)value;
			series._parent = owner;
			ApplyDefaultStyles(series);
			if (owner._chart != null)
			{
				series.ApplyDefaultLabelStyle();
			}
			owner.NotifyChanges();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			((ChartDataSeries)oldValue)._parent = null;
			OnInsertComplete(index, newValue);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((ChartDataSeries)value)._parent = null;
			owner.NotifyChanges();
		}

		protected override void OnClear()
		{
			foreach (ChartDataSeries series in List)
			{
				series._parent = null;
			}
		}

		protected override void OnClearComplete()
		{
			owner.NotifyChanges();
		}

		/// <summary>
		/// Gives a series whose styles are untouched the colour, and a symbol shape, of its
		/// position among all series of the chart.
		/// </summary>
		private void ApplyDefaultStyles(ChartDataSeries series)
		{
			ChartGroups groups = owner._group._groups;
			int position = (groups != null ? groups.CountSeries() : Count) - 1;
			Color color = DefaultColors[position % DefaultColors.Length];
			if (series.LineStyle.IsDefault)
			{
				series.LineStyle.Color = color;
			}
			if (series.SymbolStyle.IsDefault)
			{
				int shapes = Enum.GetValues(typeof(SymbolShapeEnum)).Length;
				series.SymbolStyle.Color = color;
				series.SymbolStyle.Shape = (SymbolShapeEnum)(position % (shapes - 1) + 1);
			}
		}
	}
}
