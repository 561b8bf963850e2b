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
	/// AttachMethodData
	/// </summary>
	public class AttachMethodData
	{
		internal void a(ChartLabel p0)
		{
			throw new NotImplementedException();
		}

		internal int GroupIndex
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int PointIndex
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int SeriesIndex
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal double X
		{
			get { throw new NotImplementedException(); }
		}

		internal double Y
		{
			get { throw new NotImplementedException(); }
		}
	}
}
