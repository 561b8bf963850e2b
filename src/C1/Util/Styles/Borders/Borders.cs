using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using C1.Util.Localization;

namespace C1.Util.Styles.Borders
{
	/// <summary>
	/// BorderMulti draws multiple borders, one inside the other.
	/// </summary>
	public class BorderMulti : BorderCompound
	{
		/// <summary>
		/// Protected constructor to derived classes to help them construct at the
		/// desired moment.
		/// </summary>
		protected BorderMulti()
		{
		}
		/// <summary>
		/// Construct a multi border with multiple borders, one inside each other
		/// </summary>
		/// <param name="color"></param>
		/// <param name="levels"></param>
		/// <param name="thickness"></param>
		public BorderMulti(Color color, int levels, int thickness)
		{
			// Passing thickness as the spacing makes each gap as wide as each line.
			BuildMultiBorder(color, levels, thickness, thickness);
		}
		/// <summary>
		/// Construct a multi border with multiple borders, one inside each other
		/// and with a space of "spacing" between the borders
		/// </summary>
		/// <param name="color"></param>
		/// <param name="levels"></param>
		/// <param name="thickness"></param>
		/// <param name="spacing"></param>
		public BorderMulti(Color color, int levels, int thickness, int spacing)
		{
			BuildMultiBorder(color, levels, thickness, spacing);
		}
		/// <summary>
		/// Construct a multi border with multiple borders, one inside each other
		/// and with a space of "spacing" between the borders
		/// </summary>
		/// <param name="color"></param>
		/// <param name="thickness">
		/// We alternate Border(thickness[i]) and BorderEmpty(thickness[i+1])
		/// </param>
		public BorderMulti(Color color, int[] thickness)
		{
			// Three values is the least that gives outer line, one gap and one inner line; an
			// even-length array leaves its last value unused because the loop steps in pairs.
			if (thickness.Length<3)
			{
				throw new ArgumentException(ControlLocalizer.GetString("BorderMulti needs an array with at least three values."));
			}
			m_Outer = new Border(color, thickness[0]);
			// Odd indexes are gaps and the following even index is the next line, so {2,1,2,1,2}
			// yields line 2, gap 1, line 2, gap 1, line 2.
			for (int i=1; i<thickness.Length-1; i+=2)
			{
				AddInner(new BorderEmpty(thickness[i]));
				AddInner(new Border(color, thickness[i+1]));
			}
		}
		/// <summary>
		/// Build a multi border with multiple borders, one inside each other
		/// and with a space of "spacing" between the borders, for derived classes
		/// </summary>
		/// <param name="color"></param>
		/// <param name="levels"></param>
		/// <param name="thickness"></param>
		protected void BuildMultiBorder(Color color, int levels, int thickness, int spacing)
		{
			// With one level there is no inner border, and Render would then use a null m_Inner.
			if (levels<2)
			{
				throw new ArgumentException(ControlLocalizer.GetString("BorderMulti needs at least two levels"));
			}
			m_Outer = new Border(color, thickness);
			// levels counts the outer line too, so levels 3 adds two gap/line pairs inside it.
			for (; levels>1; levels--)
			{
				AddInner(new BorderEmpty(spacing));
				AddInner(new Border(color, thickness));
			}
		}
		/// <summary>
		/// Constructor for deriving classes that don't know at construction time
		/// the number of levels of the multi-border
		/// </summary>
		/// <param name="outer"></param>
		/// <param name="inner"></param>
		public BorderMulti(Border outer, Border inner)
		{
			m_Outer = outer;
			m_Inner = inner;
		}
		/// <summary>
		/// Add a Border anidating the outermost border.
		/// </summary>
		/// <param name="b"></param>
		/// <remarks>
		/// Typically the new one contains the current one, but there is
		/// no guarantee.
		/// </remarks>
		public override void AddOuter(Border b)
		{
			// The first border added becomes the outer one directly instead of being wrapped in a
			// BorderMulti.
			if (m_Outer==null)
			{
				m_Outer = b;
				return;
			}
			// Wrapping keeps the new border outermost and the previous whole chain inside it, so
			// repeated calls nest without a list.
			m_Outer = new BorderMulti(b, m_Outer);
		}
		/// <summary>
		/// Add a Border to be anidated inside the innermost border.
		/// </summary>
		/// <param name="b"></param>
		/// <remarks>
		/// Typically the current one contains the added one,
		/// but there is no guarantee.
		/// </remarks>
		public override void AddInner(Border b)
		{
			// As with AddOuter, an empty slot is filled directly before any wrapping is needed.
			if (m_Inner==null)
			{
				m_Inner = b;
				return;
			}
			// The existing inner chain becomes the outer part of a new pair, so the added border
			// ends up innermost.
			m_Inner = new BorderMulti(m_Inner, b);
		}
		/// <summary>
		/// Color of the border. It uses the one from the outermost border
		/// </summary>
		public override Color Color
		{
			get
			{
				return m_Outer.Color;
			}
			set
			{
				// Setting the colour pushes it into both halves, and a nested BorderMulti pushes
				// it further down, so every level shares one colour.
				m_Color = value;
				m_Outer.Color = value;
				m_Inner.Color = value;
			}
		}
		/// <summary>
		/// Render the border on the provided graphics, into the provided rectangle
		/// </summary>
		/// <param name="g"></param>
		/// <param name="r"></param>
		public override void Render(Graphics g, Rectangle r)
		{
			EvaluateObsolete();
			// Outer is told it is drawn as part of a multi border before it renders.
			m_Outer.IsHandledByMulti = true;
			m_Outer.Render(g, r);
			// Each level draws inside the rectangle left over by the level outside it, so order
			// here sets which border lies outermost.
			r = m_Outer.InnerRectInternal(r);
			m_Inner.Render(g, r);
		}
	}
	/// <summary>
	/// BorderGroove draws two borders, initially an inset bevel and then a raised bevel.
	/// </summary>
	public class BorderGroove : BorderMulti
	{
		/// <summary>
		/// Construct a BorderGroove border with the default border colors
		/// </summary>
		public BorderGroove()
		{
			this.m_Outer = new BorderInsetBevel();
			this.m_Inner = new BorderRaisedBevel();
			this.m_BorderStyle = BorderStyleEnum.Groove;
		}
		/// <summary>
		/// Construct a BorderGroove border
		/// </summary>
		/// <param name="color"></param>
		/// <param name="thickness"></param>
		public BorderGroove(Color color, int thickness)
		{
			this.m_Outer = new BorderInsetBevel(color, thickness);
			this.m_Inner = new BorderRaisedBevel(color, thickness);
			this.m_BorderStyle = BorderStyleEnum.Groove;
		}
	}
	/// <summary>
	/// BorderFillet draws two borders, initially a raised bevel and then an inset bevel.
	/// </summary>
	public class BorderFillet : BorderMulti
	{
		/// <summary>
		/// Construct a BorderFillet border with the default border colors
		/// </summary>
		public BorderFillet()
		{
			this.m_Outer = new BorderRaisedBevel();
			this.m_Inner = new BorderInsetBevel();
			this.m_BorderStyle = BorderStyleEnum.Fillet;
		}
		/// <summary>
		/// Construct a BorderFillet border
		/// </summary>
		/// <param name="color"></param>
		/// <param name="thickness"></param>
		public BorderFillet(Color color, int thickness)
		{
			// Only this constructor also stores the colour on the BorderMulti itself.
			this.m_Color = color;
			this.m_Outer = new BorderRaisedBevel(color, thickness);
			this.m_Inner = new BorderInsetBevel(color, thickness);
			this.m_BorderStyle = BorderStyleEnum.Fillet;
		}
	}
	/// <summary>
	/// BorderDouble draws two borders with an empty space in between.
	/// </summary>
	public class BorderDouble : BorderMulti
	{
		/// <summary>
		/// Construct a BorderDouble border
		/// </summary>
		/// <param name="color"></param>
		/// <param name="thickness"></param>
		public BorderDouble(Color color, int thickness)
		{
			// A double border is a two-level multi border whose gap equals the line thickness.
			BuildMultiBorder(color, 2, thickness, thickness);
			this.m_BorderStyle = BorderStyleEnum.Double;
		}
		/// <summary>
		/// Construct a BorderDouble border with a custom space between them
		/// </summary>
		/// <param name="color"></param>
		/// <param name="thickness"></param>
		/// <param name="spacing"></param>
		public BorderDouble(Color color, int thickness, int spacing)
		{
			BuildMultiBorder(color, 2, thickness, spacing);
			this.m_BorderStyle = BorderStyleEnum.Double;
		}
	}

