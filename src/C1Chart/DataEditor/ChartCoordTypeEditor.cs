namespace C1.Win.C1Chart.DataEditor
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1Chart;

	/// <summary>
	/// ChartCoordTypeEditor
	/// </summary>
	internal class ChartCoordTypeEditor : System.Drawing.Design.UITypeEditor
	{
		internal static void EditValue0(ChartCoordHolder p0, DataEditor.Chart2dDataEditor p1)
		{
			throw new NotImplementedException();
		}

		internal static void EditValue3(ChartCoordHolder p0, DataEditor.Chart2dDataEditor p1)
		{
			throw new NotImplementedException();
		}
	}
}
