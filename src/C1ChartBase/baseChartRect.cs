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
	/// baseChartRect
	/// </summary>
	public abstract class baseChartRect
	{
		protected baseChartRect()
		{
		}

		protected baseChartRect(baseChartStyle p0, iChartRect p1)
		{
		}

		internal int _bottom;

		internal virtual int _calculateRectMargin(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal int _height;

		internal Rectangle _innerRect
		{
			get { throw new NotImplementedException(); }
		}

		internal int _left;

		internal Rectangle _rect
		{
			get { throw new NotImplementedException(); }
		}

		internal int _right;

		internal void _SetRenderObject(object p0)
		{
			throw new NotImplementedException();
		}

		internal int _top;

		internal int _width;

		internal int a(float p0)
		{
			throw new NotImplementedException();
		}

		internal void a(baseChartRect p0)
		{
			throw new NotImplementedException();
		}

		internal void a(iChartRect p0)
		{
			throw new NotImplementedException();
		}

		internal void AdjustContainingRect(ref Rectangle p0)
		{
			throw new NotImplementedException();
		}

		internal void AdjustContainingRect(ref Rectangle p0, Point p1, Size p2)
		{
			throw new NotImplementedException();
		}

		internal void ApplyMargins(ref Rectangle p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal void Assign(baseChartRect p0)
		{
			throw new NotImplementedException();
		}

		public virtual void AutoPosition(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		internal PointF c(Point p0)
		{
			throw new NotImplementedException();
		}

		internal CompassEnum Compass
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal RectangleF d(Rectangle p0)
		{
			throw new NotImplementedException();
		}

		public virtual void Draw(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		internal double dsqr(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		protected virtual int GetContentHeight(Graphics p0, int p1)
		{
			throw new NotImplementedException();
		}

		protected virtual Size GetContentSize(Graphics p0, Size p1, string p2)
		{
			throw new NotImplementedException();
		}

		protected virtual int GetContentWidth(Graphics p0, int p1)
		{
			throw new NotImplementedException();
		}

		public virtual string GetDefaultName()
		{
			throw new NotImplementedException();
		}

		internal virtual int getRegionCode(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal void i(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		internal int i(float p0)
		{
			throw new NotImplementedException();
		}

		internal int i(int p0)
		{
			throw new NotImplementedException();
		}

		internal Image Image
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int l(double p0)
		{
			throw new NotImplementedException();
		}

		internal Point Location
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Point LocationDefault
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal baseChartStyle m_ChartStyle;

		internal CompassEnum m_compass;

		internal int m_gPointZ;

		internal Point m_location;

		internal iChartRect m_owner;

		internal Size m_size;

		internal Size m_sizeDefault;

		internal string m_text;

		internal bool m_visible;

		public virtual void NotifyChanges()
		{
			throw new NotImplementedException();
		}

		internal void Paint(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		internal Size Size
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Size SizeDefault
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal baseChartStyle Style
		{
			get { throw new NotImplementedException(); }
		}

		internal string Text
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal string TooltipText
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool Visible
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int zo
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
