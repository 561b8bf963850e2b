namespace C1.Win.C1Chart
{
	using System;
	using System.ComponentModel;
	using C1.Util.Localization;

	/// <summary>
	/// The interval settings and display type of a series in a histogram chart.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ChartHistogram
	{
		private ChartDataSeries series;
		private DisplayTypeEnum displayType = DisplayTypeEnum.Histogram;
		private IntervalMethodEnum intervalMethod = IntervalMethodEnum.Automatic;
		private int intervalNumber = 10;
		private double intervalStart;
		private double intervalWidth = 1;

		internal ChartHistogram(ChartDataSeries owner)
		{
			series = owner;
		}

		/// <summary>
		/// Automatic intervals: IntervalNumber equal intervals from the smallest to the largest Y
		/// value of the series (holes left out). Without values, or when all values are equal,
		/// the width is 1.
		/// </summary>
		internal void GetAutomaticIntervals(out double start, out double width)
		{
			double min = double.MaxValue, max = double.MinValue;
			double[] values = (series == null) ? null : (double[])series.Y.CopyDataOut(typeof(double));
			if (values != null)
			{
				foreach (double v in values)
				{
					if (series.IsHole(v))
						continue;
					min = Math.Min(min, v);
					max = Math.Max(max, v);
				}
			}
			if (min > max)
			{
				start = 0;
				width = 1;
				return;
			}
			start = min;
			width = (max - min) / intervalNumber;
			if (width <= 0)
				width = 1;
		}

		internal ChartDataSeries Series
		{
			get { return series; }
			set { series = value; }
		}

		private void OnChanged()
		{
			if (series != null)
				series.NotifyChanges();
		}

		/// <summary>
		/// Gets or sets whether the series is drawn as bars or as a frequency line through the
		/// interval midpoints.
		/// </summary>
		[DefaultValue(DisplayTypeEnum.Histogram),
		 LocalizationText("Gets or sets whether the series is drawn as bars or as a frequency line through the interval midpoints.")]
		public DisplayTypeEnum DisplayType
		{
			get { return displayType; }
			set
			{
				displayType = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets how the intervals are made: from the data range (Automatic), from
		/// IntervalStart and IntervalWidth (SemiAutomatic) or between the X values of the series
		/// (XDataBoundaries).
		/// </summary>
		[DefaultValue(IntervalMethodEnum.Automatic),
		 LocalizationText("Gets or sets how the histogram intervals are made.")]
		public IntervalMethodEnum IntervalCreationMethod
		{
			get { return intervalMethod; }
			set
			{
				intervalMethod = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the number of intervals (Automatic and SemiAutomatic).
		/// </summary>
		[DefaultValue(10),
		 LocalizationText("Gets or sets the number of intervals.")]
		public int IntervalNumber
		{
			get { return intervalNumber; }
			set
			{
				intervalNumber = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the lower edge of the first interval (SemiAutomatic).
		/// </summary>
		[DefaultValue(0.0),
		 LocalizationText("Gets or sets the lower edge of the first interval.")]
		public double IntervalStart
		{
			get { return intervalStart; }
			set
			{
				intervalStart = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Gets or sets the width of each interval (SemiAutomatic).
		/// </summary>
		[DefaultValue(1.0),
		 LocalizationText("Gets or sets the width of each interval.")]
		public double IntervalWidth
		{
			get { return intervalWidth; }
			set
			{
				intervalWidth = value;
				OnChanged();
			}
		}
	}
}
