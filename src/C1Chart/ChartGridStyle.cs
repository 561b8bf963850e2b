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
	/// ChartGridStyle
	/// </summary>
	public class ChartGridStyle
	{
		internal ChartGridStyle(iNotifyChanges p0)
		{
		}

		internal Pen _createPen()
		{
			throw new NotImplementedException();
		}

		internal void a(iNotifyChanges p0)
		{
			throw new NotImplementedException();
		}

		internal bool AutoSpace
		{
			get { throw new NotImplementedException(); }
		}

		internal bool IsDefault
		{
			get { throw new NotImplementedException(); }
		}

		internal System.Drawing.Drawing2D.DashStyle Pattern
		{
			get { throw new NotImplementedException(); }
		}

		internal int Spacing
		{
			get { throw new NotImplementedException(); }
		}

		internal double spacingValue
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal float Thickness
		{
			get { throw new NotImplementedException(); }
		}

		internal bool Visible
		{
			get { throw new NotImplementedException(); }
		}
	}
}
