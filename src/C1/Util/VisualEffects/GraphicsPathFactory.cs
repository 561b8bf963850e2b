namespace C1.Util.VisualEffects
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// Makes the outlines the visual effects and their dialogs draw.
	/// </summary>
	internal static class GraphicsPathFactory
	{
		/// <summary>
		/// A rectangle whose corners are rounded by the radius; a radius of zero or less gives
		/// square corners, and the radius never exceeds half the smaller side.
		/// </summary>
		internal static GraphicsPath RoundedRectangle(RectangleF rect, float radius)
		{
			GraphicsPath path = new GraphicsPath();
			float diameter = Math.Min(2 * radius, Math.Min(rect.Width, rect.Height));
			if (diameter <= 0)
			{
				path.AddRectangle(rect);
				return path;
			}
			path.AddArc(rect.Left, rect.Top, diameter, diameter, 180f, 90f);
			path.AddArc(rect.Right - diameter, rect.Top, diameter, diameter, 270f, 90f);
			path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0f, 90f);
			path.AddArc(rect.Left, rect.Bottom - diameter, diameter, diameter, 90f, 90f);
			path.CloseFigure();
			return path;
		}
	}
}
