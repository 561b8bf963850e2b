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
	/// Tells which style changed and the name of the attribute that changed (null when the
	/// whole style was reset or copied).
	/// </summary>
	public class baseChartStyleEventArgs : System.EventArgs
	{
		private baseChartStyle m_style;
		private string m_attributeName;

		internal baseChartStyleEventArgs(baseChartStyle style, string attributeName)
		{
			m_style = style;
			m_attributeName = attributeName;
		}

		internal string attributeName
		{
			get { return m_attributeName; }
		}

		internal baseChartStyle style
		{
			get { return m_style; }
		}
	}
}
