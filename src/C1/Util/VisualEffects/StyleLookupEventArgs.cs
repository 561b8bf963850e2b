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
	/// StyleLookupEventArgs
	/// </summary>
	internal class StyleLookupEventArgs : System.EventArgs
	{
		internal Color Color
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Font Font
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal string Identifier
		{
			get { throw new NotImplementedException(); }
		}
	}
}
