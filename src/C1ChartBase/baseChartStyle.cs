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

	/// <summary>
	/// baseChartStyle
	/// </summary>
	public class baseChartStyle
	{
		internal baseChartStyle(Style p0)
		{
		}

		internal bool _ParentUsed()
		{
			throw new NotImplementedException();
		}

		internal void _Reset()
		{
			throw new NotImplementedException();
		}

		internal void _ResetParent()
		{
			throw new NotImplementedException();
		}

		internal bool _ShouldSerialize()
		{
			throw new NotImplementedException();
		}

		internal Style _style
		{
			get { throw new NotImplementedException(); }
		}

		internal baseChartStyle a(string p0)
		{
			throw new NotImplementedException();
		}

		internal baseChartStyle a(string p0, bool p1)
		{
			throw new NotImplementedException();
		}

		internal bool Autowrap
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Color BackColor
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Color BackColor2
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal baseChartBorder Border
		{
			get { throw new NotImplementedException(); }
		}

		internal void Clear()
		{
			throw new NotImplementedException();
		}

		internal baseChartStyle Clone(string p0)
		{
			throw new NotImplementedException();
		}

		internal void CopyFrom(Style p0)
		{
			throw new NotImplementedException();
		}

		internal void Draw(Graphics p0, Rectangle p1, string p2, Image p3)
		{
			throw new NotImplementedException();
		}

		internal void DrawBorder(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		internal void DrawNoBorder(Graphics p0, Rectangle p1, string p2, Image p3)
		{
			throw new NotImplementedException();
		}

		internal Font Font
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Color ForeColor
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool g()
		{
			throw new NotImplementedException();
		}

		internal Rectangle GetInnermostRect(Rectangle p0)
		{
			throw new NotImplementedException();
		}

		internal string GetName()
		{
			throw new NotImplementedException();
		}

		internal GradientStyleEnum GradientStyle
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void h()
		{
			throw new NotImplementedException();
		}

		internal HatchStyleEnum HatchStyle
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal AlignHorzEnum HorizontalAlignment
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Image Image
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal AlignImageEnum ImageAlignment
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool IsAutowrapSet()
		{
			throw new NotImplementedException();
		}

		internal bool IsBackColorSet()
		{
			throw new NotImplementedException();
		}

		internal bool IsBorderSet()
		{
			throw new NotImplementedException();
		}

		internal bool IsFontSet()
		{
			throw new NotImplementedException();
		}

		internal bool IsForeColorSet()
		{
			throw new NotImplementedException();
		}

		internal bool IsHorizontalAlignmentSet()
		{
			throw new NotImplementedException();
		}

		internal bool IsImageAlignmentSet()
		{
			throw new NotImplementedException();
		}

		internal bool IsOpaqueSet()
		{
			throw new NotImplementedException();
		}

		internal bool IsRotationSet()
		{
			throw new NotImplementedException();
		}

		internal bool IsVerticalAlignmentSet()
		{
			throw new NotImplementedException();
		}

		internal bool l()
		{
			throw new NotImplementedException();
		}

		internal void MergeFrom(Style p0)
		{
			throw new NotImplementedException();
		}

		internal void n()
		{
			throw new NotImplementedException();
		}

		internal bool Opaque
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void ResetAutowrap()
		{
			throw new NotImplementedException();
		}

		internal void ResetBackColor()
		{
			throw new NotImplementedException();
		}

		internal void ResetBorderStyle()
		{
			throw new NotImplementedException();
		}

		internal void ResetFont()
		{
			throw new NotImplementedException();
		}

		internal void ResetForeColor()
		{
			throw new NotImplementedException();
		}

		internal void ResetHorizontalAlignment()
		{
			throw new NotImplementedException();
		}

		internal void ResetImageAlignment()
		{
			throw new NotImplementedException();
		}

		internal void ResetOpaque()
		{
			throw new NotImplementedException();
		}

		internal void ResetRotation()
		{
			throw new NotImplementedException();
		}

		internal void ResetVerticalAlignment()
		{
			throw new NotImplementedException();
		}

		internal RotationEnum Rotation
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void setAsDefaultStyle()
		{
			throw new NotImplementedException();
		}

		internal bool ShouldSerialize()
		{
			throw new NotImplementedException();
		}

		internal bool ShouldSerializeBorderStyle()
		{
			throw new NotImplementedException();
		}

		internal event baseChartStyleEventHandler StyleChanged;

		internal string u()
		{
			throw new NotImplementedException();
		}

		internal Style utilStyle()
		{
			throw new NotImplementedException();
		}

		internal AlignVertEnum VerticalAlignment
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
