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
	/// ChartDataSeriesCollection
	/// </summary>
	internal class ChartDataSeriesCollection : System.Collections.CollectionBase
	{
		internal ChartDataSeries AddNewSeries()
		{
			throw new NotImplementedException();
		}

		internal int CountNonExcluded
		{
			get { throw new NotImplementedException(); }
		}

		internal void f()
		{
			throw new NotImplementedException();
		}

		internal int IndexOf(ChartDataSeries p0)
		{
			throw new NotImplementedException();
		}

		internal void Remove(ChartDataSeries p0)
		{
			throw new NotImplementedException();
		}

		internal ChartDataSeries this[int p0]
		{
			get { throw new NotImplementedException(); }
		}
	}
}
