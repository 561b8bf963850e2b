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
	/// FilterPropertiesEventArgs
	/// </summary>
	internal class FilterPropertiesEventArgs : System.EventArgs
	{
		internal string[] HiddenProperties
		{
			get { throw new NotImplementedException(); }
		}

		internal void SetProperties(string[] p0)
		{
			throw new NotImplementedException();
		}
	}
}
