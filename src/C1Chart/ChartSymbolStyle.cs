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
	/// ChartSymbolStyle
	/// </summary>
	public class ChartSymbolStyle : System.ICloneable
	{
		internal ChartSymbolStyle(ChartDataSeries p0)
		{
		}

		internal ChartSymbolStyle()
		{
		}

		internal void _set_anch(iNotifyChanges p0)
		{
			throw new NotImplementedException();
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

		internal ChartDataSeries f
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Color OutlineColor
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int OutlineWidth
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void SetEventNotifier(DataHighlight p0)
		{
			throw new NotImplementedException();
		}

		internal SymbolShapeEnum Shape
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int Size
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
