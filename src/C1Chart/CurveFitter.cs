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
	/// CurveFitter
	/// </summary>
	internal class CurveFitter
	{
		internal void _addSeries(DataPoint[] p0, bool p1, bool[] p2)
		{
			throw new NotImplementedException();
		}

		internal void a(DataPoint[] p0, bool p1, bool[] p2)
		{
			throw new NotImplementedException();
		}

		internal bool[] c()
		{
			throw new NotImplementedException();
		}

		internal DataPoint[] f()
		{
			throw new NotImplementedException();
		}

		internal void Feed(DataPoint[] p0, bool p1)
		{
			throw new NotImplementedException();
		}

		internal DataPoint[] GetPoints()
		{
			throw new NotImplementedException();
		}

		internal DataPoint[] GetStackedPoints()
		{
			throw new NotImplementedException();
		}

		internal bool[] GetVisibleFlags()
		{
			throw new NotImplementedException();
		}

		internal bool HasNegatives()
		{
			throw new NotImplementedException();
		}

		internal bool IsSpline
		{
			get { throw new NotImplementedException(); }
		}

		internal bool IsWeighed
		{
			get { throw new NotImplementedException(); }
		}

		internal DataPoint[] Points
		{
			get { throw new NotImplementedException(); }
		}

		internal bool RequiresLines
		{
			get { throw new NotImplementedException(); }
		}

		internal void ResetPosition()
		{
			throw new NotImplementedException();
		}

		internal void Reverse()
		{
			throw new NotImplementedException();
		}

		internal bool[] ToClose
		{
			get { throw new NotImplementedException(); }
		}
	}
}
