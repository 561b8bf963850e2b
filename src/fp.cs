using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1ChartBase;

/// <summary>
/// fp
/// </summary>
internal class fp
{
	internal fp a(int p0)
	{
		throw new NotImplementedException();
	}

	internal int awk
	{
		get { throw new NotImplementedException(); }
	}

	internal int b
	{
		get { throw new NotImplementedException(); }
	}

	internal int c
	{
		get { throw new NotImplementedException(); }
	}

	internal int Count
	{
		get { throw new NotImplementedException(); }
	}
}
