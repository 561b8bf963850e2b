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
	/// BorderCompound is a border made of an outer and an inner border, the inner one drawn in
	/// the room the outer one leaves.
	/// </summary>
	public abstract class BorderCompound : C1.Util.Styles.Borders.Border
	{
		/// <summary>
		/// Colour given to the compound as a whole, when one was.
		/// </summary>
		protected internal Color m_Color;

		/// <summary>
		/// The inner part.
		/// </summary>
		protected internal Borders.Border m_Inner;

		/// <summary>
		/// The outer part.
		/// </summary>
		protected internal Borders.Border m_Outer;

		/// <summary>
		/// Adds a border inside the innermost one.
		/// </summary>
		public abstract void AddInner(Borders.Border b);

		/// <summary>
		/// Adds a border around the outermost one.
		/// </summary>
		public abstract void AddOuter(Borders.Border b);

		/// <summary>
		/// Thickness of the outer part; setting it sets every part, gaps included.
		/// </summary>
		public override int Thickness
		{
			get { return m_Outer.Thickness; }
			set
			{
				m_Outer.Thickness = value;
				m_Inner.Thickness = value;
			}
		}

		/// <summary>
		/// The rectangle left inside both parts.
		/// </summary>
		internal override Rectangle InnerRectInternal(Rectangle r)
		{
			return m_Inner.InnerRectInternal(m_Outer.InnerRectInternal(r));
		}

		/// <summary>
		/// Brings the corner radii of the parts up to date before drawing: the outer part takes
		/// the compound's radii and the inner part those radii less the room the outer one takes,
		/// so the levels stay parallel around rounded corners.
		/// </summary>
		internal void EvaluateObsolete()
		{
			m_Outer.Rad0 = Rad0;
			m_Outer.Rad1 = Rad1;
			m_Outer.Rad2 = Rad2;
			m_Outer.Rad3 = Rad3;
			int t = m_Outer.InnerRectInternal(Rectangle.Empty).X;
			m_Inner.Rad0 = Math.Max(0, Rad0 - t);
			m_Inner.Rad1 = Math.Max(0, Rad1 - t);
			m_Inner.Rad2 = Math.Max(0, Rad2 - t);
			m_Inner.Rad3 = Math.Max(0, Rad3 - t);
		}
	}
}
