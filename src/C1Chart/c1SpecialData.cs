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
	/// Base of the settings a chart group keeps for one chart type (Bar, Bubble, Circular, Gantt,
	/// HiLoData, Histogram, Pie); a change repaints the group's chart.
	/// </summary>
	public abstract class c1SpecialData
	{
		/// <summary>
		/// The chart group the settings belong to; null until they are attached to one.
		/// </summary>
		internal ChartGroup _group;

		internal c1SpecialData()
		{
		}

		internal c1SpecialData(ChartGroup group)
		{
			_group = group;
		}

		/// <summary>
		/// True when the settings apply to the given chart type.
		/// </summary>
		internal virtual bool isChartType(Chart2DTypeEnum chartType)
		{
			return false;
		}

		/// <summary>
		/// True when every setting has its default value, so nothing needs to be saved.
		/// </summary>
		internal virtual bool IsDefault
		{
			get { return true; }
		}

		/// <summary>
		/// A copy of the settings that belongs to the given group.
		/// </summary>
		internal c1SpecialData Clone(ChartGroup group)
		{
			c1SpecialData copy = (c1SpecialData)MemberwiseClone();
			copy._group = group;
			return copy;
		}

		/// <summary>
		/// Lays out and repaints the group's chart after a setting changed.
		/// </summary>
		internal void NotifyChanges()
		{
			if (_group != null && _group._chart != null)
			{
				_group._ReleaseRenderObject();
				_group.RefreshChart();
			}
		}

		/// <summary>
		/// Stores value in field, first raised to min and then lowered to max; true when the
		/// field changed.
		/// </summary>
		internal bool SetIntProperty(ref int field, int value, int min, int max)
		{
			if (value < min)
			{
				value = min;
			}
			if (value > max)
			{
				value = max;
			}
			if (field == value)
			{
				return false;
			}
			field = value;
			return true;
		}

		/// <summary>
		/// Stores value in field, first raised to min and then lowered to max; true when the
		/// field changed.
		/// </summary>
		internal bool SetDoubleProperty(ref double field, double value, int min, double max)
		{
			if (value < min)
			{
				value = min;
			}
			if (value > max)
			{
				value = max;
			}
			if (field == value)
			{
				return false;
			}
			field = value;
			return true;
		}
	}
}
