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
	/// Converts a chart value between double, DateTime and other types. A DateTime maps to its
	/// OLE Automation date, the double scale the axes and the data arrays use.
	/// </summary>
	internal class C1ChartDataConverter
	{
		/// <summary>
		/// The open range of OLE Automation dates that DateTime.FromOADate accepts.
		/// </summary>
		private const double MinOADate = -657435.0;
		private const double MaxOADate = 2958466.0;

		private object value;

		/// <summary>
		/// A converter of the value: a number, a date, a string, or an array of them.
		/// </summary>
		internal C1ChartDataConverter(object value)
		{
			this.value = value;
		}

		/// <summary>
		/// The value as a double: a DateTime as its OLE Automation date, a number as itself, a
		/// string as the number or date it reads as; NaN when there is no such value.
		/// </summary>
		internal double DoubleVal
		{
			get { return ToDouble(value); }
		}

		/// <summary>
		/// The value as a DateTime; doubles beyond the DateTime range give DateTime.MinValue or
		/// DateTime.MaxValue.
		/// </summary>
		internal DateTime DateVal
		{
			get
			{
				if (value is DateTime)
				{
					return (DateTime)value;
				}
				return ToDate(DoubleVal);
			}
		}

		/// <summary>
		/// The value, an array or a single value, as an array of doubles.
		/// </summary>
		internal double[] DoubleValArray
		{
			get
			{
				double[] doubles = value as double[];
				if (doubles != null)
				{
					return doubles;
				}
				Array array = value as Array;
				if (array == null)
				{
					return new double[] { DoubleVal };
				}
				doubles = new double[array.Length];
				for (int i = 0; i < doubles.Length; i++)
				{
					doubles[i] = ToDouble(array.GetValue(i));
				}
				return doubles;
			}
		}

		/// <summary>
		/// The value converted to the given type: DateTime as a date, object and double as a
		/// double, any other type by Convert.ChangeType from the double.
		/// </summary>
		internal object ToType(Type type)
		{
			if (type == typeof(DateTime))
			{
				return DateVal;
			}
			if (type == typeof(double) || type == typeof(object))
			{
				return DoubleVal;
			}
			return Convert.ChangeType(DoubleVal, type);
		}

		/// <summary>
		/// A value as a double, NaN for null, DBNull and values that are not numbers or dates.
		/// </summary>
		internal static double ToDouble(object value)
		{
			if (value is double)
			{
				return (double)value;
			}
			if (value is DateTime)
			{
				return ((DateTime)value).ToOADate();
			}
			string text = value as string;
			if (text != null)
			{
				double number;
				if (double.TryParse(text, out number))
				{
					return number;
				}
				DateTime date;
				if (DateTime.TryParse(text, out date))
				{
					return date.ToOADate();
				}
				return double.NaN;
			}
			if (value == null || value is DBNull || !(value is IConvertible))
			{
				return double.NaN;
			}
			return Convert.ToDouble(value);
		}

		/// <summary>
		/// An OLE Automation date as a DateTime, clamped to the DateTime range.
		/// </summary>
		internal static DateTime ToDate(double value)
		{
			if (double.IsNaN(value) || value <= MinOADate)
			{
				return DateTime.MinValue;
			}
			if (value >= MaxOADate)
			{
				return DateTime.MaxValue;
			}
			return DateTime.FromOADate(value);
		}
	}
}
