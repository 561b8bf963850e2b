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
	/// DataPoint
	/// </summary>
	internal class DataPoint : C1.Win.C1Chart.ChartPoint
	{
		internal DataPoint(PointF p0)
		{
		}

		internal DataPoint(int p0, double p1)
		{
		}

		internal DataPoint(int p0, int p1)
		{
		}

		internal DataPoint()
		{
		}

		internal DataPoint(double p0, double p1)
		{
		}

		internal void a(double p0)
		{
			throw new NotImplementedException();
		}

		internal static DataPoint a()
		{
			throw new NotImplementedException();
		}

		internal void b(double p0)
		{
			throw new NotImplementedException();
		}

		internal bool d(DataPoint p0)
		{
			throw new NotImplementedException();
		}

		internal static DataPoint d()
		{
			throw new NotImplementedException();
		}

		internal PointF f()
		{
			throw new NotImplementedException();
		}

		internal double getX()
		{
			throw new NotImplementedException();
		}

		internal double getY()
		{
			throw new NotImplementedException();
		}

		internal Point h()
		{
			throw new NotImplementedException();
		}

		internal double i()
		{
			throw new NotImplementedException();
		}

		internal double j()
		{
			throw new NotImplementedException();
		}

		internal void setY(int p0)
		{
			throw new NotImplementedException();
		}

		internal void SetY(double p0)
		{
			throw new NotImplementedException();
		}

		internal static PointF[] ToPointFArray(DataPoint[] p0)
		{
			throw new NotImplementedException();
		}

		internal double X
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal double Y
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
