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
	/// The data of one chart group: its series, point styles, trend lines and functions, the
	/// value that marks a hole, and the extremes of the data for the axes.
	/// </summary>
	public class ChartData
	{
		private ChartGroup group;
		private ChartDataSeriesCollection seriesList;
		private PointStylesCollection pointStylesList;
		private TrendLinesCollection trendsList;
		private FunctionsCollection functionsList;
		private DataHighlight highLight;
		private double hole = double.MaxValue;

		internal ChartData(ChartGroup group)
		{
			this.group = group;
			seriesList = new ChartDataSeriesCollection(this);
			pointStylesList = new PointStylesCollection();
			pointStylesList.ChartData = this;
			trendsList = new TrendLinesCollection();
			trendsList.ChartData = this;
			functionsList = new FunctionsCollection();
			highLight = new DataHighlight();
			highLight.ChartData = this;
		}

		internal ChartGroup _group
		{
			get { return group; }
		}

		internal C1Chart _chart
		{
			get { return group._chart; }
		}

		/// <summary>
		/// Gets the data series of the group.
		/// </summary>
		[LocalizationText("Gets the collection of data series.")]
		public ChartDataSeriesCollection SeriesList
		{
			get { return seriesList; }
		}

		/// <summary>
		/// Gets the point styles that draw selected points differently.
		/// </summary>
		[LocalizationText("Gets the collection of point styles.")]
		public PointStylesCollection PointStylesList
		{
			get { return pointStylesList; }
		}

		/// <summary>
		/// Gets the trend lines drawn over the series.
		/// </summary>
		[LocalizationText("Gets the collection of trend lines.")]
		public TrendLinesCollection TrendsList
		{
			get { return trendsList; }
		}

		internal FunctionsCollection FunctionsList
		{
			get { return functionsList; }
		}

		/// <summary>
		/// Gets the highlight of the series or point under the mouse.
		/// </summary>
		[LocalizationText("Gets the highlight of the series or point under the mouse.")]
		public DataHighlight HighLight
		{
			get { return highLight; }
		}

		/// <summary>
		/// Gets or sets the value that marks a missing data point; NaN and infinities are holes
		/// too. Points with a hole value are not drawn and do not count in the axis ranges.
		/// </summary>
		[LocalizationText("Gets or sets the value that marks a missing data point.")]
		public double Hole
		{
			get { return hole; }
			set
			{
				if (!hole.Equals(value))
				{
					hole = value;
					group.ResetSeries();
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// True when the value is NaN, an infinity or the hole value.
		/// </summary>
		internal bool IsHole(double value)
		{
			return double.IsNaN(value) || double.IsInfinity(value) || value == hole;
		}

		internal ChartDataSeries this[int index]
		{
			get { return seriesList[index]; }
		}

		/// <summary>
		/// True when any series has a hole in its X or Y values.
		/// </summary>
		internal bool _hasHoles()
		{
			foreach (ChartDataSeries series in seriesList)
			{
				if (series.Calculator.CheckHoles(hole, hole))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when the group holds no series, so its data is still the default.
		/// </summary>
		internal bool IsDefaultWidth()
		{
			return seriesList.Count == 0;
		}

		/// <summary>
		/// The largest X value of the series that are shown.
		/// </summary>
		internal double MaxX
		{
			get { return ShownExtremeX(true); }
		}

		/// <summary>
		/// The smallest X value of the series that are shown.
		/// </summary>
		internal double MinX
		{
			get { return ShownExtremeX(false); }
		}

		private double ShownExtremeX(bool max)
		{
			double result = double.NaN;
			foreach (ChartDataSeries series in seriesList)
			{
				if (series.Display != SeriesDisplayEnum.Exclude && series.Display != SeriesDisplayEnum.Hide)
				{
					result = Fold(result, max ? series.cacheMaxX : series.cacheMinX, max, false);
				}
			}
			return result;
		}

		/// <summary>
		/// The extremes of the series that are not excluded, for the axes; NaN where there is no
		/// value. Holes are skipped; with logX or logY values that are not positive are skipped
		/// on that axis. On a stacked group the Y extremes are those of the running sums.
		/// </summary>
		internal void GetExtremes(ref double maxX, ref double minX, ref double maxY, ref double minY, bool logX = false, bool logY = false)
		{
			maxX = minX = maxY = minY = double.NaN;
			bool stacked = group._isStacked;
			double[] sums = null;
			foreach (ChartDataSeries series in seriesList)
			{
				if (series.Display == SeriesDisplayEnum.Exclude)
				{
					continue;
				}
				SeriesCalculator calculator = series.Calculator;
				if (logX && !series._isHistogram)
				{
					FoldAll(calculator.Array_X, ref maxX, ref minX, true);
				}
				else
				{
					maxX = Fold(maxX, series.cacheMaxX, true, logX);
					minX = Fold(minX, series.cacheMinX, false, logX);
				}
				if (stacked)
				{
					sums = AddToStack(sums, calculator.Array_Y, ref maxY, ref minY, logY);
				}
				else if (logY && !series._isHistogram)
				{
					int count = calculator.GetValueAxisArrayCount();
					FoldAll(calculator.Array_Y, ref maxY, ref minY, true);
					if (count > 1)
					{
						FoldAll(calculator.GetY1Array(), ref maxY, ref minY, true);
					}
					if (count > 2)
					{
						FoldAll(calculator.GetY2Array(), ref maxY, ref minY, true);
					}
					if (count > 3)
					{
						FoldAll(calculator.GetY3Array(), ref maxY, ref minY, true);
					}
				}
				else
				{
					maxY = Fold(maxY, series.cacheMaxY, true, logY);
					minY = Fold(minY, series.cacheMinY, false, logY);
				}
			}
		}

		/// <summary>
		/// Adds the values of a series to the running sums of the stack (holes add nothing) and
		/// folds each new sum into the extremes.
		/// </summary>
		private double[] AddToStack(double[] sums, double[] values, ref double max, ref double min, bool positiveOnly)
		{
			if (sums == null || sums.Length < values.Length)
			{
				double[] grown = new double[values.Length];
				if (sums != null)
				{
					sums.CopyTo(grown, 0);
				}
				sums = grown;
			}
			for (int i = 0; i < values.Length; i++)
			{
				if (!IsHole(values[i]))
				{
					sums[i] += values[i];
					max = Fold(max, sums[i], true, positiveOnly);
					min = Fold(min, sums[i], false, positiveOnly);
				}
			}
			return sums;
		}

		private void FoldAll(double[] values, ref double max, ref double min, bool positiveOnly)
		{
			for (int i = 0; i < values.Length; i++)
			{
				max = Fold(max, values[i], true, positiveOnly);
				min = Fold(min, values[i], false, positiveOnly);
			}
		}

		/// <summary>
		/// The running extreme with value folded in; holes, and with positiveOnly values that are
		/// not positive, leave it as it is.
		/// </summary>
		private double Fold(double extreme, double value, bool max, bool positiveOnly)
		{
			if (IsHole(value) || positiveOnly && value <= 0)
			{
				return extreme;
			}
			if (double.IsNaN(extreme) || (max ? value > extreme : value < extreme))
			{
				return value;
			}
			return extreme;
		}

		/// <summary>
		/// Makes the chart lay out and repaint after the data changed; the trend lines fit the new
		/// data when next asked.
		/// </summary>
		internal void NotifyChanges()
		{
			foreach (TrendLine trendLine in trendsList)
				trendLine.ClearCalc();
			if (group._chart != null)
			{
				group._ReleaseRenderObject();
				group.RefreshChart();
			}
		}
	}
}
