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
	/// SegmentEntry
	/// </summary>
	internal class SegmentEntry
	{
		internal SegmentEntry(int p0, int p1, PointF[] p2)
		{
		}

		internal SegmentEntry()
		{
		}

		internal System.Drawing.Drawing2D.GraphicsPath GetPath()
		{
			throw new NotImplementedException();
		}

		internal int Order
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int PointIndex
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal PointF[] Points
		{
			get { throw new NotImplementedException(); }
		}

		internal int SeriesIndex
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
