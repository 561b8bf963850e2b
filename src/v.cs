using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1ChartBase;

/// <summary>
/// v
/// </summary>
internal class v
{
	internal void d(string p0)
	{
		throw new NotImplementedException();
	}

	internal string r()
	{
		throw new NotImplementedException();
	}

	internal void s()
	{
		throw new NotImplementedException();
	}
}
