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
	/// The plot cache of a HiLo, HiLoOpenClose or Candle chart, whose points are drawn as
	/// lines from the low to the high value.
	/// </summary>
	internal class PlotCacheMapping : C1.Win.C1Chart.ChartPlotContext
	{
		internal PlotCacheMapping(PlotRect plotArea, ChartGroup group) : base(plotArea, group)
		{
		}

		/// <summary>
		/// Finds the point whose line from low (Y1) to high (Y) passes nearest the pixel.
		/// </summary>
		public override bool HitTestPoint(int x, int y, CoordinateFocusEnum focus, ref int seriesIndex, out int pointIndex, out int distance)
		{
			pointIndex = -1;
			distance = -1;
			double best = double.MaxValue;
			int first, last;
			SeriesRange(seriesIndex, out first, out last);
			for (int i = first; i < last; i++)
			{
				ChartDataSeries series = GetSeriesList()[i];
				for (int j = 0, count = series.Calculator.GetCount(); j < count; j++)
				{
					double[] values = series.Calculator.GetValues(j);
					if (series.IsHole(values[0]) || series.IsHole(values[1]) || series.IsHole(values[2]) || !IsInRange(values[0], values[1]) || !IsInRange(values[0], values[2]))
						continue;
					PointF high = DataCoordToCoordPrecise(values[0], values[1]);
					PointF low = DataCoordToCoordPrecise(values[0], values[2]);
					double dist;
					if (focus == CoordinateFocusEnum.XandYCoord)
						dist = DistanceToSegment(high.X, high.Y, low.X, low.Y, x, y);
					else
						dist = Distance(RectangleF.FromLTRB(Math.Min(high.X, low.X), Math.Min(high.Y, low.Y), Math.Max(high.X, low.X), Math.Max(high.Y, low.Y)), x, y, focus);
					if (dist < best)
					{
						best = dist;
						seriesIndex = i;
						pointIndex = j;
					}
				}
			}
			if (pointIndex < 0)
				return false;
			distance = (int)Math.Round(best);
			return true;
		}
	}
}
