namespace C1.Util.VisualEffects
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1Chart;

	/// <summary>
	/// GraphicsPathFactory
	/// </summary>
	internal static class GraphicsPathFactory
	{
		internal static System.Drawing.Drawing2D.GraphicsPath RoundedRectangle(Rectangle p0, float p1)
		{
			throw new NotImplementedException();
		}
	}
}
