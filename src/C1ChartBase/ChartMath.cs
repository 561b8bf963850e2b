namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Globalization;
	using System.Text;

	/// <summary>
	/// Number helpers of the chart: axis rounding and tick values, pixel conversion, clamping,
	/// line clipping, hit distances and the text form of coordinate arrays.
	/// </summary>
	internal static class ChartMath
	{
		/// <summary>
		/// Rounds a number to at most 15 decimals (the limit of Math.Round), which removes the
		/// binary noise left by multiplying with a power of ten.
		/// </summary>
		private static double roundDecimals(double value, int decimals)
		{
			if (decimals < 0)
				decimals = 0;
			else if (decimals > 15)
				decimals = 15;
			return Math.Round(value, decimals);
		}

		/// <summary>
		/// Gets the smallest "nice" value, 1, 2 or 5 times a power of ten, that is not below the
		/// given value; for example 37 gives 50 and 0.12 gives 0.2.
		/// </summary>
		internal static double NiceNumber(double value)
		{
			if (value <= 0 || double.IsNaN(value) || double.IsInfinity(value))
				return value;

			int power = (int)Math.Floor(Math.Log10(value));
			double scale = Math.Pow(10, power);
			double mantissa = value / scale;
			double nice;
			if (mantissa <= 1)
				nice = 1;
			else if (mantissa <= 2)
				nice = 2;
			else if (mantissa <= 5)
				nice = 5;
			else
				nice = 10;
			return roundDecimals(nice * scale, -power);
		}

		/// <summary>
		/// Rounds a value down to a multiple of 10 to the given power; for example power 2 turns
		/// 350 into 300. Used for an automatic axis minimum.
		/// </summary>
		internal static double RoundDownToPower(int power, double value)
		{
			double step = Math.Pow(10, power);
			return roundDecimals(Math.Floor(value / step) * step, -power);
		}

		/// <summary>
		/// Rounds a value to a multiple of 10 to the given power, up when the flag is set and to
		/// the nearest multiple otherwise; for example (260, 2, true) gives 300, (0.4, 0, true)
		/// gives 1 and (260, 2, false) gives 300. Axis units take the doubled label interval
		/// rounded up, so neighbouring labels keep a gap.
		/// </summary>
		internal static double RoundToPower(double value, int power, bool up)
		{
			double step = Math.Pow(10, power);
			double count = up ? Math.Ceiling(value / step) : Math.Round(value / step);
			return roundDecimals(count * step, -power);
		}

		/// <summary>
		/// Tick values of a logarithmic axis between minimum and maximum. A unit of at least the
		/// base puts one value at each power of the base (a unit of base squared at every other
		/// power, and so on); a smaller unit puts values at 1, 1+unit, 1+2*unit... times each
		/// power, so a unit of 1 with base 10 gives 1, 2, ... 9, 10, 20, ...
		/// </summary>
		internal static double[] LogTickValues(double max, double min, double unit, double logBase)
		{
			ArrayList values = new ArrayList();
			if (min > 0 && max >= min && logBase > 1 && unit > 0)
			{
				double tolerance = 1e-9;
				int first = (int)Math.Floor(Math.Log(min, logBase) + tolerance);
				int last = (int)Math.Ceiling(Math.Log(max, logBase) - tolerance);
				int decadeStep = 1;
				if (unit >= logBase)
					decadeStep = Math.Max(1, (int)Math.Round(Math.Log(unit, logBase)));

				for (int power = first; power <= last; power += decadeStep)
				{
					double decade = Math.Pow(logBase, power);
					for (double factor = 1; factor < logBase - tolerance; factor += unit)
					{
						double value = factor * decade;
						if (value >= min * (1 - tolerance) && value <= max * (1 + tolerance))
							values.Add(value);
						if (unit >= logBase)
							break;
					}
				}
			}
			return (double[])values.ToArray(typeof(double));
		}

		/// <summary>
		/// Tick values from minimum to maximum, one unit apart. When rounding is asked for (number
		/// axes) the values sit on whole multiples of the unit and are rounded to the given
		/// decimals, or to those of the unit when it has more; otherwise (time axes, values in
		/// days) they sit on whole units of the calendar, for example on the first day of each
		/// month for a unit of a month.
		/// </summary>
		internal static double[] TickValues(double max, double min, double unit, int decimals, bool round)
		{
			ArrayList values = new ArrayList();
			if (unit > 0 && max >= min && !double.IsInfinity(max - min))
			{
				double tolerance = unit * 1e-9;
				if (!round)
				{
					// Months differ in length, so each value is the next calendar unit after
					// half a unit past the one before; a unit too small for the dates ends it.
					double previous = double.MinValue;
					for (double value = DateAxisMath.RoundDate(min, unit, true); value > previous && value <= max + tolerance; value = DateAxisMath.RoundDate(value + unit / 2, unit, true))
					{
						values.Add(value);
						previous = value;
					}
					return (double[])values.ToArray(typeof(double));
				}
				// A value is never rounded coarser than the unit it steps by: 0.5 keeps one
				// decimal, 0.25 two.
				int unitDecimals = DecimalsOfMagnitude(unit);
				while (unitDecimals < 15 && Math.Abs(roundDecimals(unit, unitDecimals) - unit) > tolerance)
					unitDecimals++;
				decimals = Math.Max(decimals, unitDecimals);
				double first = Math.Ceiling((min - tolerance) / unit) * unit;
				long count = (long)Math.Floor((max - first + tolerance) / unit);
				for (long i = 0; i <= count; i++)
					values.Add(roundDecimals(first + i * unit, decimals));
			}
			return (double[])values.ToArray(typeof(double));
		}

		/// <summary>
		/// Distance from the point (px, py) to the line segment (x1, y1)-(x2, y2).
		/// </summary>
		internal static double DistanceToSegment(double x1, double y1, double x2, double y2, double px, double py)
		{
			double dx = x2 - x1;
			double dy = y2 - y1;
			double lengthSquared = dx * dx + dy * dy;
			double t = 0;
			if (lengthSquared > 0)
				t = Clamp(((px - x1) * dx + (py - y1) * dy) / lengthSquared, 0, 1);
			double cx = x1 + t * dx - px;
			double cy = y1 + t * dy - py;
			return Math.Sqrt(cx * cx + cy * cy);
		}

		/// <summary>
		/// Joins numbers into one string with the delimiter, in the invariant culture and round
		/// trip format, so that the string reads back to the same values.
		/// </summary>
		internal static string JoinValues(double[] values, char delimiter)
		{
			if (values == null)
				return string.Empty;

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < values.Length; i++)
			{
				if (i > 0)
					sb.Append(delimiter);
				sb.Append(values[i].ToString("R", CultureInfo.InvariantCulture));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Reads numbers written by <see cref="JoinValues(double[], char)"/>; an empty string gives
		/// an empty array.
		/// </summary>
		internal static double[] SplitValues(string text, char delimiter)
		{
			if (text == null || text.Length == 0)
				return new double[0];

			string[] parts = text.Split(delimiter);
			double[] values = new double[parts.Length];
			for (int i = 0; i < parts.Length; i++)
				values[i] = double.Parse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture);
			return values;
		}

		/// <summary>
		/// Whether the point (x, y) lies inside the polygon made of the first count points (even
		/// odd rule).
		/// </summary>
		internal static bool PointInPolygon(int count, PointF[] points, float x, float y)
		{
			bool inside = false;
			for (int i = 0, j = count - 1; i < count; j = i++)
			{
				PointF pi = points[i];
				PointF pj = points[j];
				if ((pi.Y > y) != (pj.Y > y) &&
					x < (pj.X - pi.X) * (y - pi.Y) / (pj.Y - pi.Y) + pi.X)
					inside = !inside;
			}
			return inside;
		}

		/// <summary>
		/// Grows the first rectangle so that it also holds the second one.
		/// </summary>
		internal static void UnionRect(ref RectangleF bounds, ref RectangleF other)
		{
			bounds = RectangleF.Union(bounds, other);
		}

		/// <summary>
		/// Number of decimals that the magnitude of a value asks for: minus the power of ten of its
		/// leading digit, so 350 gives -2, 7 gives 0 and 0.05 gives 2. Zero gives 0.
		/// </summary>
		internal static int DecimalsOfMagnitude(double value)
		{
			value = Math.Abs(value);
			if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
				return 0;
			return -(int)Math.Floor(Math.Log10(value));
		}

		/// <summary>
		/// Rounds a value up to a multiple of 10 to the given power; for example power 2 turns 350
		/// into 400. Used for an automatic axis maximum.
		/// </summary>
		internal static double RoundUpToPower(int power, double value)
		{
			double step = Math.Pow(10, power);
			return roundDecimals(Math.Ceiling(value / step) * step, -power);
		}

		/// <summary>
		/// Index of the last value of an ascending array that a line drawn up to the limit needs:
		/// the first value at or above the limit, else the last value; -1 when every value is
		/// above it.
		/// </summary>
		internal static int LastVisibleIndex(double[] values, double max)
		{
			int low = 0, high = values.Length - 1, found = -1;
			while (low <= high)
			{
				int mid = (low + high) / 2;
				if (values[mid] <= max)
				{
					found = mid;
					low = mid + 1;
				}
				else
					high = mid - 1;
			}
			if (found >= 0 && found < values.Length - 1 && values[found] < max)
				found++;
			return found;
		}

		/// <summary>
		/// Index of the first value of an ascending array that a line drawn from the limit needs:
		/// the last value at or below the limit, else the first value; -1 when every value is
		/// below it.
		/// </summary>
		internal static int FirstVisibleIndex(double[] values, double min)
		{
			int low = 0, high = values.Length - 1, found = -1;
			while (low <= high)
			{
				int mid = (low + high) / 2;
				if (values[mid] >= min)
				{
					found = mid;
					high = mid - 1;
				}
				else
					low = mid + 1;
			}
			if (found > 0 && values[found] > min)
				found--;
			return found;
		}

		/// <summary>
		/// Limits a value to the range from min to max.
		/// </summary>
		internal static double Clamp(double value, double min, double max)
		{
			if (value < min)
				return min;
			if (value > max)
				return max;
			return value;
		}

		/// <summary>
		/// Limits a pixel coordinate to the range between two screen edges, given in either
		/// order.
		/// </summary>
		internal static float LimitToScreen(float value, float edge1, float edge2)
		{
			return (float)Clamp(value, Math.Min(edge1, edge2), Math.Max(edge1, edge2));
		}

		/// <summary>
		/// Cuts the line (x1, y1)-(x2, y2) to the rectangle (Liang-Barsky). Returns false, leaving
		/// the ends as they are, when no part of the line lies in the rectangle.
		/// </summary>
		internal static bool ClipLine(Rectangle r, ref double x1, ref double y1, ref double x2, ref double y2)
		{
			double dx = x2 - x1;
			double dy = y2 - y1;
			double t0 = 0, t1 = 1;
			if (!ClipEdge(-dx, x1 - r.Left, ref t0, ref t1) ||
				!ClipEdge(dx, r.Right - x1, ref t0, ref t1) ||
				!ClipEdge(-dy, y1 - r.Top, ref t0, ref t1) ||
				!ClipEdge(dy, r.Bottom - y1, ref t0, ref t1))
				return false;
			// An end that is not cut keeps its exact value.
			double sx = x1, sy = y1;
			if (t0 > 0)
			{
				x1 = sx + t0 * dx;
				y1 = sy + t0 * dy;
			}
			if (t1 < 1)
			{
				x2 = sx + t1 * dx;
				y2 = sy + t1 * dy;
			}
			return true;
		}

		/// <summary>
		/// Narrows the range t0..t1 of the line by one edge: p is the line's motion across the
		/// edge, q the room inside it at the start. False when nothing is left.
		/// </summary>
		private static bool ClipEdge(double p, double q, ref double t0, ref double t1)
		{
			// parallel to this edge: outside it means nothing is visible
			if (p == 0)
				return q >= 0;
			double t = q / p;
			if (p < 0)
			{
				if (t > t1)
					return false;
				if (t > t0)
					t0 = t;
			}
			else
			{
				if (t < t0)
					return false;
				if (t < t1)
					t1 = t;
			}
			return true;
		}

		/// <summary>
		/// Converts a coordinate to a whole pixel, rounding to the nearest one.
		/// </summary>
		internal static int RoundToPixel(double value)
		{
			return (int)Math.Round(value);
		}
	}
}
