namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Util.Styles;
	using C1.Util.Localization;
	using C1.Win.C1Chart;

	/// <summary>
	/// o
	/// </summary>
	internal class o
	{
		internal static string a(double p0, double p1)
		{
			throw new NotImplementedException();
		}

		internal static double a(double p0, AnnotationFormatEnum p1, string p2)
		{
			throw new NotImplementedException();
		}

		internal static double a(double p0, double p1, bool p2)
		{
			throw new NotImplementedException();
		}
	}
}
