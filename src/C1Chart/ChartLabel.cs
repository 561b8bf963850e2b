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
	/// ChartLabel
	/// </summary>
	internal class ChartLabel
	{
		internal C1Chart _chart
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Rectangle _rect
		{
			get { throw new NotImplementedException(); }
		}

		internal void _setLocation(Point p0)
		{
			throw new NotImplementedException();
		}

		internal AttachMethodEnum ahm
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Rectangle[] ahq
		{
			get { throw new NotImplementedException(); }
		}

		internal bool ahr
		{
			get { throw new NotImplementedException(); }
		}

		internal AttachMethodEnum AttachMethod
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal AttachMethodData AttachMethodData
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void AutoPosition(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		internal ChartLabel Clone(C1Chart p0, baseChartStyle p1)
		{
			throw new NotImplementedException();
		}

		internal LabelCompassEnum Compass
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool Connected
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void CopyFrom(ChartLabel p0)
		{
			throw new NotImplementedException();
		}

		internal void Dispose()
		{
			throw new NotImplementedException();
		}

		internal void Draw(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		internal void DrawBack(Graphics p0, Rectangle p1)
		{
			throw new NotImplementedException();
		}

		internal int getRegionCode(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal Point Location
		{
			get { throw new NotImplementedException(); }
		}

		internal bool m_autoPosn
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal baseChartStyle m_ChartStyle
		{
			get { throw new NotImplementedException(); }
		}

		internal Point m_location
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal string m_name
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal Rectangle[] m_rects
		{
			get { throw new NotImplementedException(); }
		}

		internal Size m_size
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal string m_text
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal string Name
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void NotifyChanges()
		{
			throw new NotImplementedException();
		}

		internal int Offset
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void setStyle(baseChartStyle p0)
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

		internal string StyleName
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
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
	}
}
