namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using C1.Util.Localization;

	/// <summary>
	/// The alarm zones of a plot area: shaded regions given in data coordinates.
	/// </summary>
	public class AlarmZonesCollection : System.Collections.CollectionBase
	{
		private PlotRect plot;

		internal AlarmZonesCollection(PlotRect plotArea)
		{
			plot = plotArea;
		}

		/// <summary>
		/// Gets the alarm zone at the given index.
		/// </summary>
		[LocalizationText("Gets the alarm zone at the given index.")]
		public AlarmZone this[int index]
		{
			get { return (AlarmZone)List[index]; }
		}

		/// <summary>
		/// Gets the alarm zone with the given name, or null when there is none.
		/// </summary>
		[LocalizationText("Gets the alarm zone with the given name.")]
		public AlarmZone this[string name]
		{
			get
			{
				foreach (AlarmZone zone in List)
				{
					if (string.Equals(zone.Name, name))
						return zone;
				}
				return null;
			}
		}

		/// <summary>
		/// Adds a zone to the plot area and returns its index. A zone whose name is empty or
		/// already used gets the first free name "AlarmZone1", "AlarmZone2", ...
		/// </summary>
		public int Add(AlarmZone zone)
		{
			return List.Add(zone);
		}

		/// <summary>
		/// Removes a zone from the plot area.
		/// </summary>
		public void Remove(AlarmZone zone)
		{
			List.Remove(zone);
		}

		/// <summary>
		/// Links an added zone to the plot area and gives it a free name when it needs one.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			string name = null;
			for (int i = 1; name == null || this[name] != null; i++)
				name = "AlarmZone" + i;
			((AlarmZone)value).Attach(plot, name);
			base.OnInsert(index, value);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			plot.NotifyChanges();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			plot.NotifyChanges();
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			plot.NotifyChanges();
		}

		/// <summary>
		/// Draws the visible zones of a group of a cartesian chart, the first zone on top. A
		/// zone's X extents are on the X axis and its Y extents on the group's Y axis (Y2 for the
		/// second group); a pair of extents both zero spans the whole axis. The zone's screen
		/// shape, grown to its MinWidth and MinHeight, is stored for IsInsideZone.
		/// </summary>
		internal void Draw(Graphics g, ChartGroup group)
		{
			PlotAxesArea area = plot.GetContainer();
			ChartAxis axisX = area.AxisX();
			GraphicsState state = g.Save();
			g.SetClip(plot._rect);
			for (int index = Count - 1; index >= 0; index--)
			{
				AlarmZone zone = this[index];
				if (!zone.Visible || zone._group != group)
					continue;
				ChartAxis axisY = (zone.GroupIndex == 0) ? area.AxisY() : area.AxisY2();
				Brush brush = zone.CreateBrush();
				Pen pen = zone.CreatePen();
				if (zone.Shape == AlarmZoneShapeEnum.Polygon)
				{
					DataPoint[] vertices = zone.GetValidVertices(group.ChartData);
					if (vertices != null)
					{
						PointF[] points = new PointF[vertices.Length];
						for (int i = 0; i < vertices.Length; i++)
							points[i] = TrendGeometry.DataToScreen(axisX, axisY, vertices[i].X, vertices[i].Y);
						zone.SetShapeData(points);
						g.FillPolygon(brush, points);
						g.DrawPolygon(pen, points);
					}
				}
				else
				{
					RectangleF rect = GetZoneRect(zone, axisX, axisY);
					zone.SetShapeData(rect);
					if (zone.Shape == AlarmZoneShapeEnum.Ellipse)
					{
						g.FillEllipse(brush, rect);
						g.DrawEllipse(pen, rect.X, rect.Y, rect.Width, rect.Height);
					}
					else
					{
						g.FillRectangle(brush, rect);
						g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
					}
				}
				brush.Dispose();
				pen.Dispose();
			}
			g.Restore(state);
		}

		private static RectangleF GetZoneRect(AlarmZone zone, ChartAxis axisX, ChartAxis axisY)
		{
			double x0 = zone.NearExtent, x1 = zone.FarExtent;
			double y0 = zone.LowerExtent, y1 = zone.UpperExtent;
			if (x0 == 0 && x1 == 0)
			{
				x0 = axisX.GetMinimum();
				x1 = axisX.GetMaximum();
			}
			if (y0 == 0 && y1 == 0)
			{
				y0 = axisY.GetMinimum();
				y1 = axisY.GetMaximum();
			}
			PointF p0 = TrendGeometry.DataToScreen(axisX, axisY, x0, y0);
			PointF p1 = TrendGeometry.DataToScreen(axisX, axisY, x1, y1);
			RectangleF rect = RectangleF.FromLTRB(Math.Min(p0.X, p1.X), Math.Min(p0.Y, p1.Y),
				Math.Max(p0.X, p1.X), Math.Max(p0.Y, p1.Y));
			if (rect.Width < zone.MinWidth)
				rect.Inflate((zone.MinWidth - rect.Width) / 2, 0);
			if (rect.Height < zone.MinHeight)
				rect.Inflate(0, (zone.MinHeight - rect.Height) / 2);
			return rect;
		}
	}
}
