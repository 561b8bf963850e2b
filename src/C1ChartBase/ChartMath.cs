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
	/// ChartMath
	/// </summary>
	internal static class ChartMath
	{
		internal static double a(double p0)
		{
			throw new NotImplementedException();
		}

		internal static double a(int p0, double p1)
		{
			throw new NotImplementedException();
		}

		internal static double a(double p0, int p1, bool p2)
		{
			throw new NotImplementedException();
		}

		internal static double[] a(double p0, double p1, double p2, double p3)
		{
			throw new NotImplementedException();
		}

		internal static double[] a(double p0, double p1, double p2, int p3, bool p4)
		{
			throw new NotImplementedException();
		}

		internal static double a(double p0, double p1, double p2, double p3, int p4, int p5)
		{
			throw new NotImplementedException();
		}

		internal static string a(double[] p0, char p1)
		{
			throw new NotImplementedException();
		}

		internal static double[] a(string p0, char p1)
		{
			throw new NotImplementedException();
		}

		internal static bool a(int p0, PointF[] p1, float p2, float p3)
		{
			throw new NotImplementedException();
		}

		internal static void a(ref RectangleF p0, ref RectangleF p1)
		{
			throw new NotImplementedException();
		}

		internal static int b(double p0)
		{
			throw new NotImplementedException();
		}

		internal static double b(int p0, double p1)
		{
			throw new NotImplementedException();
		}

		internal static int b(double[] p0, double p1)
		{
			throw new NotImplementedException();
		}

		internal static int c(double[] p0, double p1)
		{
			throw new NotImplementedException();
		}

		internal static int c(float p0)
		{
			throw new NotImplementedException();
		}

		internal static double Clamp(double p0, double p1, double p2)
		{
			throw new NotImplementedException();
		}

		internal static bool ClipLine(Rectangle p0, ref double p1, ref double p2, ref double p3, ref double p4)
		{
			throw new NotImplementedException();
		}

		internal static double ConstrainValue(double p0, double p1, double p2)
		{
			throw new NotImplementedException();
		}

		internal static int e(double p0)
		{
			throw new NotImplementedException();
		}

		internal static float LimitToScreen(float p0, float p1, float p2)
		{
			throw new NotImplementedException();
		}
	}
}
