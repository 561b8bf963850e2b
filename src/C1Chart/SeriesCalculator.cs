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
	/// Works out the values of one series as doubles (X, Y, Y1-Y3, the values of each point),
	/// its point count, extremes and whether its X or Y values are sorted. The results are kept
	/// until the series data changes.
	/// </summary>
	internal class SeriesCalculator
	{
		private ChartDataSeries series;
		private bool ready;
		private int count;
		private double[] xValues;
		private double[] yValues;
		private double[] y1Values;
		private double[] y2Values;
		private double[] y3Values;
		private bool xSorted;
		private bool ySorted;
		private bool hasHoles;

		internal SeriesCalculator(ChartDataSeries series)
		{
			this.series = series;
		}

		/// <summary>
		/// Gets or sets whether the values worked out are still valid; false makes the next read
		/// work them out again.
		/// </summary>
		internal bool IsValid
		{
			get { return ready; }
			set { ready = value; }
		}

		private void Prepare()
		{
			if (ready)
			{
				return;
			}
			ChartDataArray x = series.X;
			bool enumerate = series.AutoEnumerate || x.Length == 0;
			count = series.Y.Length;
			if (!enumerate && x.Length < count)
			{
				count = x.Length;
			}
			xValues = new double[count];
			for (int i = 0; i < count; i++)
			{
				xValues[i] = enumerate ? i : x.GetDouble(i);
			}
			yValues = ValuesOf(series.Y);
			y1Values = ValuesOf(series.Y1);
			y2Values = ValuesOf(series.Y2);
			y3Values = ValuesOf(series.Y3);
			xSorted = IsSorted(xValues);
			ySorted = IsSorted(yValues);
			ready = true;
		}

		/// <summary>
		/// The first count values of an array as doubles; values past its end are holes.
		/// </summary>
		private double[] ValuesOf(ChartDataArray array)
		{
			double[] values = new double[count];
			int length = array.Length;
			for (int i = 0; i < count; i++)
			{
				values[i] = i < length ? array.GetDouble(i) : series._hole;
			}
			return values;
		}

		/// <summary>
		/// True when the values never decrease and hold no hole, so they can be searched by
		/// halving.
		/// </summary>
		private bool IsSorted(double[] values)
		{
			for (int i = 0; i < values.Length; i++)
			{
				if (IsHole(values[i], series._hole) || i > 0 && values[i] < values[i - 1])
				{
					return false;
				}
			}
			return true;
		}

		private static bool IsHole(double value, double hole)
		{
			return double.IsNaN(value) || double.IsInfinity(value) || value == hole;
		}

		/// <summary>
		/// The number of points: the length of Y, or of X when that is shorter and the X values
		/// are not enumerated.
		/// </summary>
		internal int GetCount()
		{
			Prepare();
			return count;
		}

		/// <summary>
		/// The X value of each point; the point index when the series enumerates X or has no X
		/// values.
		/// </summary>
		internal double[] Array_X
		{
			get
			{
				Prepare();
				return xValues;
			}
		}

		/// <summary>
		/// The Y value of each point.
		/// </summary>
		internal double[] Array_Y
		{
			get
			{
				Prepare();
				return yValues;
			}
		}

		/// <summary>
		/// The Y1 value of each point.
		/// </summary>
		internal double[] GetY1Array()
		{
			Prepare();
			return y1Values;
		}

		/// <summary>
		/// The Y2 value of each point.
		/// </summary>
		internal double[] GetY2Array()
		{
			Prepare();
			return y2Values;
		}

		/// <summary>
		/// The Y3 value of each point.
		/// </summary>
		internal double[] GetY3Array()
		{
			Prepare();
			return y3Values;
		}

		/// <summary>
		/// How many Y arrays (Y, Y1, Y2, Y3 in this order) hold values plotted on the value axis
		/// for the chart type of the series' group.
		/// </summary>
		internal int GetValueAxisArrayCount()
		{
			ChartGroup group = series._group;
			if (group == null)
			{
				return 1;
			}
			switch (group.ChartType)
			{
				case Chart2DTypeEnum.HiLo:
				case Chart2DTypeEnum.Gantt:
					return 2;
				case Chart2DTypeEnum.HiLoOpenClose:
				case Chart2DTypeEnum.Candle:
					return 4;
				default:
					return 1;
			}
		}

		/// <summary>
		/// How many Y arrays a point of the chart type uses: those on the value axis, and the
		/// size (Y1) of a bubble.
		/// </summary>
		private int ValueCount()
		{
			ChartGroup group = series._group;
			if (group != null && group.ChartType == Chart2DTypeEnum.Bubble)
			{
				return 2;
			}
			return GetValueAxisArrayCount();
		}

		private double[] YArray(int index)
		{
			switch (index)
			{
				case 0:
					return yValues;
				case 1:
					return y1Values;
				case 2:
					return y2Values;
				default:
					return y3Values;
			}
		}

		/// <summary>
		/// The values of one point: X, then Y and the other Y values the chart type uses.
		/// </summary>
		internal double[] GetValues(int index)
		{
			Prepare();
			int n = ValueCount();
			double[] values = new double[n + 1];
			values[0] = xValues[index];
			for (int k = 0; k < n; k++)
			{
				values[k + 1] = YArray(k)[index];
			}
			return values;
		}

		/// <summary>
		/// The values of all points: row 0 holds X, the next rows Y and the other Y values the
		/// chart type uses, one column per point.
		/// </summary>
		internal double[,] GetValues2D()
		{
			Prepare();
			int n = ValueCount();
			double[,] values = new double[n + 1, count];
			for (int i = 0; i < count; i++)
			{
				values[0, i] = xValues[i];
				for (int k = 0; k < n; k++)
				{
					values[k + 1, i] = YArray(k)[i];
				}
			}
			return values;
		}

		/// <summary>
		/// A new (X, Y) point for every point of the series.
		/// </summary>
		internal DataPoint[] GetPoints()
		{
			Prepare();
			DataPoint[] points = new DataPoint[count];
			for (int i = 0; i < count; i++)
			{
				points[i] = new DataPoint(xValues[i], yValues[i]);
			}
			return points;
		}

		/// <summary>
		/// The largest value that is not a hole, or NaN when there is none.
		/// </summary>
		internal double GetMax(double[] values, object hole)
		{
			return Extreme(values, (double)hole, true);
		}

		/// <summary>
		/// The smallest value that is not a hole, or NaN when there is none.
		/// </summary>
		internal double GetMin(double[] values, object hole)
		{
			return Extreme(values, (double)hole, false);
		}

		private static double Extreme(double[] values, double hole, bool largest)
		{
			double extreme = double.NaN;
			for (int i = 0; i < values.Length; i++)
			{
				double value = values[i];
				if (!IsHole(value, hole) && (double.IsNaN(extreme) || (largest ? value > extreme : value < extreme)))
				{
					extreme = value;
				}
			}
			return extreme;
		}

		/// <summary>
		/// Checks the X and Y values against the given hole values; true when one is a hole.
		/// MustReturnPoints tells whether the points are then handed back for drawing.
		/// </summary>
		internal bool CheckHoles(double xHole, double yHole)
		{
			Prepare();
			hasHoles = false;
			for (int i = 0; i < count && !hasHoles; i++)
			{
				hasHoles = IsHole(xValues[i], xHole) || IsHole(yValues[i], yHole);
			}
			return hasHoles;
		}

		/// <summary>
		/// True when the points must be handed back for drawing: the last check by a(xHole, yHole)
		/// found a hole, so they are drawn in pieces, or the series is fitted with a curve.
		/// </summary>
		internal bool MustReturnPoints
		{
			get { return hasHoles || series.FitType != FitTypeEnum.Line; }
		}

		/// <summary>
		/// True when the X values are sorted in increasing order.
		/// </summary>
		internal bool IsXSorted
		{
			get
			{
				Prepare();
				return xSorted;
			}
		}

		/// <summary>
		/// True when the Y values are sorted in increasing order.
		/// </summary>
		internal bool IsYSorted
		{
			get
			{
				Prepare();
				return ySorted;
			}
		}

		/// <summary>
		/// Which array of a series a ChartDataArray holds.
		/// </summary>
		internal enum DataArrayKind
		{
			/// <summary>The X values.</summary>
			X = 0,
			/// <summary>The Y values.</summary>
			Y = 1,
			/// <summary>The Y1 values.</summary>
			Y1 = 2,
			/// <summary>The Y2 values.</summary>
			Y2 = 3,
			/// <summary>The Y3 values.</summary>
			Y3 = 4,
			/// <summary>The points (PointData).</summary>
			PointData = 5
		}
	}
}
