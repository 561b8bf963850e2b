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
	/// Border
	/// </summary>
	public class Border : System.IDisposable
	{
		public Border()
		{
		}

		public Border(Color p0, int p1)
		{
		}

		public Border(BorderStyleEnum p0, Color p1, int p2)
		{
		}

		public virtual Color Color
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal System.Drawing.Drawing2D.GraphicsPath ConstructInsetPathUsingRad(Rectangle p0)
		{
			throw new NotImplementedException();
		}

		public void Dispose()
		{
			throw new NotImplementedException();
		}

		internal Rectangle InnerRectInternal(Rectangle p0)
		{
			throw new NotImplementedException();
		}

		internal int intDiv(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal bool IsHandledByMulti
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		public virtual bool IsOpaque()
		{
			throw new NotImplementedException();
		}

		internal bool IsRounded
		{
			get { throw new NotImplementedException(); }
		}

		protected internal BorderStyleEnum m_BorderStyle;

		protected internal System.Drawing.Printing.Margins m_Insets;

		internal int Rad0
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int Rad1
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int Rad2
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int Rad3
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		public virtual void Render(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		public virtual int Thickness
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
