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
	/// Chart2dDataEditor
	/// </summary>
	internal class Chart2dDataEditor : System.Windows.Forms.Form
	{
		internal object editorColumnData
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
