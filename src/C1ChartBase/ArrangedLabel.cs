namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Util.Styles;
	using C1.Util.Localization;
	using C1.Win.C1Chart;

	/// <summary>
	/// ArrangedLabel
	/// </summary>
	internal class ArrangedLabel
	{
		internal ArrangedLabel(Rectangle p0, Size p1, int p2)
		{
		}

		internal ArrangedLabel(Rectangle p0, Size p1, string p2)
		{
		}

		internal void b(ChartLabel p0)
		{
			throw new NotImplementedException();
		}

		internal int Epsilon
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Rectangle GetAtt1()
		{
			throw new NotImplementedException();
		}

		internal Rectangle GetAtt2()
		{
			throw new NotImplementedException();
		}

		internal Rectangle GetRect()
		{
			throw new NotImplementedException();
		}

		internal Size GetSize()
		{
			throw new NotImplementedException();
		}

		internal bool IsReject()
		{
			throw new NotImplementedException();
		}

		internal object Label()
		{
			throw new NotImplementedException();
		}

		internal void SetLabel(ChartLabel p0)
		{
			throw new NotImplementedException();
		}

		internal string Text()
		{
			throw new NotImplementedException();
		}
	}
}
