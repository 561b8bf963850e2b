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
	/// FunctionBase
	/// </summary>
	internal class FunctionBase : global::ChartElement
	{
		public string Label
		{
			get { throw new NotImplementedException(); }
		}

		internal bool LegendEntry
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartLineStyle LineStyle
		{
			get { throw new NotImplementedException(); }
		}

		internal bool Visible
		{
			get { throw new NotImplementedException(); }
		}
	}
}
