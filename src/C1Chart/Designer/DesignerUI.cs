namespace C1.Win.C1Chart.Designer
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Util.Localization;
	using C1.Win.C1Chart;
	using C1.Win.C1ChartBase;

	/// <summary>
	/// What the chart does on the design surface: the header, the footer, the legend and the
	/// chart area are dragged to a new place with the mouse, hovering names the part under the
	/// mouse, and an axis scroll bar keeps working.
	/// </summary>
	internal class DesignerUI
	{
		private ChartDesigner designer;
		private ToolTip toolTip = new ToolTip();
		private baseChartRect dragged;
		private Point dragStart;
		private Point startLocation;
		private Point startDefault;

		internal DesignerUI(ChartDesigner designer)
		{
			this.designer = designer;
		}

		private C1Chart Chart
		{
			get { return (C1Chart)designer.Control; }
		}

		internal void Dispose()
		{
			toolTip.Dispose();
		}

		/// <summary>
		/// The movable part at a point in client coordinates: the header, the footer, the legend
		/// or the chart area (with its plot area and axes); null elsewhere.
		/// </summary>
		private baseChartRect PartAt(Point point)
		{
			C1Chart chart = Chart;
			switch (chart.ChartRegionFromCoord(point.X, point.Y))
			{
				case ChartRegionEnum.Header:
					return chart.m_header;
				case ChartRegionEnum.Footer:
					return chart.m_footer;
				case ChartRegionEnum.Legend:
					return chart.LegendPart;
				case ChartRegionEnum.ChartArea:
				case ChartRegionEnum.PlotArea:
				case ChartRegionEnum.XAxis:
				case ChartRegionEnum.YAxis:
				case ChartRegionEnum.Y2Axis:
					return chart.m_chartarea;
			}
			return null;
		}

		/// <summary>
		/// True when the chart itself takes the mouse at the point (in screen coordinates): on an
		/// axis that shows a scroll bar.
		/// </summary>
		internal bool GetHitTest(Point point)
		{
			C1Chart chart = Chart;
			Point p = chart.PointToClient(point);
			switch (chart.ChartRegionFromCoord(p.X, p.Y))
			{
				case ChartRegionEnum.XAxis:
					return chart.ChartArea.AxisX.ScrollBar.Visible;
				case ChartRegionEnum.YAxis:
					return chart.ChartArea.AxisY.ScrollBar.Visible;
				case ChartRegionEnum.Y2Axis:
					return chart.ChartArea.AxisY2.ScrollBar.Visible;
			}
			return false;
		}

		internal void MouseEnter(ChartDesigner sender, EventArgs e)
		{
			toolTip.Active = true;
		}

		/// <summary>
		/// Names the movable part under the mouse in a tooltip; false (the designer's own hover)
		/// elsewhere.
		/// </summary>
		internal bool MouseHover(ChartDesigner sender, EventArgs e)
		{
			C1Chart chart = Chart;
			Point p = chart.PointToClient(Control.MousePosition);
			if (PartAt(p) == null)
				return false;
			string region = chart.ChartRegionFromCoord(p.X, p.Y).ToString();
			toolTip.Show(ControlLocalizer.GetString(region) + " - " + ControlLocalizer.GetString("drag to move"), chart, p.X, p.Y + 20);
			return true;
		}

		internal void MouseLeave(ChartDesigner sender, EventArgs e)
		{
			toolTip.Active = false;
		}

		/// <summary>
		/// Starts moving the part under the point (in screen coordinates); false when there is
		/// none, so the designer moves the control instead.
		/// </summary>
		internal bool DragBegin(int x, int y)
		{
			dragStart = Chart.PointToClient(new Point(x, y));
			dragged = PartAt(dragStart);
			if (dragged == null)
				return false;
			startLocation = dragged.Location;
			startDefault = dragged.LocationDefault;
			return true;
		}

		/// <summary>
		/// Moves the part being dragged by the distance the mouse moved.
		/// </summary>
		internal bool DragMove(int x, int y)
		{
			if (dragged == null)
				return false;
			Point p = Chart.PointToClient(new Point(x, y));
			dragged.Location = new Point(startLocation.X + p.X - dragStart.X, startLocation.Y + p.Y - dragStart.Y);
			return true;
		}

		/// <summary>
		/// Leaves the part where it was dropped and tells the designer the chart changed, or puts
		/// it back when the drag is cancelled.
		/// </summary>
		internal bool DragEnd(bool cancel)
		{
			if (dragged == null)
				return false;
			if (cancel)
				dragged.LocationDefault = startDefault;
			else
				designer.RefreshChart();
			dragged = null;
			return true;
		}
	}
}
