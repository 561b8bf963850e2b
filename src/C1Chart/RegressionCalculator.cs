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
	/// RegressionCalculator
	/// </summary>
	internal class RegressionCalculator
	{
		internal bool Calc(double[] p0, double[] p1, RegressionStatistics p2)
		{
			throw new NotImplementedException();
		}

		internal void Clear()
		{
			throw new NotImplementedException();
		}

		internal double Func(double p0)
		{
			throw new NotImplementedException();
		}

		internal double[] GetCoefficients()
		{
			throw new NotImplementedException();
		}

		internal bool GetUseYIntercept()
		{
			throw new NotImplementedException();
		}

		internal double GetYIntercept()
		{
			throw new NotImplementedException();
		}

		internal bool IsCalculated()
		{
			throw new NotImplementedException();
		}

		internal void SetNumTerms(int p0)
		{
			throw new NotImplementedException();
		}

		internal void SetType(RegressionCalculator.RegressionKind p0)
		{
			throw new NotImplementedException();
		}

		internal void SetUseYIntercept(bool p0)
		{
			throw new NotImplementedException();
		}

		internal void SetYIntercept(double p0)
		{
			throw new NotImplementedException();
		}
		/// <summary>
		/// RegressionKind
		/// </summary>
		internal enum RegressionKind
		{

		}
	}
}
