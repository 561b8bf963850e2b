namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Util.Styles;
	using C1.Util.Localization;

	/// <summary>
	/// baseStyleContext
	/// </summary>
	public class baseStyleContext
	{
		internal Style AddStyle(string p0)
		{
			throw new NotImplementedException();
		}

		internal Style AddStyle(string p0, string p1)
		{
			throw new NotImplementedException();
		}

		internal Style AddStyle(string p0, Style p1)
		{
			throw new NotImplementedException();
		}

		internal void Clear()
		{
			throw new NotImplementedException();
		}

		internal Style GetBaseStyle()
		{
			throw new NotImplementedException();
		}

		internal Size m_limits
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
