namespace C1.Win.C1ChartBase
{
	using System;

	/// <summary>
	/// Rounding helpers of date and time axes. Values are OLE automation dates, in days.
	/// </summary>
	internal class DateAxisMath
	{
		private const double Second = 1.0 / 86400;
		private const double Minute = 1.0 / 1440;
		private const double Hour = 1.0 / 24;
		private const double Month = 365.25 / 12;
		private const double Year = 365.25;

		/// <summary>
		/// Steps an axis of dates may use, in days, from the smallest to the largest.
		/// </summary>
		private static readonly double[] steps = new double[]
		{
			Second, 2 * Second, 5 * Second, 10 * Second, 15 * Second, 30 * Second,
			Minute, 2 * Minute, 5 * Minute, 10 * Minute, 15 * Minute, 30 * Minute,
			Hour, 2 * Hour, 3 * Hour, 6 * Hour, 12 * Hour,
			1, 2, 7, 14,
			Month, 2 * Month, 3 * Month, 6 * Month,
			Year
		};

		/// <summary>
		/// Picks a date format that suits the range between two dates: years for a range of two
		/// years or more, down to seconds for a range under two hours.
		/// </summary>
		internal static string GetDateFormat(double max, double min)
		{
			double range = Math.Abs(max - min);
			if (range >= 2 * Year)
				return "yyyy";
			if (range >= 2 * Month)
				return "MMM yyyy";
			if (range >= 2)
				return "d MMM";
			if (range >= 2 * Hour)
				return "HH:mm";
			return "HH:mm:ss";
		}

		/// <summary>
		/// Gets the smallest date step that is not below the given interval and not finer than
		/// the format string can show; an interval of 0 gives the finest unit of the format (for
		/// example one day for "dd/MM/yy"). The annotation format is DateManual, the date format.
		/// </summary>
		internal static double GetDateStep(double interval, AnnotationFormatEnum format, string formatString)
		{
			double unit = formatUnit(formatString);
			if (interval < unit)
				interval = unit;

			for (int i = 0; i < steps.Length; i++)
			{
				if (steps[i] >= interval * (1 - 1e-9))
					return steps[i];
			}
			// beyond one year: a nice number of years
			return ChartMath.NiceNumber(interval / Year) * Year;
		}

		/// <summary>
		/// Finest unit, in days, that a .NET date format string shows. One letter is a standard
		/// format; otherwise the custom specifiers are read.
		/// </summary>
		private static double formatUnit(string format)
		{
			if (format == null || format.Length == 0)
				return Second;

			if (format.Length == 1)
			{
				switch (format[0])
				{
					case 'd': case 'D': case 'm': case 'M':
						return 1;
					case 'y': case 'Y':
						return Month;
					case 't': case 'g': case 'f':
						return Minute;
					default:
						return Second;
				}
			}

			if (format.IndexOf('s') >= 0 || format.IndexOf('f') >= 0)
				return Second;
			if (format.IndexOf('m') >= 0)
				return Minute;
			if (format.IndexOf('h') >= 0 || format.IndexOf('H') >= 0)
				return Hour;
			if (format.IndexOf('d') >= 0)
				return 1;
			if (format.IndexOf('M') >= 0)
				return Month;
			return Year;
		}

		/// <summary>
		/// Rounds a date to a whole number of units, up when asked and down otherwise. Units of a
		/// month or more follow the calendar (first day of a month or of a year).
		/// </summary>
		internal static double RoundDate(double value, double unit, bool up)
		{
			if (unit <= 0)
				return value;

			if (unit >= Month * 0.9 && value >= -657435 && value <= 2958465)
			{
				DateTime date = DateTime.FromOADate(value);
				int months = unit >= Year * 0.9 ? 12 * Math.Max(1, (int)Math.Round(unit / Year)) : Math.Max(1, (int)Math.Round(unit / Month));
				int index = date.Year * 12 + date.Month - 1;
				index -= index % months;
				DateTime start = new DateTime(index / 12, index % 12 + 1, 1);
				if (up && start < date)
					start = start.AddMonths(months);
				return start.ToOADate();
			}

			double count = value / unit;
			count = up ? Math.Ceiling(count - 1e-9) : Math.Floor(count + 1e-9);
			return count * unit;
		}
	}
}
