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
	/// The plot cache of a Gantt chart: the rectangle of each task bar drawn (Row is the series,
	/// Column the point) and, in 3D, the bars' shapes.
	/// </summary>
	internal class CustomBoundsRenderer : C1.Win.C1Chart.ChartPlotContext
	{
		private CellBoundsList bounds;

		internal CustomBoundsRenderer(PlotRect plotArea, ChartGroup group) : base(plotArea, group)
		{
		}

		/// <summary>
		/// The bars drawn, as CellLocation items.
		/// </summary>
		internal CellBoundsList Bounds
		{
			get { return bounds; }
			set { bounds = value; }
		}

		/// <summary>
		/// The bar nearest the pixel.
		/// </summary>
		internal override bool FindNearest(int x, int y, CoordinateFocusEnum focus, ref int seriesIndex, out int pointIndex, out int distance)
		{
			pointIndex = -1;
			distance = -1;
			if (bounds == null)
				return false;
			bool anySeries = seriesIndex < 0 || seriesIndex >= GetSeriesList().Count;
			double best = double.MaxValue;
			foreach (CellLocation bar in bounds)
			{
				if (!(anySeries || bar.Row == seriesIndex))
					continue;
				Rectangle r = bar.Bounds;
				double dist = Distance(r, x, y, focus);
				if (dist < best)
				{
					best = dist;
					seriesIndex = bar.Row;
					pointIndex = bar.Column;
				}
			}
			if (pointIndex < 0)
				return false;
			distance = (int)Math.Round(best);
			return true;
		}

		/// <summary>
		/// The centre of the task bar, or the no-point pixel when it was not drawn.
		/// </summary>
		public override Point IndexToPixel(int seriesIndex, int pointIndex)
		{
			RectangleF r = IndexToRect(seriesIndex, pointIndex);
			if (r.IsEmpty)
				return EmptyPixel();
			return Point.Round(new PointF(r.Left + r.Width / 2, r.Top + r.Height / 2));
		}

		/// <summary>
		/// The rectangle of the task bar, or an empty one when it was not drawn.
		/// </summary>
		public override RectangleF IndexToRect(int seriesIndex, int pointIndex)
		{
			if (bounds == null)
				return RectangleF.Empty;
			return bounds.FindBounds(seriesIndex, pointIndex);
		}
	}
}
