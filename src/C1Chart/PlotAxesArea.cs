namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;
	using C1.Win.C1ChartBase;

	/// <summary>
	/// The chart area: the plot rectangle with the data and the X, Y and Y2 axes around it. It
	/// lays the axes out around the plot and draws the plot background, the axes and the data
	/// of the chart groups.
	/// </summary>
	internal class PlotAxesArea : baseChartArea, iChartRect
	{
		private C1Chart chart;
		private PlotRect plotArea;
		private ChartAxis axisX, axisY, axisY2;
		private bool inverted;

		/// <summary>
		/// Union of the axis annotation extents found while laying out: X and Width hold the
		/// leftmost and rightmost label edges of the horizontal axes, Y and Height the top and
		/// bottom label edges of the vertical ones (0 while unset).
		/// </summary>
		internal Rectangle freeRect;

		/// <summary>
		/// Data extremes of the groups, worked out once per layout by the axes.
		/// </summary>
		internal AxisDataExtremes layout;

		/// <summary>
		/// Creates the area of the chart with its plot rectangle and three axes; their styles
		/// inherit from the area style.
		/// </summary>
		internal PlotAxesArea(baseChartStyle style, C1Chart chart) : base(style, chart)
		{
			this.chart = chart;
			plotArea = new PlotRect(CreateStyle("PlotArea"), this, chart);
			axisX = new ChartAxis(CreateStyle("AxisX"), this, AxisIdEnum.X);
			axisY = new ChartAxis(CreateStyle("AxisY"), this, AxisIdEnum.Y);
			axisY2 = new ChartAxis(CreateStyle("AxisY2"), this, AxisIdEnum.Y2);
		}

		private baseChartStyle CreateStyle(string name)
		{
			return new baseChartStyle(chart.AddStyleFromChartStyle(name, m_ChartStyle));
		}

		internal C1Chart GetOwnerChart()
		{
			return chart;
		}

		internal ChartAxis AxisX()
		{
			return axisX;
		}

		internal ChartAxis AxisY()
		{
			return axisY;
		}

		internal ChartAxis AxisY2()
		{
			return axisY2;
		}

		/// <summary>
		/// The X, Y and Y2 axes in this order; the Y axis of group i is at index 1 + i.
		/// </summary>
		internal ChartAxis[] Axes()
		{
			return new ChartAxis[] { axisX, axisY, axisY2 };
		}

		internal PlotRect GetPlotArea()
		{
			return plotArea;
		}

		internal bool IsInverted()
		{
			return inverted;
		}

		/// <summary>
		/// Swaps the roles of the axes: with inverted set the X axis runs vertically.
		/// </summary>
		internal void SetInverted(bool value)
		{
			if (inverted != value)
			{
				inverted = value;
				if (chart.ChartLabels != null)
					chart.ChartLabels.ResetArrangement();
				NotifyChanges();
			}
		}

		/// <summary>
		/// Takes the given rectangle, then lays out the axes (in two passes, the second using what
		/// the first found) and the plot rectangle inside it.
		/// </summary>
		public override void AutoPosition(Graphics g, Rectangle r)
		{
			base.AutoPosition(g, r);
			Rectangle inner = _innerRect;
			layout = null;
			if (axisX.IsCartesian())
			{
				// The second pass lays the axes along the plot found by the first; the plot keeps
				// the room both passes ask for.
				Rectangle plot = LayoutAxes(g, inner, inner);
				plot = Rectangle.Intersect(plot, LayoutAxes(g, inner, plot));
				PlaceAxes(plot);
				plotArea.AutoPosition(g, plot);
				plotArea.view3D.ComputeProjection();
				if (plotArea.Is3D())
				{
					axisX.ApplyThreeDOffset();
					axisY.ApplyThreeDOffset();
					axisY2.ApplyThreeDOffset();
				}
			}
			else
			{
				// A circular axis works out its range after its circle, and sizes the circle by
				// the labels of that range, so it is laid out twice as well.
				for (int pass = 0; pass < 2; pass++)
				{
					foreach (ChartAxis axis in Axes())
						axis.AutoPosition(g, inner);
				}
				plotArea.AutoPosition(g, axisX.GetPlotRect());
			}
		}

		/// <summary>
		/// Lays each axis out along the given plot extent and returns the plot rectangle that
		/// leaves room in inner for the axes and for annotations reaching past the plot ends.
		/// </summary>
		private Rectangle LayoutAxes(Graphics g, Rectangle inner, Rectangle plot)
		{
			freeRect = Rectangle.Empty;
			foreach (ChartAxis axis in Axes())
			{
				if (axis.IsHorizontalCompass())
					axis.AutoPosition(g, new Rectangle(inner.X, plot.Y, inner.Width, plot.Height + 1));
				else
					axis.AutoPosition(g, new Rectangle(plot.X, inner.Y, plot.Width + 1, inner.Height));
			}

			// The annotations at the ends of an axis reach past the extent it was laid out along,
			// so the plot keeps that much room from the edges of inner as well.
			int left = SideThickness(CompassEnum.West);
			int right = SideThickness(CompassEnum.East);
			int top = SideThickness(CompassEnum.North);
			int bottom = SideThickness(CompassEnum.South);
			if (freeRect.X != 0)
				left = Math.Max(left, plot.Left - freeRect.X);
			if (freeRect.Width != 0)
				right = Math.Max(right, freeRect.Width - plot.Right);
			if (freeRect.Y != 0)
				top = Math.Max(top, plot.Top - freeRect.Y);
			if (freeRect.Height != 0)
				bottom = Math.Max(bottom, freeRect.Height - plot.Bottom);

			// An axis along the plot takes one column more than the plot (its end tick stands on
			// plot.Right), which must stay inside inner when nothing is placed east of the plot;
			// the last label keeps that column to spare, as the drawn end tick can fall a pixel
			// right of where the label was measured (ChartAxis rounds up).
			return new Rectangle(inner.Left + left, inner.Top + top,
				Math.Max(0, inner.Width - left - right - 1), Math.Max(0, inner.Height - top - bottom));
		}

		/// <summary>
		/// The thickness of the axis strip: its height at North or South, its width at East or
		/// West; an axis that is hidden or has no data takes no room.
		/// </summary>
		private static int Thickness(ChartAxis axis)
		{
			if (!axis.IsVisibleAxis())
				return 0;
			return axis.IsHorizontalCompass() ? axis.m_size.Width : axis.m_size.Height;
		}

		/// <summary>
		/// The total thickness of the axes placed at one side of the plot.
		/// </summary>
		private int SideThickness(CompassEnum side)
		{
			int size = 0;
			foreach (ChartAxis axis in Axes())
			{
				if (axis.GetCompass() == side)
					size += Thickness(axis);
			}
			return size;
		}

		/// <summary>
		/// Places each axis strip along the plot rectangle, at its side, outside the axes of that
		/// side that come before it.
		/// </summary>
		private void PlaceAxes(Rectangle plot)
		{
			int west = 0, east = 0, north = 0, south = 0;
			foreach (ChartAxis axis in Axes())
			{
				int size = Thickness(axis);
				switch (axis.GetCompass())
				{
					case CompassEnum.North:
						north += size;
						axis.m_location = new Point(plot.Left, plot.Top - north);
						axis.m_size = new Size(plot.Width, size);
						break;
					case CompassEnum.South:
						axis.m_location = new Point(plot.Left, plot.Bottom + south);
						axis.m_size = new Size(plot.Width, size);
						south += size;
						break;
					case CompassEnum.West:
						west += size;
						axis.m_location = new Point(plot.Left - west, plot.Top);
						axis.m_size = new Size(size, plot.Height);
						break;
					case CompassEnum.East:
						axis.m_location = new Point(plot.Right + east, plot.Top);
						axis.m_size = new Size(size, plot.Height);
						east += size;
						break;
				}
			}
		}

		/// <summary>
		/// Draws the area and the plot background, then the axes that go below the data, the data
		/// of the groups, and last the axes shown on top of it.
		/// </summary>
		public override void Draw(Graphics g, Rectangle r)
		{
			if (!Visible)
				return;
			base.Draw(g, r);
			plotArea.RenderPlot(g, r);
			foreach (ChartAxis axis in Axes())
			{
				if (!axis.IsShown())
					axis.Draw(g, r);
			}
			plotArea.Draw(g, r);
			foreach (ChartAxis axis in Axes())
			{
				if (axis.IsShown())
					axis.Draw(g, r);
			}
		}

		/// <summary>
		/// The region code of the plot or of an axis under the point, else that of the area.
		/// </summary>
		internal override int getRegionCode(int x, int y)
		{
			if (!Visible)
				return 0;
			int code = plotArea.getRegionCode(x, y);
			foreach (ChartAxis axis in Axes())
			{
				if (code == 0 && axis.IsVisibleAxis())
					code = axis.getRegionCode(x, y);
			}
			if (code == 0)
				code = base.getRegionCode(x, y);
			return code;
		}
	}
}
