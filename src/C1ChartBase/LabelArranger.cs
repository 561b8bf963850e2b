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
	/// LabelArranger
	/// </summary>
	internal class LabelArranger
	{
		internal LabelArranger(ArrangedLabel[] p0)
		{
		}

		internal void Arrange(AutoLabelArrangement p0)
		{
			throw new NotImplementedException();
		}

		internal void calcOverlapPoints(Point[] p0)
		{
			throw new NotImplementedException();
		}

		internal void ExecuteLayout()
		{
			throw new NotImplementedException();
		}

		internal ArrangedLabel[] GetOutputArray()
		{
			throw new NotImplementedException();
		}

		internal void SetObstacles(Rectangle[] p0)
		{
			throw new NotImplementedException();
		}

		internal void SetRect(Rectangle p0)
		{
			throw new NotImplementedException();
		}
	}
}
