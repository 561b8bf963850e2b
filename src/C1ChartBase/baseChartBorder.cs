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
	/// The border settings of a chart style: kind, colour, thickness and corner radii, each
	/// inherited from the parent style until set.
	/// </summary>
	internal class baseChartBorder
	{
		private baseChartStyle m_owner;

		/// <summary>
		/// Creates the border view over the owner style, which holds the values.
		/// </summary>
		internal baseChartBorder(baseChartStyle owner)
		{
			m_owner = owner;
		}

		/// <summary>
		/// The kind of border; None by default.
		/// </summary>
		internal BorderStyleEnum BorderStyle
		{
			get { return (BorderStyleEnum)m_owner.GetValue("BorderStyle", BorderStyleEnum.None); }
			set { m_owner.SetValue("BorderStyle", value); }
		}

		/// <summary>
		/// The border colour; Transparent by default.
		/// </summary>
		internal Color Color
		{
			get { return (Color)m_owner.GetValue("BorderColor", Color.Transparent); }
			set { m_owner.SetValue("BorderColor", value); }
		}

		/// <summary>
		/// Sets the border colour without raising StyleChanged, for use while drawing.
		/// </summary>
		internal void SetColor(Color color)
		{
			m_owner.utilStyle().Attributes["BorderColor"] = color;
		}

		/// <summary>
		/// The border thickness in pixels; 1 by default.
		/// </summary>
		internal int Thickness
		{
			get { return (int)m_owner.GetValue("BorderThickness", 1); }
			set { m_owner.SetValue("BorderThickness", value); }
		}

		/// <summary>
		/// The largest corner radius; setting it rounds every corner by the value.
		/// </summary>
		internal int RadAll
		{
			get { return Math.Max(Math.Max(RadLeftTop, RadRightTop), Math.Max(RadLeftBottom, RadRightBottom)); }
			set
			{
				RadLeftTop = value;
				RadRightTop = value;
				RadLeftBottom = value;
				RadRightBottom = value;
			}
		}

		/// <summary>
		/// Radius of the left bottom corner in pixels.
		/// </summary>
		internal int RadLeftBottom
		{
			get { return (int)m_owner.GetValue("RadLeftBottom", 0); }
			set { m_owner.SetValue("RadLeftBottom", value); }
		}

		/// <summary>
		/// Radius of the left top corner in pixels.
		/// </summary>
		internal int RadLeftTop
		{
			get { return (int)m_owner.GetValue("RadLeftTop", 0); }
			set { m_owner.SetValue("RadLeftTop", value); }
		}

		/// <summary>
		/// Radius of the right bottom corner in pixels.
		/// </summary>
		internal int RadRightBottom
		{
			get { return (int)m_owner.GetValue("RadRightBottom", 0); }
			set { m_owner.SetValue("RadRightBottom", value); }
		}

		/// <summary>
		/// Radius of the right top corner in pixels.
		/// </summary>
		internal int RadRightTop
		{
			get { return (int)m_owner.GetValue("RadRightTop", 0); }
			set { m_owner.SetValue("RadRightTop", value); }
		}

		/// <summary>
		/// Builds the border that draws these settings.
		/// </summary>
		internal C1.Util.Styles.Borders.Border CreateBorder()
		{
			return C1.Util.Styles.Borders.AnyBorder.Create(UtilBorderStyle(BorderStyle), Color, Thickness,
				RadLeftTop, RadRightTop, RadRightBottom, RadLeftBottom);
		}

		/// <summary>
		/// The drawing border kind of the same name.
		/// </summary>
		private static C1.Util.Styles.BorderStyleEnum UtilBorderStyle(BorderStyleEnum style)
		{
			switch (style)
			{
				case BorderStyleEnum.Dashed: return C1.Util.Styles.BorderStyleEnum.Dashed;
				case BorderStyleEnum.Double: return C1.Util.Styles.BorderStyleEnum.Double;
				case BorderStyleEnum.Empty: return C1.Util.Styles.BorderStyleEnum.Empty;
				case BorderStyleEnum.Fillet: return C1.Util.Styles.BorderStyleEnum.Fillet;
				case BorderStyleEnum.Groove: return C1.Util.Styles.BorderStyleEnum.Groove;
				case BorderStyleEnum.Inset: return C1.Util.Styles.BorderStyleEnum.Inset;
				case BorderStyleEnum.InsetBevel: return C1.Util.Styles.BorderStyleEnum.InsetBevel;
				case BorderStyleEnum.Raised: return C1.Util.Styles.BorderStyleEnum.Raised;
				case BorderStyleEnum.RaisedBevel: return C1.Util.Styles.BorderStyleEnum.RaisedBevel;
				case BorderStyleEnum.Solid: return C1.Util.Styles.BorderStyleEnum.Solid;
				default: return C1.Util.Styles.BorderStyleEnum.None;
			}
		}
	}
}
