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
	/// BorderRaised
	/// </summary>
	internal class BorderRaised : C1.Util.Styles.Borders.Border
	{
		internal BorderRaised(Color p0, int p1)
		{
		}
	}
}
