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
	/// ChartRendererBase
	/// </summary>
	internal abstract class ChartRendererBase : C1.Win.C1Chart.ChartElement
	{
		internal ChartRendererBase(PlotRect p0, ChartGroup p1) : base(p0, p1)
		{
		}

		internal bool Animate
		{
			get { throw new NotImplementedException(); }
		}

		internal Color Border
		{
			get { throw new NotImplementedException(); }
		}

		internal C1Chart ChartGroupImpl
		{
			get { throw new NotImplementedException(); }
		}

		internal PlotRect Container
		{
			get { throw new NotImplementedException(); }
		}

		internal int Divide(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal EffectsEngine EffectsPainter
		{
			get { throw new NotImplementedException(); }
		}

		internal bool ForceBorders
		{
			get { throw new NotImplementedException(); }
		}

		internal int Half(int p0)
		{
			throw new NotImplementedException();
		}

		internal RectangleF MakeFinalSize(Rectangle p0)
		{
			throw new NotImplementedException();
		}

		internal PlotRect PlotArea
		{
			get { throw new NotImplementedException(); }
		}

		internal int RoundInt(double p0)
		{
			throw new NotImplementedException();
		}
	}
}
