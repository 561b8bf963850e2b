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
	/// One value array of a series (X, Y, Y1, Y2, Y3) kept in the element type it was given, or
	/// the series' points as PointF values (PointData, a view of X and Y). A change notifies the
	/// series, which notifies the chart.
	/// </summary>
	[Editor(typeof(C1.Win.C1Chart.DataEditor.Chart2dDataTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class ChartDataArray
	{
		private ChartDataSeries owner;
		private SeriesCalculator.DataArrayKind kind;
		private Array data;
		private double[] doubles;
		private string dataField = string.Empty;

		internal ChartDataArray(ChartDataSeries owner, SeriesCalculator.DataArrayKind kind)
		{
			this.owner = owner;
			this.kind = kind;
		}

		private bool IsPointData
		{
			get { return kind == SeriesCalculator.DataArrayKind.PointData; }
		}

		/// <summary>
		/// Copies the values of an array (double[], float[], int[], DateTime[], object[] and other
		/// element types; PointF[] for PointData) into the array; null empties it.
		/// </summary>
		public void CopyDataIn(object values)
		{
			if (IsPointData)
			{
				PointF[] points = (PointF[])values;
				float[] x = null;
				float[] y = null;
				if (points != null)
				{
					x = new float[points.Length];
					y = new float[points.Length];
					for (int i = 0; i < points.Length; i++)
					{
						x[i] = points[i].X;
						y[i] = points[i].Y;
					}
				}
				owner.X.CopyDataIn(x);
				owner.Y.CopyDataIn(y);
				return;
			}
			data = values == null ? null : (Array)((Array)values).Clone();
			Changed();
		}

		/// <summary>
		/// A copy of the values in their own element type.
		/// </summary>
		public object CopyDataOut()
		{
			if (IsPointData)
			{
				return CopyDataOut(typeof(PointF));
			}
			if (data == null)
			{
				return Array.CreateInstance(DataType, 0);
			}
			return data.Clone();
		}

		/// <summary>
		/// A copy of the values converted to the given element type (double, DateTime, object or
		/// any type a double converts to; PointF for PointData).
		/// </summary>
		public object CopyDataOut(Type type)
		{
			if (data != null && data.GetType().GetElementType() == type)
			{
				return data.Clone();
			}
			int length = Length;
			Array result = Array.CreateInstance(type, length);
			for (int i = 0; i < length; i++)
			{
				if (type == typeof(double))
				{
					result.SetValue(GetDouble(i), i);
				}
				else if (type == typeof(object))
				{
					result.SetValue(this[i], i);
				}
				else if (IsPointData)
				{
					result.SetValue((PointF)this[i], i);
				}
				else
				{
					result.SetValue(new C1ChartDataConverter(GetDouble(i)).ToType(type), i);
				}
			}
			return result;
		}

		/// <summary>
		/// Gets or sets one value; a value set is converted to the element type of the array.
		/// </summary>
		public object this[int index]
		{
			get
			{
				if (IsPointData)
				{
					return new PointF((float)owner.Calculator.Array_X[index], (float)owner.Calculator.Array_Y[index]);
				}
				return data.GetValue(index);
			}
			set
			{
				if (IsPointData)
				{
					PointF point = (PointF)value;
					owner.X[index] = point.X;
					owner.Y[index] = point.Y;
					return;
				}
				Type type = data.GetType().GetElementType();
				if (type != typeof(object) && value != null && value.GetType() != type)
				{
					value = new C1ChartDataConverter(value).ToType(type);
				}
				data.SetValue(value, index);
				Changed();
			}
		}

		/// <summary>
		/// The number of values; for PointData the number of points of the series.
		/// </summary>
		public int Length
		{
			get
			{
				if (IsPointData)
				{
					return owner.Length;
				}
				return data == null ? 0 : data.Length;
			}
		}

		/// <summary>
		/// Gets or sets the name of the data source field the array is bound to; empty when it
		/// is not bound.
		/// </summary>
		[DefaultValue("")]
		[LocalizationText("Gets or sets the data field the array is bound to.")]
		[Editor(typeof(C1DataMemberFieldEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string DataField
		{
			get { return dataField; }
			set
			{
				dataField = value == null ? string.Empty : value;
				DataBinding.SeriesBinder.Fill(this);
				owner.NotifyChanges();
			}
		}

		/// <summary>
		/// The element type of the values: the type of the array given, or for an object array
		/// the type of its first value that is not null; double while empty.
		/// </summary>
		public Type DataType
		{
			get
			{
				if (IsPointData)
				{
					return typeof(PointF);
				}
				if (data == null)
				{
					return typeof(double);
				}
				Type type = data.GetType().GetElementType();
				if (type == typeof(object))
				{
					foreach (object value in data)
					{
						if (value != null && !(value is DBNull))
						{
							return value.GetType();
						}
					}
				}
				return type;
			}
		}

		/// <summary>
		/// The hole value of the series' group.
		/// </summary>
		internal double Hole
		{
			get { return owner._hole; }
		}

		/// <summary>
		/// True when a value is missing: null, DBNull, or a number the series counts as a hole (a
		/// point whose X or Y is one).
		/// </summary>
		internal bool IsHole(object value)
		{
			if (value is PointF)
				return IsHole(((PointF)value).X) || IsHole(((PointF)value).Y);
			double number = value == null || value is DBNull ? double.NaN : new C1ChartDataConverter(value).DoubleVal;
			return double.IsNaN(number) || double.IsInfinity(number) || number == Hole;
		}

		internal SeriesCalculator.DataArrayKind Kind
		{
			get { return kind; }
		}

		internal ChartDataSeries Owner
		{
			get { return owner; }
		}

		/// <summary>
		/// The chart of the array's series, where the data field editor looks up the fields of
		/// its data source; null while the series is in no chart.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Control ParentControl
		{
			get { return owner._group == null ? null : owner._group._chart; }
		}

		/// <summary>
		/// The array's name as the data editor shows it.
		/// </summary>
		internal string IndexName
		{
			get
			{
				switch (kind)
				{
					case SeriesCalculator.DataArrayKind.X:
						return "X";
					case SeriesCalculator.DataArrayKind.Y:
						return "Y";
					case SeriesCalculator.DataArrayKind.Y1:
						return "Y1";
					case SeriesCalculator.DataArrayKind.Y2:
						return "Y2";
					case SeriesCalculator.DataArrayKind.Y3:
						return "Y3";
					default:
						return "PointData";
				}
			}
		}

		/// <summary>
		/// One value as a double (a date as its OLE Automation date); a missing value gives the
		/// hole value.
		/// </summary>
		internal double GetDouble(int index)
		{
			if (doubles == null)
			{
				doubles = new double[Length];
				for (int i = 0; i < doubles.Length; i++)
				{
					double value = C1ChartDataConverter.ToDouble(data.GetValue(i));
					doubles[i] = double.IsNaN(value) ? Hole : value;
				}
			}
			return doubles[index];
		}

		/// <summary>
		/// Drops the values kept as doubles, so they are read again from the data.
		/// </summary>
		internal void ClearDoubleCache()
		{
			doubles = null;
		}

		private void Changed()
		{
			ClearDoubleCache();
			owner.InvalidateCache();
			owner.NotifyChanges();
		}
	}
}
