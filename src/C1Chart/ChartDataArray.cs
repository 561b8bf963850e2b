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
	/// ChartDataArray
	/// </summary>
	public class ChartDataArray
	{
		internal ChartDataArray(ChartDataSeries p0, SeriesCalculator.DataArrayKind p1)
		{
		}

		internal DataPoint[] _getAxisCoords()
		{
			throw new NotImplementedException();
		}

		internal void CopyDataIn(object p0)
		{
			throw new NotImplementedException();
		}

		internal object CopyDataOut()
		{
			throw new NotImplementedException();
		}

		internal object CopyDataOut(Type p0)
		{
			throw new NotImplementedException();
		}

		internal int Count
		{
			get { throw new NotImplementedException(); }
		}

		internal string DataField
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Type DataType
		{
			get { throw new NotImplementedException(); }
		}

		internal void g()
		{
			throw new NotImplementedException();
		}

		internal DataPoint[] GetDataPoints()
		{
			throw new NotImplementedException();
		}

		internal double GetDouble(int p0)
		{
			throw new NotImplementedException();
		}

		internal double Hole
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal string IndexName
		{
			get { throw new NotImplementedException(); }
		}

		internal bool IsHole(object p0)
		{
			throw new NotImplementedException();
		}

		internal DataPoint[] j()
		{
			throw new NotImplementedException();
		}

		internal SeriesCalculator.DataArrayKind Kind
		{
			get { throw new NotImplementedException(); }
		}

		internal int Length
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartDataSeries Owner
		{
			get { throw new NotImplementedException(); }
		}

		internal object this[int p0]
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
