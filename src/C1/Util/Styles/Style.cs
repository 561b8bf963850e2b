namespace C1.Util.Styles
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// Style
	/// </summary>
	internal class Style
	{
		internal System.Collections.Hashtable d
		{
			get { throw new NotImplementedException(); }
		}

		internal void SetAttribute(StyleAttributesEnum p0, object p1)
		{
			throw new NotImplementedException();
		}
	}
}
