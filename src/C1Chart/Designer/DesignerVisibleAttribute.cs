namespace C1.Win.C1Chart.Designer
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1Chart;
	using C1.Win.C1ChartBase;

	/// <summary>
	/// DesignerVisibleAttribute
	/// </summary>
	internal class DesignerVisibleAttribute : System.Attribute
	{
		public DesignerVisibleAttribute(bool p0)
		{
		}
	}
}
