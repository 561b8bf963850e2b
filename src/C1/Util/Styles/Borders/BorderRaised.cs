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
	/// BorderRaised draws a raised band: the top and left sides lighter and the bottom and right
	/// sides darker than the colour, with square corners.
	/// </summary>
	internal class BorderRaised : C1.Util.Styles.Borders.Border
	{
		/// <summary>
		/// Constructs the border in the given colour and thickness.
		/// </summary>
		internal BorderRaised(Color color, int thickness) : base(BorderStyleEnum.Raised, color, thickness)
		{
		}

		/// <summary>
		/// Draws the two-tone band along the inside of r.
		/// </summary>
		public override void Render(Graphics g, Rectangle r)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			FillBevel(g, r, InnerRectInternal(r), ControlPaint.Light(Color), ControlPaint.Dark(Color), false);
		}
	}
}
