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
	/// CandleBox
	/// </summary>
	internal class CandleBox
	{
		internal CandleBox(double p0, double p1, double p2, double p3)
		{
		}

		internal CandleBox(double p0, int p1, double p2, double p3)
		{
		}

		internal void a(double p0)
		{
			throw new NotImplementedException();
		}

		internal static CandleBox a()
		{
			throw new NotImplementedException();
		}

		internal void abv(double p0)
		{
			throw new NotImplementedException();
		}

		internal void c(double p0)
		{
			throw new NotImplementedException();
		}

		internal RectangleF CFullBounds
		{
			get { throw new NotImplementedException(); }
		}

		internal void d(double p0)
		{
			throw new NotImplementedException();
		}

		internal double e()
		{
			throw new NotImplementedException();
		}

		internal RectangleF f()
		{
			throw new NotImplementedException();
		}

		internal double g()
		{
			throw new NotImplementedException();
		}

		internal double GetHeight()
		{
			throw new NotImplementedException();
		}

		internal float GetWidth()
		{
			throw new NotImplementedException();
		}

		internal double GetX()
		{
			throw new NotImplementedException();
		}

		internal double GetY()
		{
			throw new NotImplementedException();
		}

		internal double h()
		{
			throw new NotImplementedException();
		}

		internal int Height
		{
			get { throw new NotImplementedException(); }
		}

		internal double l()
		{
			throw new NotImplementedException();
		}

		internal double Left
		{
			get { throw new NotImplementedException(); }
		}

		internal double m()
		{
			throw new NotImplementedException();
		}

		internal double n()
		{
			throw new NotImplementedException();
		}

		internal RectangleF Rect
		{
			get { throw new NotImplementedException(); }
		}

		internal double Right
		{
			get { throw new NotImplementedException(); }
		}

		internal void SetHeight(double p0)
		{
			throw new NotImplementedException();
		}

		internal void SetX(double p0)
		{
			throw new NotImplementedException();
		}

		internal void SetY(double p0)
		{
			throw new NotImplementedException();
		}

		internal double Top
		{
			get { throw new NotImplementedException(); }
		}

		internal RectangleF ToRectangleF()
		{
			throw new NotImplementedException();
		}

		internal double Width
		{
			get { throw new NotImplementedException(); }
		}
	}
}
