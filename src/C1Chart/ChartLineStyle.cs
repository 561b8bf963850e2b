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
	/// ChartLineStyle
	/// </summary>
	public class ChartLineStyle : System.ICloneable
	{
		internal ChartLineStyle(NormalCurve p0)
		{
		}

		internal ChartLineStyle(ChartDataSeries p0)
		{
		}

		internal ChartLineStyle()
		{
		}

		internal Pen _createPen()
		{
			throw new NotImplementedException();
		}

		internal Pen _createPen(bool p0)
		{
			throw new NotImplementedException();
		}

		internal void _set_anch(iNotifyChanges p0)
		{
			throw new NotImplementedException();
		}

		internal void AddChange(TrendLine p0)
		{
			throw new NotImplementedException();
		}

		internal Color b
		{
			get { throw new NotImplementedException(); }
		}

		internal LinePatternEnum c
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		public object Clone()
		{
			throw new NotImplementedException();
		}

		internal Color Color
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal ChartDataSeries d
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal LinePatternEnum DefaultPattern
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool e
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool IsDefault
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal LinePatternEnum Pattern
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void SetEventNotifier(DataHighlight p0)
		{
			throw new NotImplementedException();
		}

		internal void SetNotifier(NormalCurve p0)
		{
			throw new NotImplementedException();
		}

		internal int StrokeWidth
		{
			get { throw new NotImplementedException(); }
		}

		internal float Thickness
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal float um
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
