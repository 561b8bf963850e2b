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
	/// C1ChartDataConverter
	/// </summary>
	internal class C1ChartDataConverter
	{
		internal C1ChartDataConverter(double p0)
		{
		}

		internal C1ChartDataConverter(object p0)
		{
		}

		internal C1ChartDataConverter(DateTime p0)
		{
		}

		internal object a(Type p0)
		{
			throw new NotImplementedException();
		}

		internal DateTime DateVal
		{
			get { throw new NotImplementedException(); }
		}

		internal double DoubleVal
		{
			get { throw new NotImplementedException(); }
		}

		internal double[] DoubleValArray
		{
			get { throw new NotImplementedException(); }
		}
	}
}
