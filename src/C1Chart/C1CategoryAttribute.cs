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
	/// C1CategoryAttribute
	/// </summary>
	internal class C1CategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		public C1CategoryAttribute(string p0)
		{
		}
	}
}
