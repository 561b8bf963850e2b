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
	/// PlotAxesArea
	/// </summary>
	internal class PlotAxesArea : C1.Win.C1ChartBase.baseChartArea
	{
		internal Rectangle _rect
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartAxis[] Axes()
		{
			throw new NotImplementedException();
		}

		internal ChartAxis AxisX()
		{
			throw new NotImplementedException();
		}

		internal ChartAxis AxisY()
		{
			throw new NotImplementedException();
		}

		internal ChartAxis AxisY2()
		{
			throw new NotImplementedException();
		}

		internal View3D Chart3D
		{
			get { throw new NotImplementedException(); }
		}

		internal Rectangle freeRect;

		internal ChartAxis GetAxisX()
		{
			throw new NotImplementedException();
		}

		internal ChartAxis GetAxisY()
		{
			throw new NotImplementedException();
		}

		internal ChartAxis GetAxisY2()
		{
			throw new NotImplementedException();
		}

		internal C1Chart GetOwnerChart()
		{
			throw new NotImplementedException();
		}

		internal PlotRect GetPlotArea()
		{
			throw new NotImplementedException();
		}

		internal Rectangle GetPlotBounds(Rectangle p0)
		{
			throw new NotImplementedException();
		}

		internal PlotRect GetPlotRect()
		{
			throw new NotImplementedException();
		}

		internal bool IsInverted()
		{
			throw new NotImplementedException();
		}

		internal e layout
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal ChartAxis m()
		{
			throw new NotImplementedException();
		}

		internal RectangleF MapRect(Rectangle p0)
		{
			throw new NotImplementedException();
		}

		internal ChartAxis n()
		{
			throw new NotImplementedException();
		}

		internal void NotifyChanges()
		{
			throw new NotImplementedException();
		}

		internal PlotRect PlotArea()
		{
			throw new NotImplementedException();
		}

		internal baseChartStyle Style
		{
			get { throw new NotImplementedException(); }
		}

		internal C1Chart wt()
		{
			throw new NotImplementedException();
		}

		internal ChartAxis XAxis
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartAxis Y2Axis
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartAxis YAxis
		{
			get { throw new NotImplementedException(); }
		}
	}
}
