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
	/// PlotCache
	/// </summary>
	internal class PlotCache
	{
		internal PlotCache()
		{
		}

		internal bool CoordToCustomElementIndex(int p0, int p1, ref int p2, out int p3)
		{
			throw new NotImplementedException();
		}

		internal DataPoint CoordToDataCoord(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal bool CoordToDataIndex(int p0, int p1, CoordinateFocusEnum p2, ref int p3, out int p4, out int p5)
		{
			throw new NotImplementedException();
		}

		internal Point DataCoordToCoord(double p0, double p1)
		{
			throw new NotImplementedException();
		}

		internal Point DataIndextoCoord(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal RectangleF DataIndextoRect(int p0, int p1)
		{
			throw new NotImplementedException();
		}
	}
}
