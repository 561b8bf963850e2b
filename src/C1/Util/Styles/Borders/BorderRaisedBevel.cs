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
	/// BorderRaisedBevel
	/// </summary>
	internal class BorderRaisedBevel : C1.Util.Styles.Borders.Border
	{
		public BorderRaisedBevel()
		{
		}

		internal BorderRaisedBevel(Color p0, int p1)
		{
		}
	}
}
