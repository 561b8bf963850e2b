namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// Draws the normal (Gaussian) curve of a histogram chart group.
	/// </summary>
	internal class CurveRenderer
	{
		private const int CurvePoints = 100;

		/// <summary>
		/// Draws across the X axis range the normal curve of the first histogram series of the
		/// group: the bar heights its values would give if they were normally distributed with
		/// their own mean and standard deviation. The brush, when given, fills the area between
		/// the curve and zero (or the Y axis minimum when zero is below it).
		/// </summary>
		internal static void BuildLine(Pen pen, Brush brush, Graphics g, ChartGroup group, bool antiAlias)
		{
			global::HistogramCalculator histogram = null;
			foreach (ChartDataSeries series in group.ChartData.SeriesList)
			{
				if (series.PointData.Length > 0 && series._isHistogram)
				{
					histogram = series.HistogramIntervals;
					break;
				}
			}
			if (histogram == null)
				return;

			PlotAxesArea area = group._chart._chartarea;
			ChartAxis axisX = area.AxisX();
			ChartAxis axisY = (group.DrawingOrder == 0) ? area.AxisY() : area.AxisY2();
			double minX = axisX.GetMinimum(), maxX = axisX.GetMaximum();
			PointF[] curve = new PointF[CurvePoints];
			for (int i = 0; i < CurvePoints; i++)
			{
				double x = minX + (maxX - minX) * i / (CurvePoints - 1);
				double y = histogram.GetNormalY(x);
				if (double.IsNaN(y))
					return;
				curve[i] = TrendGeometry.DataToScreen(axisX, axisY, x, y);
			}

			GraphicsState state = g.Save();
			g.SetClip(area.GetPlotArea()._rect);
			if (antiAlias)
				g.SmoothingMode = SmoothingMode.AntiAlias;
			if (brush != null)
			{
				double baseY = Math.Max(axisY.GetMinimum(), 0);
				PointF[] fill = new PointF[CurvePoints + 2];
				curve.CopyTo(fill, 0);
				fill[CurvePoints] = TrendGeometry.DataToScreen(axisX, axisY, maxX, baseY);
				fill[CurvePoints + 1] = TrendGeometry.DataToScreen(axisX, axisY, minX, baseY);
				g.FillPolygon(brush, fill);
			}
			if (pen != null)
				g.DrawLines(pen, curve);
			g.Restore(state);
		}
	}
}
