using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1ChartBase;

/// <summary>
/// u
/// </summary>
internal class u
{
	internal PointF[] b()
	{
		throw new NotImplementedException();
	}

	internal Point d()
	{
		throw new NotImplementedException();
	}
}
