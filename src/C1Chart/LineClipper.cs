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
	/// The plot cache of a bar chart: the bars drawn (their bounds in the value index) and,
	/// in 3D or as cones and pyramids, their shapes.
	/// </summary>
	internal class LineClipper : C1.Win.C1Chart.ChartPlotContext
	{
		private SeriesValueIndex valueIndex;

		internal LineClipper(PlotRect plotArea, ChartGroup group) : base(plotArea, group)
		{
		}

		/// <summary>
		/// The bars by X value, each entry holding the bounds it was drawn in.
		/// </summary>
		internal SeriesValueIndex ValueIndex
		{
			get { return valueIndex; }
			set { valueIndex = value; }
		}

		/// <summary>
		/// The bar nearest the pixel.
		/// </summary>
		internal override bool FindNearest(int x, int y, CoordinateFocusEnum focus, ref int seriesIndex, out int pointIndex, out int distance)
		{
			pointIndex = -1;
			distance = -1;
			if (valueIndex == null)
				return false;
			bool anySeries = seriesIndex < 0 || seriesIndex >= GetSeriesList().Count;
			double best = double.MaxValue;
			for (int i = 0; i < valueIndex.GroupCount; i++)
			{
				foreach (SeriesValueIndex.ValuePoint bar in valueIndex.GetGroup(i).Entries)
				{
					RectangleF r = bar.Bounds;
					if (r.IsEmpty || !(anySeries || bar.SeriesIndex == seriesIndex))
						continue;
					double dist = Distance(r, x, y, focus);
					if (dist < best)
					{
						best = dist;
						seriesIndex = bar.SeriesIndex;
						pointIndex = bar.PointIndex;
					}
				}
			}
			if (pointIndex < 0)
				return false;
			distance = (int)Math.Round(best);
			return true;
		}

		/// <summary>
		/// The bounds of the bar, or an empty rectangle when it was not drawn.
		/// </summary>
		public override RectangleF IndexToRect(int seriesIndex, int pointIndex)
		{
			SeriesValueIndex.ValuePoint bar = FindBar(seriesIndex, pointIndex);
			return bar == null ? RectangleF.Empty : bar.Bounds;
		}

		/// <summary>
		/// The middle of the bar's value end, or the no-point pixel when it was not drawn.
		/// </summary>
		public override Point IndexToPixel(int seriesIndex, int pointIndex)
		{
			SeriesValueIndex.ValuePoint bar = FindBar(seriesIndex, pointIndex);
			if (bar == null || bar.Bounds.IsEmpty)
				return EmptyPixel();
			RectangleF r = bar.Bounds;
			PointF end = DataCoordToCoordPrecise(0, bar.Amount);
			if (IsTransposed)
			{
				float x = Math.Abs(end.X - r.Left) < Math.Abs(end.X - r.Right) ? r.Left : r.Right;
				return Point.Round(new PointF(x, r.Top + r.Height / 2));
			}
			float y = Math.Abs(end.Y - r.Top) < Math.Abs(end.Y - r.Bottom) ? r.Top : r.Bottom;
			return Point.Round(new PointF(r.Left + r.Width / 2, y));
		}

		private SeriesValueIndex.ValuePoint FindBar(int seriesIndex, int pointIndex)
		{
			if (valueIndex == null)
				return null;
			for (int i = 0; i < valueIndex.GroupCount; i++)
			{
				foreach (SeriesValueIndex.ValuePoint bar in valueIndex.GetGroup(i).Entries)
				{
					if (bar.SeriesIndex == seriesIndex && bar.PointIndex == pointIndex)
						return bar;
				}
			}
			return null;
		}
	}
}
