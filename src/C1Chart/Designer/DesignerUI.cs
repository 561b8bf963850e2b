namespace C1.Win.C1Chart.Designer
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1Chart;
	using C1.Win.C1ChartBase;

	/// <summary>
	/// DesignerUI
	/// </summary>
	internal class DesignerUI
	{
		internal DesignerUI(ChartDesigner p0)
		{
		}

		internal void Dispose()
		{
			throw new NotImplementedException();
		}

		internal bool DragBegin(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal bool DragEnd(bool p0)
		{
			throw new NotImplementedException();
		}

		internal bool DragMove(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal bool GetHitTest(Point p0)
		{
			throw new NotImplementedException();
		}

		internal void MouseEnter(ChartDesigner p0, EventArgs p1)
		{
			throw new NotImplementedException();
		}

		internal bool MouseHover(ChartDesigner p0, EventArgs p1)
		{
			throw new NotImplementedException();
		}

		internal void MouseLeave(ChartDesigner p0, EventArgs p1)
		{
			throw new NotImplementedException();
		}
	}
}
