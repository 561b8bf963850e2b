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
	/// TrendLinesCollection
	/// </summary>
	internal class TrendLinesCollection : System.Collections.CollectionBase
	{
		internal void _draw(Graphics p0, ChartGroup p1, bool p2)
		{
			throw new NotImplementedException();
		}

		internal ChartData ChartData
		{
			get { throw new NotImplementedException(); }
		}

		internal void Draw(Graphics p0, ChartGroup p1, bool p2)
		{
			throw new NotImplementedException();
		}

		internal void DrawTrends(Graphics p0, ChartGroup p1, bool p2)
		{
			throw new NotImplementedException();
		}

		internal void NotifyChanges()
		{
			throw new NotImplementedException();
		}

		internal TrendLine this[int p0]
		{
			get { throw new NotImplementedException(); }
		}
	}
}
