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
	/// Area
	/// </summary>
	public class Area
	{
		internal PlotAxesArea _area
		{
			get { throw new NotImplementedException(); }
		}

		public Axis AxisX
		{
			get { throw new NotImplementedException(); }
		}

		public Axis AxisY
		{
			get { throw new NotImplementedException(); }
		}

		public Axis AxisY2
		{
			get { throw new NotImplementedException(); }
		}

		public bool Inverted
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		public PlotArea PlotArea
		{
			get { throw new NotImplementedException(); }
		}
	}
}
