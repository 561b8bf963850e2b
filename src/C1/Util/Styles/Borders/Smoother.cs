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
	/// Smoother
	/// </summary>
	internal class Smoother : System.IDisposable
	{
		public Smoother(Graphics p0)
		{
		}

		public void Dispose()
		{
			throw new NotImplementedException();
		}
	}
}
