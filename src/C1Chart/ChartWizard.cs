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
	/// ChartWizard
	/// </summary>
	internal class ChartWizard
	{
		internal System.Windows.Forms.DialogResult a(C1Chart p0)
		{
			throw new NotImplementedException();
		}

		internal System.Windows.Forms.DialogResult b(C1Chart p0)
		{
			throw new NotImplementedException();
		}

		internal bool changed
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
