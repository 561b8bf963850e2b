namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Util.Styles;
	using C1.Util.Localization;
	using C1.Win.C1Chart;

	/// <summary>
	/// A label as the LabelArranger sees it: its anchor rectangle, its size, the largest distance
	/// it may keep from the anchor (Epsilon), and after the arrangement its place or its
	/// rejection.
	/// </summary>
	internal class ArrangedLabel
	{
		private Rectangle m_anchor;
		private Size m_size;
		private string m_text;
		private ChartLabel m_label;
		private Rectangle m_rect;
		private bool m_reject;

		/// <summary>
		/// A chart label kept beside the anchor p0, at most p2 pixels away.
		/// </summary>
		internal ArrangedLabel(Rectangle p0, Size p1, int p2)
		{
			m_anchor = p0;
			m_size = p1;
			Epsilon = p2;
			m_rect = new Rectangle(p0.Location, p1);
		}

		/// <summary>
		/// A data label of text p2, drawn in its own place though the series shares one
		/// ChartLabel for all its points; Epsilon is set before the arrangement.
		/// </summary>
		internal ArrangedLabel(Rectangle p0, Size p1, string p2)
			: this(p0, p1, 0)
		{
			m_text = p2;
		}

		/// <summary>
		/// The largest distance in pixels between the anchor and the label.
		/// </summary>
		internal int Epsilon;

		/// <summary>
		/// The place around the anchor tried first, taken from the label's m_autoCompass.
		/// </summary>
		internal LabelCompassEnum Compass = LabelCompassEnum.North;

		/// <summary>
		/// Sets the label the arrangement places.
		/// </summary>
		internal void SetLabel(ChartLabel p0)
		{
			m_label = p0;
			Compass = p0.m_autoCompass;
		}

		/// <summary>
		/// The label the arrangement places.
		/// </summary>
		internal object Label()
		{
			return m_label;
		}

		/// <summary>
		/// The data label's text; null for a chart label.
		/// </summary>
		internal string Text()
		{
			return m_text;
		}

		internal Size GetSize()
		{
			return m_size;
		}

		/// <summary>
		/// The anchor rectangle.
		/// </summary>
		internal Rectangle GetAtt2()
		{
			return m_anchor;
		}

		/// <summary>
		/// The place found for the label.
		/// </summary>
		internal Rectangle GetRect()
		{
			return m_rect;
		}

		/// <summary>
		/// The point of the placed label nearest the anchor's centre, where a connecting line
		/// ends, as an empty rectangle.
		/// </summary>
		internal Rectangle GetAtt1()
		{
			Point c = new Point(m_anchor.X + m_anchor.Width / 2, m_anchor.Y + m_anchor.Height / 2);
			return new Rectangle(Math.Max(m_rect.Left, Math.Min(m_rect.Right, c.X)),
				Math.Max(m_rect.Top, Math.Min(m_rect.Bottom, c.Y)), 0, 0);
		}

		/// <summary>
		/// True when no place free of the other labels and the obstacles was found, so the label
		/// is not drawn.
		/// </summary>
		internal bool IsReject()
		{
			return m_reject;
		}

		/// <summary>
		/// Sets the place the arranger found, or rejects the label.
		/// </summary>
		internal void SetResult(Rectangle rect, bool reject)
		{
			m_rect = rect;
			m_reject = reject;
		}
	}
}
