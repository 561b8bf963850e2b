using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1ChartBase;

/// <summary>
/// s
/// </summary>
internal class s
{
	internal s(baseChart p0, Size p1)
	{
	}

	internal Image a(s.ImageCallback p0)
	{
		throw new NotImplementedException();
	}

	internal Image a(s.ImageCallback p0, System.Drawing.Imaging.ImageFormat p1)
	{
		throw new NotImplementedException();
	}

	internal void a(System.IO.Stream p0, System.Drawing.Imaging.ImageFormat p1, s.ImageCallback p2)
	{
		throw new NotImplementedException();
	}

	internal void a(System.Drawing.Imaging.EmfType p0)
	{
		throw new NotImplementedException();
	}

	internal void a(string p0, System.Drawing.Imaging.ImageFormat p1, s.ImageCallback p2)
	{
		throw new NotImplementedException();
	}

	internal void a(ref byte[] p0, System.Drawing.Imaging.ImageFormat p1, s.ImageCallback p2)
	{
		throw new NotImplementedException();
	}
	/// <summary>
	/// ImageCallback
	/// </summary>
	internal delegate void ImageCallback(System.Drawing.Graphics p0, System.Drawing.Rectangle p1);
}
