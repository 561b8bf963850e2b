namespace C1.Util.Styles.Borders
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Util.Localization;

	/// <summary>
	/// BorderInset draws a sunken band: the top and left sides darker and the bottom and right
	/// sides lighter than the colour, with square corners.
	/// </summary>
	internal class BorderInset : C1.Util.Styles.Borders.Border
	{
		/// <summary>
		/// Constructs the border in the given colour and thickness.
		/// </summary>
		internal BorderInset(Color color, int thickness) : base(BorderStyleEnum.Inset, color, thickness)
		{
		}

		/// <summary>
		/// Draws the two-tone band along the inside of r.
		/// </summary>
		public override void Render(Graphics g, Rectangle r)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			FillBevel(g, r, InnerRectInternal(r), ControlPaint.Dark(Color), ControlPaint.Light(Color), false);
		}
	}
}
