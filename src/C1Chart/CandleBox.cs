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
	/// A double-precision rectangle (left, top, width, height) used for bars, candles and zone
	/// extents before and after they are mapped to pixels.
	/// </summary>
	internal class CandleBox
	{
		private double left;
		private double top;
		private double width;
		private double height;

		internal CandleBox(double left, double top, double width, double height)
		{
			this.left = left;
			this.top = top;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// A box with all four values zero.
		/// </summary>
		internal static CandleBox CreateEmpty()
		{
			return new CandleBox(0, 0, 0, 0);
		}

		internal double Left
		{
			get { return left; }
			set { left = value; }
		}

		internal double Top
		{
			get { return top; }
			set { top = value; }
		}

		internal double Width
		{
			get { return width; }
			set { width = value; }
		}

		internal double Height
		{
			get { return height; }
			set { height = value; }
		}

		internal double Right
		{
			get { return left + width; }
		}

		/// <summary>
		/// The box as a RectangleF, as it is (a negative width or height is kept).
		/// </summary>
		internal RectangleF ToRectangleF()
		{
			return new RectangleF((float)left, (float)top, (float)width, (float)height);
		}

		/// <summary>
		/// The area the box covers as a RectangleF with a positive width and height, so a box
		/// flipped by an axis mapping still gives its full bounds.
		/// </summary>
		internal RectangleF CFullBounds
		{
			get
			{
				double x = width < 0 ? left + width : left;
				double y = height < 0 ? top + height : top;
				return new RectangleF((float)x, (float)y, (float)Math.Abs(width), (float)Math.Abs(height));
			}
		}
	}
}