	/// <summary>
	/// BorderPen draws a border using an external Pen information
	/// </summary>
	public class BorderPen : Border
	{
		/// <summary>
		/// Protected constructor for deferring inisialization by derived classes
		/// </summary>
		protected BorderPen()
		{
		}

		/// <summary>
		/// The pen that contains pattern, color and thickness information. The
		/// dash style concept of the pen is of no use. Use the pattern to simulate
		/// it
		/// </summary>
		protected internal Pen m_Pen;

		/// <summary>
		/// Build a pen border out of a pattern, color and thickness
		/// </summary>
		/// <param name="pen"></param>
		public BorderPen(Pen pen)
		{
			SetPen(pen);
		}
		/// <summary>
		/// Release the resources used by this object
		/// </summary>
		new public void Dispose()
		{
			base.Dispose();
			if (m_Pen!=null)
			{
				m_Pen.Dispose();
				m_Pen = null;
			}
		}
		/// <summary>
		/// Set the pen to be used. This allows to change the pen contents, but
		/// it does NOT allow to change the underlying object, so that it's
		/// safe to hand it out
		/// </summary>
		/// <param name="pen"></param>
		protected void SetPen(Pen pen)
		{
			// Get rid of an initial pen if any
			if (m_Pen!=null)
			{
				// The previous pen is disposed here, so a pen handed to SetPen must not be used
				// elsewhere after being replaced.
				m_Pen.Dispose();
			}
			// Use new pen and calculate insets
			m_Pen = pen;
			// The pen width is truncated to whole pixels, so a 2.7 pen reserves insets of 2 on
			// every side.
			int thickness = (int) m_Pen.Width;
			m_Insets = new Margins(thickness, thickness, thickness, thickness);
		}
		/// <summary>
		/// Check if the border is opaque or transparen. It has been recommended
		/// not to set opaque borders
		/// </summary>
		public override bool IsOpaque()
		{
			return false;
		}
		/// <summary>
		/// Thickness of the border
		/// </summary>
		public override int Thickness
		{
			get
			{
				return (int) m_Pen.Width;
			}
			set
			{
				// Zero or negative widths are raised to 1 so the border always keeps at least a
				// one-pixel inset.
				if (value<=0)
				{
					value = 1;
				}
				int thickness = value;
				m_Pen.Width = value;
				m_Insets = new Margins(thickness, thickness, thickness, thickness);
			}
		}
		/// <summary>
		/// Color of the border
		/// </summary>
		public override Color Color
		{
			get
			{
				return m_Pen.Color;
			}
			set
			{
				m_Pen.Color = value;
			}
		}
		/// <summary>
		/// Render the pen border using the provided pen into the provided rectangle
		/// </summary>
		/// <param name="g"></param>
		/// <param name="r"></param>
		public override void Render(Graphics g, Rectangle r)
		{
			if (IsRounded)
			{
				// Calculate a spline using the points
				GraphicsPath gp = ConstructInsetPathUsingRad(r);
				gp.CloseFigure();

				// Make it draw on the outline (default is in the middle)
				m_Pen.Alignment = PenAlignment.Inset;

				// Save previous smoothing mode
				using (Smoother sm = new Smoother(g))
				{
					g.DrawPath(m_Pen, gp);
				}

				// Restore pen alignment back to normal
				m_Pen.Alignment = PenAlignment.Center;
				gp.Dispose();
			}
			else
			{
				// DrawRectangle centres the pen on the rectangle edge, so the rectangle is pulled
				// in by half the width; an odd width such as 3 moves in 1 and then shrinks width
				// and height by one more pixel so the stroke stays inside r.
				bool odd = (m_Insets.Left%2==0) ? false : true;
				int inset = intDiv(m_Insets.Left, 2);
				r.Inflate(-inset, -inset);
				if (odd)
				{
					r.Height -= 1;
					r.Width -= 1;
				}
				// A rectangle too small for the stroke is skipped instead of being drawn inverted.
				if (r.Width<=0 || r.Height<=0)
				{
					return;
				}
				g.DrawRectangle(m_Pen, r);
			}
		}
	}
	/// <summary>
	/// BorderDashed draws a dashed border
	/// </summary>
	public class BorderDashed : BorderPen
	{
		/// <summary>
		/// Create a BorderDashed border with a given line color and width
		/// </summary>
		/// <param name="color">Color of the dashed lines</param>
		/// <param name="thickness">Width of the dashes</param>
		public BorderDashed(Color color, int thickness)
		{
			Pen pen = new Pen(color, thickness);
			// The two-argument constructor always uses dotted lines.
			pen.DashStyle =DashStyle.Dot;
			SetPen(pen);
			this.m_BorderStyle = BorderStyleEnum.Dashed;
		}
		/// <summary>
		/// Create a BorderDashed border with a given dashing pattern
		/// </summary>
		/// <param name="color">Color of the dashed lines</param>
		/// <param name="thickness">Width of the dashes</param>
		/// <param name="style">One of the System.Drawing.Drawing2D.DashStyle enum constants</param>
		public BorderDashed(Color color, int thickness, DashStyle style)
		{
			Pen pen = new Pen(color, thickness);
			pen.DashStyle = style;
			SetPen(pen);
			this.m_BorderStyle = BorderStyleEnum.Dashed;
		}
	}

