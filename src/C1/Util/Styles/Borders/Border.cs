namespace C1.Util.Styles.Borders
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Util.Localization;

	/// <summary>
	/// Border is a solid band of one colour drawn along the inside of a rectangle, with
	/// optionally rounded corners; it is also the base of every other border kind.
	/// </summary>
	public class Border : System.IDisposable
	{
		/// <summary>
		/// The kind of border, as AnyBorder.Create maps it.
		/// </summary>
		protected internal BorderStyleEnum m_BorderStyle;

		/// <summary>
		/// The room the border takes on each side of the rectangle it is drawn in.
		/// </summary>
		protected internal System.Drawing.Printing.Margins m_Insets;

		private Color m_Color;
		private int m_Thickness;
		private bool m_IsHandledByMulti;
		// Corner radii: top-left, top-right, bottom-right, bottom-left.
		private int m_Rad0, m_Rad1, m_Rad2, m_Rad3;

		/// <summary>
		/// Constructs a solid black border one pixel thick.
		/// </summary>
		public Border() : this(BorderStyleEnum.Solid, Color.Black, 1)
		{
		}

		/// <summary>
		/// Constructs a solid border of the given colour and thickness.
		/// </summary>
		public Border(Color color, int thickness) : this(BorderStyleEnum.Solid, color, thickness)
		{
		}

		/// <summary>
		/// Constructs a border of the given kind, colour and thickness. A None border draws nothing
		/// and takes no room.
		/// </summary>
		public Border(BorderStyleEnum style, Color color, int thickness)
		{
			m_BorderStyle = style;
			m_Color = color;
			SetThickness(thickness);
		}

		private void SetThickness(int thickness)
		{
			m_Thickness = thickness;
			int inset = (m_BorderStyle == BorderStyleEnum.None) ? 0 : thickness;
			m_Insets = new System.Drawing.Printing.Margins(inset, inset, inset, inset);
		}

		/// <summary>
		/// Colour of the border.
		/// </summary>
		public virtual Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		/// <summary>
		/// Thickness of the border in pixels.
		/// </summary>
		public virtual int Thickness
		{
			get { return m_Thickness; }
			set { SetThickness(value); }
		}

		/// <summary>
		/// Radius of the top-left corner in pixels.
		/// </summary>
		internal int Rad0
		{
			get { return m_Rad0; }
			set { m_Rad0 = value; }
		}

		/// <summary>
		/// Radius of the top-right corner in pixels.
		/// </summary>
		internal int Rad1
		{
			get { return m_Rad1; }
			set { m_Rad1 = value; }
		}

		/// <summary>
		/// Radius of the bottom-right corner in pixels.
		/// </summary>
		internal int Rad2
		{
			get { return m_Rad2; }
			set { m_Rad2 = value; }
		}

		/// <summary>
		/// Radius of the bottom-left corner in pixels.
		/// </summary>
		internal int Rad3
		{
			get { return m_Rad3; }
			set { m_Rad3 = value; }
		}

		/// <summary>
		/// True when any corner is rounded.
		/// </summary>
		internal bool IsRounded
		{
			get { return m_Rad0 > 0 || m_Rad1 > 0 || m_Rad2 > 0 || m_Rad3 > 0; }
		}

		/// <summary>
		/// Set by a multi border on the part it draws as its outer level.
		/// </summary>
		internal bool IsHandledByMulti
		{
			get { return m_IsHandledByMulti; }
			set { m_IsHandledByMulti = value; }
		}

		/// <summary>
		/// True when the border covers its band with an opaque colour.
		/// </summary>
		public virtual bool IsOpaque()
		{
			return m_BorderStyle != BorderStyleEnum.None && m_BorderStyle != BorderStyleEnum.Empty
				&& m_Color.A == 255;
		}

		/// <summary>
		/// A plain border holds no drawing resources; derived borders that do release them.
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// Integer division of a by b.
		/// </summary>
		internal int intDiv(int a, int b)
		{
			return a / b;
		}

		/// <summary>
		/// The rectangle left inside the border when it is drawn in r.
		/// </summary>
		internal virtual Rectangle InnerRectInternal(Rectangle r)
		{
			return new Rectangle(r.X + m_Insets.Left, r.Y + m_Insets.Top,
				r.Width - m_Insets.Left - m_Insets.Right, r.Height - m_Insets.Top - m_Insets.Bottom);
		}

		/// <summary>
		/// The rounded outline of r pulled in by half the thickness, so that a pen of the border's
		/// thickness drawn along it stays inside r.
		/// </summary>
		internal GraphicsPath ConstructInsetPathUsingRad(Rectangle r)
		{
			float half = m_Insets.Left / 2f;
			RectangleF rf = new RectangleF(r.X + half, r.Y + half, r.Width - 2 * half - 1, r.Height - 2 * half - 1);
			return RoundedPath(rf, half);
		}

		/// <summary>
		/// The outline of r with each corner rounded by its radius less shrink pixels.
		/// </summary>
		internal GraphicsPath RoundedPath(RectangleF r, float shrink)
		{
			GraphicsPath gp = new GraphicsPath();
			float max = Math.Min(r.Width, r.Height) / 2;
			float r0 = Math.Min(max, Math.Max(0, m_Rad0 - shrink));
			float r1 = Math.Min(max, Math.Max(0, m_Rad1 - shrink));
			float r2 = Math.Min(max, Math.Max(0, m_Rad2 - shrink));
			float r3 = Math.Min(max, Math.Max(0, m_Rad3 - shrink));
			// Each corner is an arc, or the corner point itself when its radius is zero; the
			// figure joins them with straight edges.
			if (r0 > 0) gp.AddArc(r.Left, r.Top, 2 * r0, 2 * r0, 180, 90);
			else gp.AddLine(r.Left, r.Top, r.Left, r.Top);
			if (r1 > 0) gp.AddArc(r.Right - 2 * r1, r.Top, 2 * r1, 2 * r1, 270, 90);
			else gp.AddLine(r.Right, r.Top, r.Right, r.Top);
			if (r2 > 0) gp.AddArc(r.Right - 2 * r2, r.Bottom - 2 * r2, 2 * r2, 2 * r2, 0, 90);
			else gp.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
			if (r3 > 0) gp.AddArc(r.Left, r.Bottom - 2 * r3, 2 * r3, 2 * r3, 90, 90);
			else gp.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
			gp.CloseFigure();
			return gp;
		}

		/// <summary>
		/// The band between r and the rectangle inner inside it, following the rounded corners,
		/// as a path for anti-aliased filling.
		/// </summary>
		internal GraphicsPath BandPath(Rectangle r, Rectangle inner)
		{
			GraphicsPath gp = RoundedPath(r, 0);
			if (inner.Width > 0 && inner.Height > 0)
			{
				using (GraphicsPath hole = RoundedPath(inner, inner.X - r.X))
					gp.AddPath(hole, false);
			}
			gp.FillMode = FillMode.Alternate;
			return gp;
		}

		/// <summary>
		/// The band between r and the rectangle inner inside it, following the rounded corners,
		/// as a region, which covers whole pixels exactly.
		/// </summary>
		internal Region BandRegion(Rectangle r, Rectangle inner)
		{
			Region band;
			using (GraphicsPath outer = RoundedPath(r, 0))
				band = new Region(outer);
			if (inner.Width > 0 && inner.Height > 0)
			{
				using (GraphicsPath hole = RoundedPath(inner, inner.X - r.X))
					band.Exclude(hole);
			}
			return band;
		}

		/// <summary>
		/// Fills the band between r and inner in two colours, as lit from the top left: the top
		/// and left sides in topLeft, the bottom and right sides in bottomRight. Mitred corners
		/// split along the diagonal; square ones give the top-right corner to the top side and
		/// the bottom-left corner to the bottom side.
		/// </summary>
		internal void FillBevel(Graphics g, Rectangle r, Rectangle inner, Color topLeft, Color bottomRight, bool mitred)
		{
			int t = inner.X - r.X;
			Point[] lit;
			if (mitred)
			{
				int d = Math.Min(r.Width, r.Height) / 2;
				lit = new Point[] { new Point(r.Left, r.Top), new Point(r.Right, r.Top),
					new Point(r.Right - d, r.Top + d), new Point(r.Left + d, r.Bottom - d), new Point(r.Left, r.Bottom) };
			}
			else
			{
				lit = new Point[] { new Point(r.Left, r.Top), new Point(r.Right, r.Top),
					new Point(r.Right, r.Top + t), new Point(r.Left + t, r.Top + t),
					new Point(r.Left + t, r.Bottom - t), new Point(r.Left, r.Bottom - t) };
			}
			using (GraphicsPath litPath = new GraphicsPath())
			using (Region litRegion = BandRegion(r, inner))
			using (Region darkRegion = litRegion.Clone())
			using (SolidBrush litBrush = new SolidBrush(topLeft))
			using (SolidBrush darkBrush = new SolidBrush(bottomRight))
			{
				litPath.AddPolygon(lit);
				litRegion.Intersect(litPath);
				darkRegion.Exclude(litPath);
				g.FillRegion(litBrush, litRegion);
				g.FillRegion(darkBrush, darkRegion);
			}
		}

		/// <summary>
		/// Draws the border along the inside of r.
		/// </summary>
		public virtual void Render(Graphics g, Rectangle r)
		{
			if (m_BorderStyle == BorderStyleEnum.None || r.Width <= 0 || r.Height <= 0)
				return;
			using (SolidBrush brush = new SolidBrush(m_Color))
			{
				// Rounded corners are filled anti-aliased; a square band as a region, so that it
				// covers exactly its pixels.
				if (IsRounded)
				{
					using (GraphicsPath band = BandPath(r, InnerRectInternal(r)))
					using (Smoother sm = new Smoother(g))
						g.FillPath(brush, band);
				}
				else
				{
					using (Region band = BandRegion(r, InnerRectInternal(r)))
						g.FillRegion(brush, band);
				}
			}
		}
	}
}
