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
	/// BorderRaisedBevel draws a raised bevel: the top and left sides lighter and the bottom and
	/// right sides darker than the colour, meeting along mitred corners.
	/// </summary>
	internal class BorderRaisedBevel : C1.Util.Styles.Borders.Border
	{
		/// <summary>
		/// Constructs a one pixel border in the control colour.
		/// </summary>
		public BorderRaisedBevel() : this(SystemColors.Control, 1)
		{
		}

		/// <summary>
		/// Constructs the border in the given colour and thickness.
		/// </summary>
		internal BorderRaisedBevel(Color color, int thickness) : base(BorderStyleEnum.RaisedBevel, color, thickness)
		{
		}

		/// <summary>
		/// Draws the two-tone band along the inside of r.
		/// </summary>
		public override void Render(Graphics g, Rectangle r)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			FillBevel(g, r, InnerRectInternal(r), ControlPaint.Light(Color), ControlPaint.Dark(Color), true);
		}
	}
}