	/// <summary>
	/// Maps a BorderStyleEnum value to the border class that draws it.
	/// </summary>
	public class AnyBorder
	{
		static public Border Create(BorderStyleEnum style, Color color, int thickness)
		{
			switch (style)
			{
				case BorderStyleEnum.NotSet:
				// NotSet is treated the same as None.
				case BorderStyleEnum.None:
					return new Border(BorderStyleEnum.None, color, thickness);
				case BorderStyleEnum.Empty:
					return new BorderEmpty(color, thickness);
				case BorderStyleEnum.Solid:
					return new Border(color, thickness);
				case BorderStyleEnum.Raised:
					return new BorderRaised(color, thickness);
				case BorderStyleEnum.Inset:
					return new BorderInset(color, thickness);
				case BorderStyleEnum.RaisedBevel:
					return new BorderRaisedBevel(color, thickness);
				case BorderStyleEnum.InsetBevel:
					return new BorderInsetBevel(color, thickness);
				case BorderStyleEnum.Groove:
					return new BorderGroove(color, thickness);
				case BorderStyleEnum.Fillet:
					return new BorderFillet(color, thickness);
				case BorderStyleEnum.Double:
					// Double and Dashed are built with their default spacing and dot pattern.
					return new BorderDouble(color, thickness);
				case BorderStyleEnum.Dashed:
					return new BorderDashed(color, thickness);
				// Any style not listed falls back to a plain solid border.
				default:
					return new Border(color, thickness);
			}
		}
		/// <summary>
		/// Builds a border of another style that keeps the old border's colour, thickness and four
		/// corner radii.
		/// </summary>
		static public Border NewStyleFromOldStyle(
			BorderStyleEnum bs, 
			Border oldBorder)
		{
			Border newBorder = AnyBorder.Create(bs, oldBorder.Color, oldBorder.Thickness);
			newBorder.Rad0 = oldBorder.Rad0;
			newBorder.Rad1 = oldBorder.Rad1;
			newBorder.Rad2 = oldBorder.Rad2;
			newBorder.Rad3 = oldBorder.Rad3;
			return newBorder;
		}




		/// <summary>
		/// Create the right border from its enum style
		/// </summary>
		/// <param name="style">Type of border</param>
		/// <param name="color">Color of the border</param>
		/// <param name="thickness">Thickness of the border</param>
		/// <param name="rad0">Top-left radius in tenth of points</param>
		/// <param name="rad1">Top-right radius in tenth of points</param>
		/// <param name="rad2">Bottom-right radius in tenth of points</param>
		/// <param name="rad3">Bottom-left radius in tenth of points</param>
		/// <returns>An instance of a border of a properly derived subclass</returns>
		static public Border Create(BorderStyleEnum style, Color color, int thickness, int rad0, int rad1, int rad2, int rad3)
		{
			Border b = AnyBorder.Create(style, color, thickness);
			b.Rad0 = rad0;
			b.Rad1 = rad1;
			b.Rad2 = rad2;
			b.Rad3 = rad3;
			return b;
		}
	}
}
