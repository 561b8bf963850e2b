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
	/// Data of the DataSeriesChanged event, raised when a series, its styles or its data change.
	/// </summary>
	public class ChartDataSeriesEventArgs : System.EventArgs
	{
	}
}
