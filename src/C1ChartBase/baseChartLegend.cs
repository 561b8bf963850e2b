namespace C1.Win.C1ChartBase
{
	using System;
	using System.Drawing;

	/// <summary>
	/// The legend: a box with an optional title and one entry per series, each a sample image
	/// and the series text, laid out in a row or a column by its orientation.
	/// </summary>
	public class baseChartLegend : C1.Win.C1ChartBase.baseChartRect
	{
		private LegendOrientationKind m_orientation = LegendOrientationKind.Auto;

		/// <summary>
		/// The entries of the last layout, holding the rectangle each one was drawn in.
		/// </summary>
		private IChartSeriesInfo m_seriesInfo;

		/// <summary>
		/// Initializes a legend at the East side of the chart; its hit test region code is 4.
		/// </summary>
		internal baseChartLegend(baseChartStyle style, iChartRect owner) : base(style, owner)
		{
			m_compass = CompassEnum.East;
			m_gPointZ = 4;
		}

		/// <summary>
		/// Gets or sets whether the entries run in a row, in a column, or (Auto) in a row for a
		/// legend at North or South and in a column otherwise; a legend at a fixed place and size
		/// takes a row when it is wider than high.
		/// </summary>
		internal LegendOrientationKind Orientation
		{
			get { return m_orientation; }
			set
			{
				if (m_orientation != value)
				{
					m_orientation = value;
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// Copies the settings of another legend.
		/// </summary>
		internal void Copy(baseChartLegend source)
		{
			Assign(source);
			m_orientation = source.m_orientation;
		}

		/// <summary>
		/// Whether the legend is at a fixed place: it is then drawn over the chart area and takes
		/// no room from it.
		/// </summary>
		internal bool IsFixedLocation()
		{
			return LocationDefault.X >= 0 && LocationDefault.Y >= 0;
		}

		private bool isHorizontal()
		{
			if (m_orientation != LegendOrientationKind.Auto)
				return m_orientation == LegendOrientationKind.Horizontal;
			if (IsFixedLocation() && m_sizeDefault.Width > 0 && m_sizeDefault.Height > 0)
				return m_sizeDefault.Width > m_sizeDefault.Height;
			return m_compass == CompassEnum.North || m_compass == CompassEnum.South;
		}

		/// <summary>
		/// Gets the entries laid out by the last layout, or null before the first one and while
		/// the legend is hidden, as the layout then leaves it out; a derived legend builds its
		/// entries when this gives null.
		/// </summary>
		protected virtual IChartSeriesInfo GetSeriesInfo()
		{
			if (!m_visible)
				m_seriesInfo = null;
			return m_seriesInfo;
		}

		/// <summary>
		/// Draws the sample image of an entry; the base legend draws none.
		/// </summary>
		/// <param name="g">The graphics to draw on.</param>
		/// <param name="r">The rectangle of the image.</param>
		/// <param name="label">The unique label of the entry.</param>
		/// <param name="tag">The index of the entry.</param>
		public virtual void DrawLegendImage(Graphics g, Rectangle r, string label, int tag)
		{
		}

		/// <summary>
		/// Draws the text of an entry with the legend font and fore colour, vertically centred.
		/// </summary>
		/// <param name="g">The graphics to draw on.</param>
		/// <param name="r">The rectangle of the text.</param>
		/// <param name="text">The text of the entry.</param>
		/// <param name="label">The unique label of the entry.</param>
		protected virtual void DrawEntryLabel(Graphics g, Rectangle r, string text, string label)
		{
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
			format.LineAlignment = StringAlignment.Center;
			SolidBrush brush = new SolidBrush(m_ChartStyle.ForeColor);
			g.DrawString(text, m_ChartStyle.Font, brush, r, format);
			brush.Dispose();
			format.Dispose();
		}

		/// <summary>
		/// Gets the size in pixels of an entry symbol from a size in points of the legend font.
		/// </summary>
		internal int SymbolSize(double size)
		{
			return (int)Math.Round(size);
		}

		#region layout

		private int lineHeight(Graphics g)
		{
			return (int)Math.Ceiling(m_ChartStyle.Font.GetHeight(g));
		}

		private Size titleSize(Graphics g)
		{
			if (m_text == null || m_text.Length == 0)
				return Size.Empty;
			return Size.Ceiling(g.MeasureString(m_text, m_ChartStyle.Font));
		}

		/// <summary>
		/// Places the entries in the area: in rows (horizontal) that wrap at its right edge, or
		/// in columns (vertical) that wrap at its bottom edge. Each entry is an image two lines
		/// wide, a quarter line gap, its text and another quarter line, one line high.
		/// </summary>
		private Rectangle[] arrangeEntries(Graphics g, string[] texts, Rectangle area, out Size used)
		{
			int h = lineHeight(g);
			bool horizontal = isHorizontal();
			Rectangle[] rects = new Rectangle[texts.Length];
			int x = area.X, y = area.Y;
			int right = area.X, bottom = area.Y;
			for (int i = 0; i < texts.Length; i++)
			{
				int w = 2 * h + h / 2 + (int)Math.Ceiling(g.MeasureString(texts[i], m_ChartStyle.Font).Width);
				if (horizontal)
				{
					if (x > area.X && x + w > area.Right)
					{
						x = area.X;
						y += h;
					}
					rects[i] = new Rectangle(x, y, w, h);
					x += w + h / 2;
				}
				else
				{
					if (y > area.Y && y + h > area.Bottom)
					{
						x = right + h / 2;
						y = area.Y;
					}
					rects[i] = new Rectangle(x, y, w, h);
					y += h;
				}
				right = Math.Max(right, rects[i].Right);
				bottom = Math.Max(bottom, rects[i].Bottom);
			}
			used = new Size(right - area.X, bottom - area.Y);
			return rects;
		}

		/// <summary>
		/// Gets the size of the title and the entries, plus the border of the style.
		/// </summary>
		protected override Size GetContentSize(Graphics g, Size rsz, string txt)
		{
			Size frame = base.GetContentSize(g, rsz, null);
			if (m_ChartStyle == null)
				return frame;

			Size title = titleSize(g);
			Size used = Size.Empty;
			if (m_seriesInfo != null)
			{
				Rectangle area = new Rectangle(0, 0, short.MaxValue, short.MaxValue);
				if (isHorizontal())
					area.Width = rsz.Width - frame.Width;
				else
					area.Height = rsz.Height - frame.Height - title.Height;
				arrangeEntries(g, m_seriesInfo.GetLabels(), area, out used);
			}
			return new Size(Math.Max(title.Width, used.Width) + frame.Width, title.Height + used.Height + frame.Height);
		}

		/// <summary>
		/// Gathers the entries afresh, then sizes and places the legend.
		/// </summary>
		public override void AutoPosition(Graphics g, Rectangle cr)
		{
			m_seriesInfo = null;
			m_seriesInfo = GetSeriesInfo();
			base.AutoPosition(g, cr);
		}

		/// <summary>
		/// Draws the box, the title at its top and the entries below, and records the rectangle
		/// of each entry for the hit test.
		/// </summary>
		public override void Draw(Graphics g, Rectangle r)
		{
			Rectangle rect = _rect;
			if (!m_visible || m_ChartStyle == null || rect.Width <= 0 || rect.Height <= 0 || !rect.IntersectsWith(r))
				return;

			m_ChartStyle.Draw(g, rect, null, null);
			Rectangle inner = _innerRect;
			int titleHeight = titleSize(g).Height;
			if (titleHeight > 0)
				m_ChartStyle.DrawText(g, new Rectangle(inner.X, inner.Y, inner.Width, titleHeight), m_text);

			if (m_seriesInfo == null)
				return;
			string[] texts = m_seriesInfo.GetLabels();
			string[] labels = m_seriesInfo.GetLabelsUnique();
			Size used;
			Rectangle area = new Rectangle(inner.X, inner.Y + titleHeight, inner.Width, inner.Height - titleHeight);
			Rectangle[] rects = arrangeEntries(g, texts, area, out used);
			int imageWidth = 2 * lineHeight(g);
			m_drawing = true;
			try
			{
				for (int i = 0; i < rects.Length; i++)
				{
					Rectangle entry = rects[i];
					m_seriesInfo.SetSeriesRect(i, entry);
					DrawLegendImage(g, new Rectangle(entry.X, entry.Y, imageWidth, entry.Height), labels[i], i);
					int textLeft = entry.X + imageWidth + entry.Height / 4;
					DrawEntryLabel(g, new Rectangle(textLeft, entry.Y, entry.Right - textLeft, entry.Height), texts[i], labels[i]);
				}
			}
			finally
			{
				m_drawing = false;
			}
		}

		#endregion
	}
}
