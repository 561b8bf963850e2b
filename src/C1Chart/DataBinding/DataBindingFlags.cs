namespace C1.Win.C1Chart.DataBinding
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1Chart;

	/// <summary>
	/// DataBindingFlags
	/// </summary>
	[Flags]
	internal enum DataBindingFlags
	{
		Default,
		Combine,
		KeepData,
		Use2Group
	}
}
