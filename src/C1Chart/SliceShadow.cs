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
	/// SliceShadow
	/// </summary>
	internal class SliceShadow : u
	{
		internal void Draw(Graphics p0)
		{
			throw new NotImplementedException();
		}

		internal Brush Fill
		{
			get { throw new NotImplementedException(); }
		}

		internal System.Drawing.Drawing2D.GraphicsPath GetPath()
		{
			throw new NotImplementedException();
		}
	}
}
