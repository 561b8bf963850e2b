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
	/// BorderEmpty takes room like a border but draws nothing: the gap of a multi border.
	/// </summary>
	internal class BorderEmpty : C1.Util.Styles.Borders.Border
	{
		/// <summary>
		/// Constructs a gap of the given thickness.
		/// </summary>
		internal BorderEmpty(int thickness) : this(Color.Transparent, thickness)
		{
		}

		/// <summary>
		/// Constructs a gap of the given thickness; the colour is kept but not drawn.
		/// </summary>
		internal BorderEmpty(Color color, int thickness) : base(BorderStyleEnum.Empty, color, thickness)
		{
		}

		/// <summary>
		/// Draws nothing.
		/// </summary>
		public override void Render(Graphics g, Rectangle r)
		{
		}
	}
}
