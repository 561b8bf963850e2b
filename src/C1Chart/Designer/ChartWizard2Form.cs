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
	/// ChartWizard2Form
	/// </summary>
	internal class ChartWizard2Form : System.Windows.Forms.Form
	{
		internal ChartWizard2Form(C1Chart p0, object[] p1, bool p2)
		{
		}

		internal ChartWizard2Form(C1Chart p0, object[] p1, bool p2, object p3)
		{
		}

		internal PropertyPageFlags TreeNodes
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
