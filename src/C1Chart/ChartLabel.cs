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
	/// A text label of the chart (behind the public Label and DataLabel): attached to a point
	/// given by client coordinates, data coordinates or a data index, placed beside that anchor by
	/// its compass and offset, with an optional line connecting it to the anchor.
	/// </summary>
	internal class ChartLabel : baseChartRect
	{
		private C1Chart m_chart;
		private AttachMethodData m_attachData;
		private LabelCompassEnum m_labelCompass = LabelCompassEnum.Center;
		private bool m_connected;
		private int m_offset;
		private string m_styleName = "";

		/// <summary>
		/// How the anchor is found; set without a redraw while the chart draws.
		/// </summary>
		internal AttachMethodEnum m_attachMethod = AttachMethodEnum.Coordinate;

		/// <summary>
		/// The label's name in its collection.
		/// </summary>
		internal string m_name;

		/// <summary>
		/// [0] the point on the label the connecting line ends at, [1] the anchor; both as empty
		/// rectangles at the point.
		/// </summary>
		internal Rectangle[] m_rects = new Rectangle[2];

		/// <summary>
		/// True when the last placement found the anchor, so the label is drawn.
		/// </summary>
		internal bool m_autoPosn;

		/// <summary>
		/// The side an Auto label is tried at first: away from the centre of a pie or polar plot
		/// for a point of one, else North.
		/// </summary>
		internal LabelCompassEnum m_autoCompass = LabelCompassEnum.North;

		/// <summary>
		/// Creates a label with no chart and no style yet.
		/// </summary>
		internal ChartLabel()
		{
			m_attachData = new AttachMethodData();
			m_attachData.SetLabel(this);
		}

		#region properties

		internal C1Chart _chart
		{
			get { return m_chart; }
			set { m_chart = value; }
		}

		internal AttachMethodEnum AttachMethod
		{
			get { return m_attachMethod; }
			set
			{
				if (m_attachMethod != value)
				{
					m_attachMethod = value;
					NotifyChanges();
				}
			}
		}

		internal AttachMethodData AttachMethodData
		{
			get { return m_attachData; }
			set
			{
				if (value == null)
					value = new AttachMethodData();
				m_attachData = value;
				m_attachData.SetLabel(this);
				NotifyChanges();
			}
		}

		internal new LabelCompassEnum Compass
		{
			get { return m_labelCompass; }
			set
			{
				if (m_labelCompass != value)
				{
					m_labelCompass = value;
					NotifyChanges();
				}
			}
		}

		internal bool Connected
		{
			get { return m_connected; }
			set
			{
				if (m_connected != value)
				{
					m_connected = value;
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// Distance in pixels between the anchor and the label side facing it.
		/// </summary>
		internal int Offset
		{
			get { return m_offset; }
			set
			{
				if (m_offset != value)
				{
					m_offset = value;
					NotifyChanges();
				}
			}
		}

		internal string Name
		{
			get { return m_name; }
			set
			{
				if (m_name != value)
				{
					m_name = value;
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// Name of the label's style in the chart's style context.
		/// </summary>
		internal string StyleName
		{
			get { return m_styleName; }
			set { m_styleName = value == null ? "" : value; }
		}

		#endregion

		#region methods

		/// <summary>
		/// Moves the label to p: a label attached by Coordinate moves its anchor along, others
		/// keep the place until the next layout.
		/// </summary>
		internal void _setLocation(Point p0)
		{
			if (m_attachMethod == AttachMethodEnum.Coordinate)
			{
				m_attachData.X += p0.X - m_location.X;
				m_attachData.Y += p0.Y - m_location.Y;
			}
			m_location = p0;
			NotifyChanges();
		}

		/// <summary>
		/// Sets the style the label is drawn with; its changes redraw the chart.
		/// </summary>
		internal void setStyle(baseChartStyle p0)
		{
			if (m_ChartStyle != null)
				m_ChartStyle.StyleChanged -= new baseChartStyleEventHandler(OnStyleChanged);
			m_ChartStyle = p0;
			if (m_ChartStyle != null)
				m_ChartStyle.StyleChanged += new baseChartStyleEventHandler(OnStyleChanged);
		}

		private void OnStyleChanged(object sender, baseChartStyleEventArgs e)
		{
			if (!m_drawing)
				NotifyChanges();
		}

		/// <summary>
		/// A new label of chart p0 with the style of the same name under p1 (added when missing)
		/// holding this label's style values.
		/// </summary>
		internal ChartLabel Clone(C1Chart p0, baseChartStyle p1)
		{
			ChartLabel label = new ChartLabel();
			label.m_chart = p0;
			if (p1 != null)
			{
				baseChartStyle style = p1.GetOrAddChild(m_styleName.Length > 0 ? m_styleName : null);
				if (m_ChartStyle != null)
					style.CopyFrom(m_ChartStyle.utilStyle());
				label.m_styleName = style.GetName();
				label.setStyle(style);
			}
			return label;
		}

		/// <summary>
		/// Copies the attachment, placement, texts and visibility of another label.
		/// </summary>
		internal void CopyFrom(ChartLabel p0)
		{
			Assign(p0);
			m_name = p0.m_name;
			m_attachMethod = p0.m_attachMethod;
			m_labelCompass = p0.m_labelCompass;
			m_connected = p0.m_connected;
			m_offset = p0.m_offset;
			m_attachData.CopyFrom(p0.m_attachData);
		}

		/// <summary>
		/// Stops following the style's changes.
		/// </summary>
		internal void Dispose()
		{
			setStyle(null);
		}

		/// <summary>
		/// Redraws the chart with the labels arranged again.
		/// </summary>
		public override void NotifyChanges()
		{
			if (m_chart != null && m_chart.ChartLabels != null)
				m_chart.ChartLabels.InvalidateLabels();
		}

		#endregion

		#region placement

		/// <summary>
		/// Finds the anchor in client coordinates; false when it has none (no plot yet, an index
		/// out of range, or a data anchor outside the plot area). A point's plot cache also gives
		/// the direction its labels move away in, kept in m_autoCompass.
		/// </summary>
		private bool GetAnchor(out Point anchor)
		{
			anchor = Point.Empty;
			m_autoCompass = LabelCompassEnum.North;
			if (m_attachMethod == AttachMethodEnum.Coordinate)
			{
				anchor = new Point((int)Math.Round(m_attachData.X), (int)Math.Round(m_attachData.Y));
				return true;
			}

			if (m_chart == null)
				return false;
			ChartGroups groups = m_chart.ChartGroups;
			int gi = m_attachData.GroupIndex;
			if (gi < 0 || gi >= groups.Count)
				return false;
			ChartGroup group = groups[gi];

			int x = 0, y = 0;
			bool ok;
			if (m_attachMethod == AttachMethodEnum.DataCoordinate)
			{
				ok = group.DataCoordToCoord(m_attachData.X, m_attachData.Y, ref x, ref y);
			}
			else
			{
				int si = m_attachData.SeriesIndex;
				int pi = m_attachData.PointIndex;
				if (si < 0 || si >= group.ChartData.SeriesList.Count || pi < 0 ||
					pi >= group.ChartData.SeriesList[si].PointData.Length)
					return false;
				ok = group.DataIndexToCoord(si, pi, ref x, ref y);
				HighlightTracker cache = group._plotCache as HighlightTracker;
				if (cache != null)
					m_autoCompass = CompassOf(cache.GetDataLabelDirection(si, pi));
			}
			if (!ok)
				return false;

			anchor = new Point(x, y);
			Rectangle plot = m_chart.ChartArea.PlotArea._plotarea._rect;
			plot.Inflate(1, 1);
			return plot.Contains(anchor);
		}

		/// <summary>
		/// Sizes the label by its text (or SizeDefault) and places it beside its anchor as the
		/// compass and the offset say; an Auto compass starts north of the anchor and is moved by
		/// the arrangement.
		/// </summary>
		public override void AutoPosition(Graphics p0, Rectangle p1)
		{
			Point anchor;
			m_autoPosn = GetAnchor(out anchor);
			if (!m_autoPosn)
				return;

			Size size = GetContentSize(p0, p1.Size, m_text);
			if (m_sizeDefault.Width > 0)
				size.Width = m_sizeDefault.Width;
			if (m_sizeDefault.Height > 0)
				size.Height = m_sizeDefault.Height;
			m_size = size;
			m_location = PlaceAt(anchor, size, m_labelCompass, m_offset);
			m_rects[1] = new Rectangle(anchor, Size.Empty);
			m_rects[0] = new Rectangle(NearestEdgePoint(_rect, anchor), Size.Empty);
		}

		/// <summary>
		/// The top left corner of a label of the given size put at the compass side of the anchor,
		/// its facing side (both sides for a diagonal) offset pixels away; Center centres it on
		/// the anchor.
		/// </summary>
		internal static Point PlaceAt(Point anchor, Size size, LabelCompassEnum compass, int offset)
		{
			int x = anchor.X - size.Width / 2;
			int y = anchor.Y - size.Height / 2;
			switch (compass)
			{
				case LabelCompassEnum.North:
				case LabelCompassEnum.NorthEast:
				case LabelCompassEnum.NorthWest:
				case LabelCompassEnum.Auto:
					y = anchor.Y - offset - size.Height;
					break;
				case LabelCompassEnum.South:
				case LabelCompassEnum.SouthEast:
				case LabelCompassEnum.SouthWest:
					y = anchor.Y + offset;
					break;
			}
			switch (compass)
			{
				case LabelCompassEnum.East:
				case LabelCompassEnum.NorthEast:
				case LabelCompassEnum.SouthEast:
					x = anchor.X + offset;
					break;
				case LabelCompassEnum.West:
				case LabelCompassEnum.NorthWest:
				case LabelCompassEnum.SouthWest:
					x = anchor.X - offset - size.Width;
					break;
			}
			return new Point(x, y);
		}

		/// <summary>
		/// The compass point nearest the direction (screen coordinates, Y down); North for no
		/// direction (NaN).
		/// </summary>
		private static LabelCompassEnum CompassOf(DataPoint direction)
		{
			if (double.IsNaN(direction.X) || double.IsNaN(direction.Y))
				return LabelCompassEnum.North;
			LabelCompassEnum[] byAngle = { LabelCompassEnum.East, LabelCompassEnum.SouthEast, LabelCompassEnum.South,
				LabelCompassEnum.SouthWest, LabelCompassEnum.West, LabelCompassEnum.NorthWest, LabelCompassEnum.North,
				LabelCompassEnum.NorthEast };
			int eighth = (int)Math.Round(Math.Atan2(direction.Y, direction.X) / (Math.PI / 4));
			return byAngle[(eighth + 8) % 8];
		}

		/// <summary>
		/// The point of the rectangle nearest to p.
		/// </summary>
		private static Point NearestEdgePoint(Rectangle r, Point p)
		{
			return new Point(Math.Max(r.Left, Math.Min(r.Right, p.X)), Math.Max(r.Top, Math.Min(r.Bottom, p.Y)));
		}

		#endregion

		#region drawing and hit test

		/// <summary>
		/// Draws the connecting line, then the label's background, image, text and border.
		/// </summary>
		public override void Draw(Graphics p0, Rectangle p1)
		{
			if (!DrawConnection(p0))
				return;
			m_drawing = true;
			try
			{
				m_ChartStyle.Draw(p0, _rect, m_text, null);
			}
			finally
			{
				m_drawing = false;
			}
		}

		/// <summary>
		/// Draws the connecting line and the background of the label, without text or image.
		/// </summary>
		internal void DrawBack(Graphics p0, Rectangle p1)
		{
			if (DrawConnection(p0))
				m_ChartStyle.Draw(p0, _rect, null, null);
		}

		/// <summary>
		/// Draws the connecting line of a placed, visible label; false when there is nothing to
		/// draw.
		/// </summary>
		private bool DrawConnection(Graphics g)
		{
			if (!m_visible || !m_autoPosn || m_ChartStyle == null || m_size.Width <= 0 || m_size.Height <= 0)
				return false;

			if (m_connected)
			{
				Point from = m_rects[1].Location;
				Point to = m_rects[0].Location;
				if (from != to)
				{
					using (Pen pen = new Pen(m_ChartStyle.ForeColor))
						g.DrawLine(pen, from, to);
				}
			}
			return true;
		}

		/// <summary>
		/// The chart label region code when the point lies on the drawn label, else 0.
		/// </summary>
		internal override int getRegionCode(int p0, int p1)
		{
			if (m_visible && m_autoPosn && _rect.Contains(p0, p1))
				return (int)ChartRegionEnum.ChartLabel;
			return 0;
		}

		#endregion
	}
}
