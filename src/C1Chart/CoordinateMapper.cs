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
	/// Maps data values to pixels and back with the scale and offset of the two axes
	/// (pixel = value * ChartAxis.GetScale() + ChartAxis.GetOffset()). The axes already hold the
	/// plot rectangle, the range and the reversal in their scale and offset; log axes take values
	/// that are already logarithms (ChartElement.ApplyLogScale). On a transposed (inverted) chart
	/// the X values run along the screen's vertical and the Y values along its horizontal.
	/// </summary>
	internal class CoordinateMapper
	{
		private double scaleX;
		private double scaleY;
		private double offsetX;
		private double offsetY;
		private bool transposed;

		/// <summary>
		/// A mapper for the given scales and offsets of the X and Y axes.
		/// </summary>
		internal CoordinateMapper(double scaleX, double scaleY, double offsetX, double offsetY, bool transposed)
		{
			this.scaleX = scaleX;
			this.scaleY = scaleY;
			this.offsetX = offsetX;
			this.offsetY = offsetY;
			this.transposed = transposed;
		}

		/// <summary>
		/// Ends the use of the mapper; it holds no resources, so nothing is left to release.
		/// </summary>
		internal void Dispose()
		{
		}

		/// <summary>
		/// The pixel of a data point.
		/// </summary>
		internal PointF GetPoint(DataPoint p)
		{
			double x, y;
			ToPixels(p.X, p.Y, out x, out y);
			return new PointF((float)x, (float)y);
		}

		/// <summary>
		/// The pixels of the data points.
		/// </summary>
		internal PointF[] GetPoints(DataPoint[] points)
		{
			PointF[] result = new PointF[points.Length];
			for (int i = 0; i < points.Length; i++)
				result[i] = GetPoint(points[i]);
			return result;
		}

		/// <summary>
		/// The data value at a pixel: the inverse of <see cref="GetPoint"/>.
		/// </summary>
		internal DataPoint GetDataPoint(double pixelX, double pixelY)
		{
			if (transposed)
				return new DataPoint((pixelY - offsetX) / scaleX, (pixelX - offsetY) / scaleY);
			return new DataPoint((pixelX - offsetX) / scaleX, (pixelY - offsetY) / scaleY);
		}

		/// <summary>
		/// New points holding the pixels of the data points, in double precision.
		/// </summary>
		internal DataPoint[] Transform(DataPoint[] points)
		{
			DataPoint[] result = new DataPoint[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				double x, y;
				ToPixels(points[i].X, points[i].Y, out x, out y);
				result[i] = new DataPoint(x, y);
			}
			return result;
		}

		/// <summary>
		/// The box in pixels: its corner (Left, Top) and the opposite corner are mapped, so the
		/// width or height turns negative where an axis runs against the screen.
		/// </summary>
		internal CandleBox TransformBox(CandleBox box)
		{
			double x1, y1, x2, y2;
			ToPixels(box.Left, box.Top, out x1, out y1);
			ToPixels(box.Left + box.Width, box.Top + box.Height, out x2, out y2);
			return new CandleBox(x1, y1, x2 - x1, y2 - y1);
		}

		/// <summary>
		/// Replaces the data values of the points by their pixels.
		/// </summary>
		internal void TransformPoints(DataPoint[] points)
		{
			foreach (DataPoint p in points)
			{
				double x, y;
				ToPixels(p.X, p.Y, out x, out y);
				p.X = x;
				p.Y = y;
			}
		}

		private void ToPixels(double dataX, double dataY, out double x, out double y)
		{
			if (transposed)
			{
				x = dataY * scaleY + offsetY;
				y = dataX * scaleX + offsetX;
			}
			else
			{
				x = dataX * scaleX + offsetX;
				y = dataY * scaleY + offsetY;
			}
		}
	}
}
