using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1ChartBase;

/// <summary>
/// x
/// </summary>
internal class x : System.Collections.ArrayList
{
	internal u a(int p0)
	{
		throw new NotImplementedException();
	}

	internal bool a(double p0, double p1, double p2, out int p3, out int p4, out double p5)
	{
		throw new NotImplementedException();
	}
}
