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
	/// The base of renderers that lay their drawings out in whole pixels (PieChartRenderer).
	/// </summary>
	internal abstract class ChartRendererBase : C1.Win.C1Chart.ChartElement
	{
		internal ChartRendererBase(PlotRect plotArea, ChartGroup group) : base(plotArea, group)
		{
		}

		/// <summary>
		/// Half the value, rounded toward zero.
		/// </summary>
		internal int Half(int value)
		{
			return value / 2;
		}

		/// <summary>
		/// The rectangle in float coordinates.
		/// </summary>
		internal RectangleF MakeFinalSize(Rectangle r)
		{
			return new RectangleF(r.X, r.Y, r.Width, r.Height);
		}

		/// <summary>
		/// The value rounded to the nearest whole number.
		/// </summary>
		internal int RoundInt(double value)
		{
			return (int)Math.Round(value);
		}
	}
}
