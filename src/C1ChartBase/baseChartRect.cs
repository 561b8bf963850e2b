namespace C1.Win.C1ChartBase
{
	using System;
	using System.Drawing;

	/// <summary>
	/// A rectangular part of the chart (title, legend, area, plot or axis): its place and size,
	/// compass side, visibility, text, tooltip text and style, its layout inside the rectangle
	/// left over by the parts placed before it, its drawing and its hit test.
	/// </summary>
	public abstract class baseChartRect
	{
		/// <summary>
		/// Initializes a part with no style and no owner.
		/// </summary>
		protected baseChartRect()
		{
			m_text = "";
			m_tooltipText = "";
			m_sizeDefault = new Size(-1, -1);
			m_locationDefault = new Point(-1, -1);
		}

		/// <summary>
		/// Initializes a part drawn with the given style and owned by the given chart or part;
		/// a change of the style repaints the chart.
		/// </summary>
		/// <param name="style">The style of the part.</param>
		/// <param name="owner">The chart or part that holds this one.</param>
		protected baseChartRect(baseChartStyle style, iChartRect owner) : this()
		{
			m_ChartStyle = style;
			m_owner = owner;
			if (style != null)
				style.StyleChanged += new baseChartStyleEventHandler(onStyleChanged);
		}

		private void onStyleChanged(object sender, baseChartStyleEventArgs e)
		{
			if (!m_drawing)
				NotifyChanges();
		}

		#region fields

		/// <summary>
		/// Top left corner of the part in chart client coordinates.
		/// </summary>
		internal Point m_location;

		/// <summary>
		/// Size of the part.
		/// </summary>
		internal Size m_size;

		/// <summary>
		/// Size asked for by the user; a dimension of zero or less is worked out from the contents.
		/// </summary>
		internal Size m_sizeDefault;

		private Point m_locationDefault;

		/// <summary>
		/// Side of the rectangle left over that the part is placed at.
		/// </summary>
		internal CompassEnum m_compass;

		internal bool m_visible;

		internal baseChartStyle m_ChartStyle;

		/// <summary>
		/// The chart or part that holds this one; changes are reported to it.
		/// </summary>
		internal iChartRect m_owner;

		internal string m_text;

		private string m_tooltipText;

		/// <summary>
		/// Region code that the hit test gives for a point on the part (2 header, 3 footer,
		/// 4 legend, 5 chart area, 6 X axis, 7 Y axis, 8 Y2 axis, 9 plot area).
		/// </summary>
		internal int m_gPointZ;

		private object m_renderObject;

		/// <summary>
		/// Set while the part draws: a style value changed just for the drawing (a legend entry
		/// colour given by an event) then repaints nothing, which would draw again without end.
		/// </summary>
		internal bool m_drawing;

		#endregion

		#region edges

		internal Rectangle _rect
		{
			get { return new Rectangle(m_location, m_size); }
		}

		/// <summary>
		/// The rectangle of the part inside the border of its style.
		/// </summary>
		internal Rectangle _innerRect
		{
			get { return m_ChartStyle == null ? _rect : m_ChartStyle.GetInnermostRect(_rect); }
		}

		internal int _left
		{
			get { return m_location.X; }
		}

		internal int _top
		{
			get { return m_location.Y; }
		}

		/// <summary>
		/// Gets or sets the right edge; setting it moves the part and keeps its width.
		/// </summary>
		internal int _right
		{
			get { return m_location.X + m_size.Width; }
			set { m_location.X = value - m_size.Width; }
		}

		/// <summary>
		/// Gets or sets the bottom edge; setting it moves the part and keeps its height.
		/// </summary>
		internal int _bottom
		{
			get { return m_location.Y + m_size.Height; }
			set { m_location.Y = value - m_size.Height; }
		}

		/// <summary>
		/// Gets or sets the width; the left edge stays.
		/// </summary>
		internal int _width
		{
			get { return m_size.Width; }
			set { m_size.Width = value; }
		}

		/// <summary>
		/// Gets or sets the height; the top edge stays.
		/// </summary>
		internal int _height
		{
			get { return m_size.Height; }
			set { m_size.Height = value; }
		}

		#endregion

		#region properties

		/// <summary>
		/// Gets or sets the side of the rectangle left over that the part is placed at.
		/// </summary>
		internal CompassEnum Compass
		{
			get { return m_compass; }
			set
			{
				if (m_compass != value)
				{
					m_compass = value;
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// Gets the place found by the last layout, or sets a fixed place (this also sets
		/// <see cref="LocationDefault"/>).
		/// </summary>
		internal Point Location
		{
			get { return m_location; }
			set
			{
				m_location = value;
				LocationDefault = value;
			}
		}

		/// <summary>
		/// Gets or sets the fixed place of the part; a negative coordinate is worked out from the
		/// compass.
		/// </summary>
		internal Point LocationDefault
		{
			get { return m_locationDefault; }
			set
			{
				if (m_locationDefault != value)
				{
					m_locationDefault = value;
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// Gets the size found by the last layout, or sets a fixed size (this also sets
		/// <see cref="SizeDefault"/>).
		/// </summary>
		internal Size Size
		{
			get { return m_size; }
			set
			{
				m_size = value;
				SizeDefault = value;
			}
		}

		/// <summary>
		/// Gets or sets the fixed size of the part; a dimension of zero or less is worked out from
		/// the contents.
		/// </summary>
		internal Size SizeDefault
		{
			get { return m_sizeDefault; }
			set
			{
				if (m_sizeDefault != value)
				{
					m_sizeDefault = value;
					NotifyChanges();
				}
			}
		}

		internal baseChartStyle Style
		{
			get { return m_ChartStyle; }
		}

		internal string Text
		{
			get { return m_text; }
			set
			{
				if (value == null)
					value = "";
				if (m_text != value)
				{
					m_text = value;
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// Gets or sets the text of the tooltip shown over the part.
		/// </summary>
		internal string TooltipText
		{
			get { return m_tooltipText; }
			set { m_tooltipText = value == null ? "" : value; }
		}

		internal bool Visible
		{
			get { return m_visible; }
			set
			{
				if (m_visible != value)
				{
					m_visible = value;
					NotifyChanges();
				}
			}
		}

		#endregion

		/// <summary>
		/// Copies the place, size, compass, visibility and texts of another part.
		/// </summary>
		internal void Assign(baseChartRect source)
		{
			m_location = source.m_location;
			m_size = source.m_size;
			m_sizeDefault = source.m_sizeDefault;
			m_locationDefault = source.m_locationDefault;
			m_compass = source.m_compass;
			m_visible = source.m_visible;
			m_text = source.m_text;
			m_tooltipText = source.m_tooltipText;
		}

		/// <summary>
		/// Sets the chart or part that holds this one.
		/// </summary>
		internal void SetOwnerRect(iChartRect owner)
		{
			m_owner = owner;
		}

		/// <summary>
		/// Reports a change of the part: the chart that holds it (directly or through other
		/// parts) is repainted.
		/// </summary>
		public virtual void NotifyChanges()
		{
			baseChart chart = m_owner as baseChart;
			if (chart != null)
			{
				chart.Dirty = true;
				chart.Invalidate();
				return;
			}
			baseChartRect parent = m_owner as baseChartRect;
			if (parent != null)
				parent.NotifyChanges();
		}

		/// <summary>
		/// Gets the name the part is known by at design time.
		/// </summary>
		public virtual string GetDefaultName()
		{
			return GetType().Name;
		}

		internal void _SetRenderObject(object renderObject)
		{
			m_renderObject = renderObject;
		}

		#region layout

		/// <summary>
		/// Gets the size the contents take: the text (wrapped to the space given when the style
		/// wraps, turned with the style rotation) or the image, whichever is larger, plus the
		/// border of the style.
		/// </summary>
		/// <param name="g">The graphics to measure with.</param>
		/// <param name="rsz">The space there is.</param>
		/// <param name="txt">The text to measure; null measures the frame only.</param>
		protected virtual Size GetContentSize(Graphics g, Size rsz, string txt)
		{
			if (m_ChartStyle == null)
				return Size.Empty;

			Rectangle probe = new Rectangle(0, 0, 1000, 1000);
			Rectangle inner = m_ChartStyle.GetInnermostRect(probe);
			Size frame = new Size(probe.Width - inner.Width, probe.Height - inner.Height);

			Size content = Size.Empty;
			if (txt != null && txt.Length > 0)
			{
				bool vertical = m_ChartStyle.Rotation == C1.Util.Styles.RotationEnum.Rotate90 ||
					m_ChartStyle.Rotation == C1.Util.Styles.RotationEnum.Rotate270;
				int space = vertical ? rsz.Height - frame.Height : rsz.Width - frame.Width;
				SizeF measured;
				if (m_ChartStyle.Autowrap && space > 0)
					measured = g.MeasureString(txt, m_ChartStyle.Font, space);
				else
					measured = g.MeasureString(txt, m_ChartStyle.Font);
				content = Size.Ceiling(measured);
				if (vertical)
					content = new Size(content.Height, content.Width);
			}

			Image image = m_ChartStyle.Image;
			if (image != null)
			{
				content.Width = Math.Max(content.Width, image.Width);
				content.Height = Math.Max(content.Height, image.Height);
			}
			return content + frame;
		}

		/// <summary>
		/// Gets the width the contents take when the part is the given height high.
		/// </summary>
		protected virtual int GetContentWidth(Graphics g, int height)
		{
			return GetContentSize(g, new Size(short.MaxValue, height), m_text).Width;
		}

		/// <summary>
		/// Gets the height the contents take when the part is the given width wide.
		/// </summary>
		protected virtual int GetContentHeight(Graphics g, int width)
		{
			return GetContentSize(g, new Size(width, short.MaxValue), m_text).Height;
		}

		/// <summary>
		/// Places the part inside the rectangle left over: sized by its contents (or its fixed
		/// size) and set at the compass side of the rectangle, centred along that side, unless a
		/// fixed place is given.
		/// </summary>
		/// <param name="g">The graphics to measure with.</param>
		/// <param name="cr">The rectangle left over by the parts placed before.</param>
		public virtual void AutoPosition(Graphics g, Rectangle cr)
		{
			Size size = GetContentSize(g, cr.Size, m_text);
			size.Width = m_sizeDefault.Width > 0 ? m_sizeDefault.Width : Math.Min(size.Width, cr.Width);
			size.Height = m_sizeDefault.Height > 0 ? m_sizeDefault.Height : Math.Min(size.Height, cr.Height);

			Point location;
			switch (m_compass)
			{
				case CompassEnum.North:
					location = new Point(cr.X + (cr.Width - size.Width) / 2, cr.Y);
					break;
				case CompassEnum.South:
					location = new Point(cr.X + (cr.Width - size.Width) / 2, cr.Bottom - size.Height);
					break;
				case CompassEnum.West:
					location = new Point(cr.X, cr.Y + (cr.Height - size.Height) / 2);
					break;
				default:
					location = new Point(cr.Right - size.Width, cr.Y + (cr.Height - size.Height) / 2);
					break;
			}
			if (m_locationDefault.X >= 0)
				location.X = m_locationDefault.X;
			if (m_locationDefault.Y >= 0)
				location.Y = m_locationDefault.Y;

			m_location = location;
			m_size = size;
		}

		/// <summary>
		/// Takes the part off the rectangle left over, at its compass side.
		/// </summary>
		internal void AdjustContainingRect(ref Rectangle cr)
		{
			AdjustContainingRect(ref cr, m_location, m_size);
		}

		/// <summary>
		/// Takes a rectangle at the given place off the rectangle left over, at the compass side
		/// of the part: for example a part at North moves the top of the rectangle to the bottom
		/// of the part. An empty rectangle takes nothing.
		/// </summary>
		internal void AdjustContainingRect(ref Rectangle cr, Point location, Size size)
		{
			if (size.Width <= 0 || size.Height <= 0)
				return;

			int edge;
			switch (m_compass)
			{
				case CompassEnum.North:
					edge = Math.Min(Math.Max(location.Y + size.Height, cr.Top), cr.Bottom);
					cr = Rectangle.FromLTRB(cr.Left, edge, cr.Right, cr.Bottom);
					break;
				case CompassEnum.South:
					edge = Math.Min(Math.Max(location.Y, cr.Top), cr.Bottom);
					cr = Rectangle.FromLTRB(cr.Left, cr.Top, cr.Right, edge);
					break;
				case CompassEnum.West:
					edge = Math.Min(Math.Max(location.X + size.Width, cr.Left), cr.Right);
					cr = Rectangle.FromLTRB(edge, cr.Top, cr.Right, cr.Bottom);
					break;
				default:
					edge = Math.Min(Math.Max(location.X, cr.Left), cr.Right);
					cr = Rectangle.FromLTRB(cr.Left, cr.Top, edge, cr.Bottom);
					break;
			}
		}

		/// <summary>
		/// Gets the margin to leave on a side of the given length: the margin asked for, but no
		/// more than half the length.
		/// </summary>
		internal virtual int _calculateRectMargin(int margin, int length)
		{
			return Math.Min(margin, length / 2);
		}

		/// <summary>
		/// Shrinks a rectangle by a margin on every side.
		/// </summary>
		internal void ApplyMargins(ref Rectangle r, int margin)
		{
			r.Inflate(-_calculateRectMargin(margin, r.Width), -_calculateRectMargin(margin, r.Height));
		}

		#endregion

		#region drawing and hit test

		/// <summary>
		/// Draws the background, border, text and image of the part with its style, when the part
		/// is visible and meets the clipping rectangle.
		/// </summary>
		/// <param name="g">The graphics to draw on.</param>
		/// <param name="r">The clipping rectangle.</param>
		public virtual void Draw(Graphics g, Rectangle r)
		{
			if (!m_visible || m_ChartStyle == null)
				return;
			Rectangle rect = _rect;
			if (rect.Width <= 0 || rect.Height <= 0 || !rect.IntersectsWith(r))
				return;
			m_ChartStyle.Draw(g, rect, m_text, null);
		}

		/// <summary>
		/// Draws only the text of the part, inside the border of its style, with the style font,
		/// colour, alignment and rotation; the background is left as it is.
		/// </summary>
		/// <param name="g">The graphics to draw on.</param>
		/// <param name="r">The clipping rectangle.</param>
		internal void Paint(Graphics g, Rectangle r)
		{
			if (m_visible && m_ChartStyle != null && m_text.Length > 0 && _rect.IntersectsWith(r))
				m_ChartStyle.DrawText(g, _innerRect, m_text);
		}

		/// <summary>
		/// Gets the region code of the part when the point lies on it, its right and bottom edge
		/// included (the data mapping puts the plot's axis ends there), else 0.
		/// </summary>
		internal virtual int getRegionCode(int x, int y)
		{
			if (m_visible && x >= _rect.Left && x <= _rect.Right && y >= _rect.Top && y <= _rect.Bottom)
				return m_gPointZ;
			return 0;
		}

		#endregion

		#region conversions

		internal PointF ToPointF(Point p)
		{
			return new PointF(p.X, p.Y);
		}

		internal RectangleF ToRectangleF(Rectangle r)
		{
			return new RectangleF(r.X, r.Y, r.Width, r.Height);
		}

		/// <summary>
		/// Half of a length, rounded down.
		/// </summary>
		internal int Half(int length)
		{
			return length / 2;
		}

		/// <summary>
		/// Half of a thickness, in whole pixels, rounded down.
		/// </summary>
		internal int Half(float length)
		{
			return (int)(length / 2);
		}

		/// <summary>
		/// Quotient of two whole numbers as a double, for example the square of a radius from a
		/// squared diameter divided by 4.
		/// </summary>
		internal double dsqr(int numerator, int denominator)
		{
			return (double)numerator / denominator;
		}

		#endregion
	}
}
