using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1ChartBase;

/// <summary>
/// The data extremes of the plot area's axes, gathered once per layout over all chart groups
/// (ChartAxis.GetDataExtreme keeps it in PlotAxesArea.layout). A maximum starts at
/// double.MinValue and a minimum at double.MaxValue, the marks of an axis without data.
/// </summary>
internal class AxisDataExtremes
{
	/// <summary>Smallest X value.</summary>
	internal double MinX = double.MaxValue;

	/// <summary>Largest X value.</summary>
	internal double MaxX = double.MinValue;

	/// <summary>Smallest Y value of the first group.</summary>
	internal double MinY = double.MaxValue;

	/// <summary>Largest Y value of the first group.</summary>
	internal double MaxY = double.MinValue;

	/// <summary>Largest Y value of the second group (Y2 axis).</summary>
	internal double MaxY2 = double.MinValue;

	/// <summary>Smallest Y value of the second group (Y2 axis).</summary>
	internal double MinY2 = double.MaxValue;
}
