using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1ChartBase;

/// <summary>
/// e
/// </summary>
internal class e
{
	internal double a;

	internal double b;

	internal double c;

	internal double d;

	internal double f;

	internal double wg;
}
