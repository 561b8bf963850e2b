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
	/// ChartPoint
	/// </summary>
	internal class ChartPoint
	{
		internal double GetX()
		{
			throw new NotImplementedException();
		}

		internal double GetY()
		{
			throw new NotImplementedException();
		}

		internal void SetX(double p0)
		{
			throw new NotImplementedException();
		}
	}
}
