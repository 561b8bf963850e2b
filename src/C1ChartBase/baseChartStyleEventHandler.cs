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
	/// Handles the StyleChanged event of a chart style.
	/// </summary>
	public delegate void baseChartStyleEventHandler(object sender, C1.Win.C1ChartBase.baseChartStyleEventArgs e);
}
