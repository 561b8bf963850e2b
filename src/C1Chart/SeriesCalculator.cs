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
	/// SeriesCalculator
	/// </summary>
	internal class SeriesCalculator
	{
		internal SeriesCalculator(ChartDataSeries p0)
		{
		}

		internal int a()
		{
			throw new NotImplementedException();
		}

		internal void a(double p0, double p1)
		{
			throw new NotImplementedException();
		}

		internal double a(double[] p0, object p1)
		{
			throw new NotImplementedException();
		}

		internal double[] acd
		{
			get { throw new NotImplementedException(); }
		}

		internal double[] ace
		{
			get { throw new NotImplementedException(); }
		}

		internal bool acj
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool ack
		{
			get { throw new NotImplementedException(); }
		}

		internal bool acl
		{
			get { throw new NotImplementedException(); }
		}

		internal bool acm
		{
			get { throw new NotImplementedException(); }
		}

		internal double[] Array_X
		{
			get { throw new NotImplementedException(); }
		}

		internal double[] Array_Y
		{
			get { throw new NotImplementedException(); }
		}

		internal double[] b()
		{
			throw new NotImplementedException();
		}

		internal double b(double[] p0, object p1)
		{
			throw new NotImplementedException();
		}

		internal double[] c()
		{
			throw new NotImplementedException();
		}

		internal double d(int p0)
		{
			throw new NotImplementedException();
		}

		internal int e()
		{
			throw new NotImplementedException();
		}

		internal double[,] f()
		{
			throw new NotImplementedException();
		}

		internal double[] g()
		{
			throw new NotImplementedException();
		}

		internal int GetCount()
		{
			throw new NotImplementedException();
		}

		internal double[] GetDataPoint(int p0)
		{
			throw new NotImplementedException();
		}

		internal double[] GetValues(int p0)
		{
			throw new NotImplementedException();
		}

		internal double[] i()
		{
			throw new NotImplementedException();
		}

		internal DataPoint[] l()
		{
			throw new NotImplementedException();
		}

		internal double[] m()
		{
			throw new NotImplementedException();
		}
		/// <summary>
		/// DataArrayKind
		/// </summary>
		internal enum DataArrayKind
		{
			a,
			b,
			c,
			d,
			e,
			f,
			Y
		}
	}
}
