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
	/// AxisScrollBar
	/// </summary>
	public class AxisScrollBar
	{
		internal void a(bool p0)
		{
			throw new NotImplementedException();
		}

		internal void a(Rectangle p0)
		{
			throw new NotImplementedException();
		}

		internal bool aae
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal StringAlignment Alignment
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartAxis Axis
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void b(Graphics p0)
		{
			throw new NotImplementedException();
		}

		internal bool h()
		{
			throw new NotImplementedException();
		}

		internal bool IsVisible
		{
			get { throw new NotImplementedException(); }
		}

		internal void j()
		{
			throw new NotImplementedException();
		}

		internal double Max
		{
			get { throw new NotImplementedException(); }
		}

		internal double Min
		{
			get { throw new NotImplementedException(); }
		}

		internal void o()
		{
			throw new NotImplementedException();
		}

		internal C1Chart Parent
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal double Scale
		{
			get { throw new NotImplementedException(); }
		}

		internal ScrollKeyEnum ScrollKeys
		{
			get { throw new NotImplementedException(); }
		}

		internal int Size
		{
			get { throw new NotImplementedException(); }
		}

		internal double Value
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool Visible
		{
			get { throw new NotImplementedException(); }
		}
	}
}
