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
	/// Slice3D
	/// </summary>
	internal class Slice3D
	{
		internal Slice3D(int p0, int p1, Pen p2, Brush p3, Rectangle p4, float p5, float p6, int p7)
		{
		}

		internal Pen Border
		{
			get { throw new NotImplementedException(); }
		}

		internal SliceShadow CreateShadow(RectangleF p0, float p1, float p2, float p3)
		{
			throw new NotImplementedException();
		}

		internal RectangleF DrawRect
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Color EdgeColor
		{
			get { throw new NotImplementedException(); }
		}

		internal Brush Fill
		{
			get { throw new NotImplementedException(); }
		}

		internal Rectangle PieRect
		{
			get { throw new NotImplementedException(); }
		}

		internal int PointIndex
		{
			get { throw new NotImplementedException(); }
		}

		internal void PrepareFill()
		{
			throw new NotImplementedException();
		}

		internal int SeriesIndex
		{
			get { throw new NotImplementedException(); }
		}

		internal void SetTopColor(Color p0)
		{
			throw new NotImplementedException();
		}

		internal float StartAngle
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal float SweepAngle
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
