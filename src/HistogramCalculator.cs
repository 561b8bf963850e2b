using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1ChartBase;

/// <summary>
/// HistogramCalculator
/// </summary>
internal class HistogramCalculator
{
	internal HistogramCalculator(double[] p0, double[] p1, double p2)
	{
	}

	internal HistogramCalculator(double[] p0, double p1, double p2, int p3, double p4)
	{
	}

	internal double c()
	{
		throw new NotImplementedException();
	}

	internal double d()
	{
		throw new NotImplementedException();
	}

	internal double e()
	{
		throw new NotImplementedException();
	}

	internal double g()
	{
		throw new NotImplementedException();
	}
}
