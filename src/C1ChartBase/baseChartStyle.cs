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
	/// The appearance of a chart part (colours, background fill, font, text alignment and
	/// rotation, image, border) over a named style of the chart; each value is inherited from
	/// the parent style until it is set, and setting one raises StyleChanged.
	/// </summary>
	public class baseChartStyle
	{
		// Attribute names of the border values, for IsBorderSet.
		private static readonly string[] BorderAttributes = { "BorderStyle", "BorderColor", "BorderThickness",
			"RadLeftTop", "RadRightTop", "RadLeftBottom", "RadRightBottom" };

		private Style m_style;
		private baseChartBorder m_border;

		/// <summary>
		/// Creates the chart style over a style of the chart's style context.
		/// </summary>
		internal baseChartStyle(Style style)
		{
			m_style = style;
			m_border = new baseChartBorder(this);
		}

		/// <summary>
		/// Occurs when a value of the style is set or reset.
		/// </summary>
		internal event baseChartStyleEventHandler StyleChanged;

		/// <summary>
		/// The style of the context that holds the values.
		/// </summary>
		internal Style utilStyle()
		{
			return m_style;
		}

		/// <summary>
		/// The name of the style in the chart's style context.
		/// </summary>
		internal string GetName()
		{
			return m_style.Name;
		}

		/// <summary>
		/// The style of the given name in the chart's style context; when there is none, a new
		/// style inheriting from this one is added under the name (under a new unique name when
		/// name is null).
		/// </summary>
		internal baseChartStyle GetOrAddChild(string name)
		{
			Style style = m_style.Context.FindStyle(name);
			if (style == null)
				style = m_style.Context.AddStyle(name, m_style);
			return new baseChartStyle(style);
		}

		#region attribute access
		/// <summary>
		/// The value in force for the attribute, or dflt when no style in the chain has one.
		/// </summary>
		internal object GetValue(string name, object dflt)
		{
			object value = m_style.GetAttribute(name);
			return value == null ? dflt : value;
		}

		/// <summary>
		/// Sets the attribute on this style and raises StyleChanged when that changes it.
		/// </summary>
		internal void SetValue(string name, object value)
		{
			Hashtable d = m_style.Attributes;
			if (d.ContainsKey(name) && object.Equals(d[name], value))
				return;
			d[name] = value;
			OnStyleChanged(name);
		}

		/// <summary>
		/// True when the attribute is set on this style itself.
		/// </summary>
		private bool IsSet(string name)
		{
			return m_style.Attributes.ContainsKey(name);
		}

		/// <summary>
		/// Removes the attribute from this style, so it is inherited again.
		/// </summary>
		private void ResetValue(string name)
		{
			if (!m_style.Attributes.ContainsKey(name))
				return;
			m_style.Attributes.Remove(name);
			OnStyleChanged(name);
		}

		private void OnStyleChanged(string name)
		{
			if (StyleChanged != null)
				StyleChanged(this, new baseChartStyleEventArgs(this, name));
		}

		/// <summary>
		/// Makes the values set so far the defaults of the style: they are not counted as set
		/// (nor serialized) and resets return to them.
		/// </summary>
		internal void setAsDefaultStyle()
		{
			m_style.SetAsDefaults();
		}

		/// <summary>
		/// True when any value is set on this style itself.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return m_style.Attributes.Count > 0;
		}

		/// <summary>
		/// Removes every value set on this style, so that all are inherited (or default) again.
		/// </summary>
		internal void Reset()
		{
			m_style.Attributes.Clear();
			OnStyleChanged(null);
		}

		/// <summary>
		/// Replaces the values set on this style by those set on source.
		/// </summary>
		internal void CopyFrom(Style source)
		{
			m_style.Attributes.Clear();
			MergeFrom(source);
		}

		/// <summary>
		/// Sets on this style every value set on source.
		/// </summary>
		internal void MergeFrom(Style source)
		{
			foreach (DictionaryEntry e in source.Attributes)
				m_style.Attributes[e.Key] = e.Value;
			OnStyleChanged(null);
		}
		#endregion

		#region values
		/// <summary>
		/// Background colour.
		/// </summary>
		internal Color BackColor
		{
			get { return (Color)GetValue("BackColor", SystemColors.Control); }
			set { SetValue("BackColor", value); }
		}

		internal bool IsBackColorSet()
		{
			return IsSet("BackColor");
		}

		internal void ResetBackColor()
		{
			ResetValue("BackColor");
		}

		/// <summary>
		/// Second background colour, of gradient and hatch fills; Empty (no such fill) by default.
		/// </summary>
		internal Color BackColor2
		{
			get { return (Color)GetValue("BackColor2", Color.Empty); }
			set { SetValue("BackColor2", value); }
		}

		/// <summary>
		/// Text colour.
		/// </summary>
		internal Color ForeColor
		{
			get { return (Color)GetValue("ForeColor", SystemColors.ControlText); }
			set { SetValue("ForeColor", value); }
		}

		internal bool IsForeColorSet()
		{
			return IsSet("ForeColor");
		}

		internal void ResetForeColor()
		{
			ResetValue("ForeColor");
		}

		/// <summary>
		/// Text font.
		/// </summary>
		internal Font Font
		{
			get { return (Font)GetValue("Font", Control.DefaultFont); }
			set { SetValue("Font", value); }
		}

		internal bool IsFontSet()
		{
			return IsSet("Font");
		}

		internal void ResetFont()
		{
			ResetValue("Font");
		}

		/// <summary>
		/// Gradient of the background from BackColor to BackColor2.
		/// </summary>
		internal GradientStyleEnum GradientStyle
		{
			get { return (GradientStyleEnum)GetValue("GradientStyle", GradientStyleEnum.None); }
			set { SetValue("GradientStyle", value); }
		}

		/// <summary>
		/// Hatch of the background, in BackColor2 over BackColor.
		/// </summary>
		internal HatchStyleEnum HatchStyle
		{
			get { return (HatchStyleEnum)GetValue("HatchStyle", HatchStyleEnum.None); }
			set { SetValue("HatchStyle", value); }
		}

		/// <summary>
		/// Horizontal alignment of the text.
		/// </summary>
		internal AlignHorzEnum HorizontalAlignment
		{
			get { return (AlignHorzEnum)GetValue(StyleAttributesEnum.AlignHorz.ToString(), AlignHorzEnum.Center); }
			set { SetValue(StyleAttributesEnum.AlignHorz.ToString(), value); }
		}

		internal bool IsHorizontalAlignmentSet()
		{
			return IsSet(StyleAttributesEnum.AlignHorz.ToString());
		}

		internal void ResetHorizontalAlignment()
		{
			ResetValue(StyleAttributesEnum.AlignHorz.ToString());
		}

		/// <summary>
		/// Vertical alignment of the text.
		/// </summary>
		internal AlignVertEnum VerticalAlignment
		{
			get { return (AlignVertEnum)GetValue(StyleAttributesEnum.AlignVert.ToString(), AlignVertEnum.Center); }
			set { SetValue(StyleAttributesEnum.AlignVert.ToString(), value); }
		}

		internal bool IsVerticalAlignmentSet()
		{
			return IsSet(StyleAttributesEnum.AlignVert.ToString());
		}

		internal void ResetVerticalAlignment()
		{
			ResetValue(StyleAttributesEnum.AlignVert.ToString());
		}

		/// <summary>
		/// Image drawn in the style's rectangle; null by default.
		/// </summary>
		internal Image Image
		{
			get { return (Image)GetValue("Image", null); }
			set { SetValue("Image", value); }
		}

		/// <summary>
		/// Placement of the image in the rectangle.
		/// </summary>
		internal AlignImageEnum ImageAlignment
		{
			get { return (AlignImageEnum)GetValue(StyleAttributesEnum.AlignImage.ToString(), AlignImageEnum.Center); }
			set { SetValue(StyleAttributesEnum.AlignImage.ToString(), value); }
		}

		internal bool IsImageAlignmentSet()
		{
			return IsSet(StyleAttributesEnum.AlignImage.ToString());
		}

		internal void ResetImageAlignment()
		{
			ResetValue(StyleAttributesEnum.AlignImage.ToString());
		}

		/// <summary>
		/// Rotation of the text.
		/// </summary>
		internal RotationEnum Rotation
		{
			get { return (RotationEnum)GetValue("Rotation", RotationEnum.Rotate0); }
			set { SetValue("Rotation", value); }
		}

		internal bool IsRotationSet()
		{
			return IsSet("Rotation");
		}

		internal void ResetRotation()
		{
			ResetValue("Rotation");
		}

		/// <summary>
		/// Whether text wraps onto more lines at the rectangle's width.
		/// </summary>
		internal bool Autowrap
		{
			get { return (bool)GetValue("Autowrap", false); }
			set { SetValue("Autowrap", value); }
		}

		internal bool IsAutowrapSet()
		{
			return IsSet("Autowrap");
		}

		internal void ResetAutowrap()
		{
			ResetValue("Autowrap");
		}

		/// <summary>
		/// Whether the background is painted.
		/// </summary>
		internal bool Opaque
		{
			get { return (bool)GetValue("Opaque", true); }
			set { SetValue("Opaque", value); }
		}

		internal bool IsOpaqueSet()
		{
			return IsSet("Opaque");
		}

		internal void ResetOpaque()
		{
			ResetValue("Opaque");
		}

		/// <summary>
		/// The border settings.
		/// </summary>
		internal baseChartBorder Border
		{
			get { return m_border; }
		}

		/// <summary>
		/// True when any border value is set on this style itself.
		/// </summary>
		internal bool IsBorderSet()
		{
			foreach (string name in BorderAttributes)
			{
				if (IsSet(name))
					return true;
			}
			return false;
		}

		internal bool ShouldSerializeBorderStyle()
		{
			return IsSet("BorderStyle");
		}

		internal void ResetBorderStyle()
		{
			ResetValue("BorderStyle");
		}
		#endregion

		#region drawing
		/// <summary>
		/// The rectangle left inside the border when the style is drawn in r.
		/// </summary>
		internal Rectangle GetInnermostRect(Rectangle r)
		{
			return m_border.CreateBorder().InnerRectInternal(r);
		}

		/// <summary>
		/// Draws the background, the image (image, or the style's own when null), the text and
		/// the border in r.
		/// </summary>
		internal void Draw(Graphics g, Rectangle r, string text, Image image)
		{
			DrawNoBorder(g, r, text, image);
			DrawBorder(g, r);
		}

		/// <summary>
		/// Draws the border in r.
		/// </summary>
		internal void DrawBorder(Graphics g, Rectangle r)
		{
			m_border.CreateBorder().Render(g, r);
		}

		/// <summary>
		/// Draws the background in r (when Opaque; rounded as the border is), then the image
		/// (image, or the style's own when null) and the text inside the border.
		/// </summary>
		internal void DrawNoBorder(Graphics g, Rectangle r, string text, Image image)
		{
			C1.Util.Styles.Borders.Border border = m_border.CreateBorder();
			Rectangle inner = border.InnerRectInternal(r);
			if (Opaque)
				FillBackground(g, r, border);
			if (image == null)
				image = this.Image;
			if (image != null && inner.Width > 0 && inner.Height > 0)
				DrawImage(g, inner, image);
			if (text != null && text.Length > 0)
				DrawText(g, inner, text);
		}

		/// <summary>
		/// Fills r with the gradient or hatch when one is set along with BackColor2, else with
		/// BackColor.
		/// </summary>
		private void FillBackground(Graphics g, Rectangle r, C1.Util.Styles.Borders.Border border)
		{
			Brush brush = null;
			Color back = BackColor;
			Color back2 = BackColor2;
			if (GradientStyle != GradientStyleEnum.None)
				brush = C1.Win.C1Chart.FillStyle.CreateGradientBrush(back, back2, r,
					(C1.Win.C1Chart.GradientStyleEnum)GradientStyle);
			else if (HatchStyle != HatchStyleEnum.None && !back2.IsEmpty)
				brush = new HatchBrush((System.Drawing.Drawing2D.HatchStyle)HatchStyle, back2, back);
			if (brush == null)
				brush = new SolidBrush(back);
			using (brush)
			{
				if (border.IsRounded)
				{
					using (GraphicsPath path = border.RoundedPath(r, 0))
					using (C1.Util.Styles.Borders.Smoother sm = new C1.Util.Styles.Borders.Smoother(g))
						g.FillPath(brush, path);
				}
				else
					g.FillRectangle(brush, r);
			}
		}

		/// <summary>
		/// Draws the image in r as ImageAlignment places it.
		/// </summary>
		private void DrawImage(Graphics g, Rectangle r, Image image)
		{
			GraphicsState state = g.Save();
			g.SetClip(r, CombineMode.Intersect);
			switch (ImageAlignment)
			{
				case AlignImageEnum.Left:
					g.DrawImage(image, r.X, r.Y, image.Width, image.Height);
					break;
				case AlignImageEnum.Stretch:
					g.DrawImage(image, r);
					break;
				case AlignImageEnum.Scale:
					// The largest size of the image's proportions that fits, centred.
					float k = Math.Min((float)r.Width / image.Width, (float)r.Height / image.Height);
					float w = image.Width * k;
					float h = image.Height * k;
					g.DrawImage(image, r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
					break;
				case AlignImageEnum.Tile:
					using (TextureBrush tb = new TextureBrush(image, WrapMode.Tile))
					{
						tb.TranslateTransform(r.X, r.Y);
						g.FillRectangle(tb, r);
					}
					break;
				default:
					g.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2,
						image.Width, image.Height);
					break;
			}
			g.Restore(state);
		}

		/// <summary>
		/// Draws the text in r with the style's font, colour, alignments, rotation and wrapping.
		/// The alignments are those seen on the screen whatever the rotation.
		/// </summary>
		internal void DrawText(Graphics g, Rectangle r, string text)
		{
			StringAlignment horz = ToStringAlignment(HorizontalAlignment == AlignHorzEnum.Near,
				HorizontalAlignment == AlignHorzEnum.Far);
			StringAlignment vert = ToStringAlignment(VerticalAlignment == AlignVertEnum.Top,
				VerticalAlignment == AlignVertEnum.Bottom);
			using (SolidBrush brush = new SolidBrush(ForeColor))
			using (StringFormat sf = new StringFormat())
			{
				if (!Autowrap)
					sf.FormatFlags |= StringFormatFlags.NoWrap;
				RotationEnum rotation = Rotation;
				if (rotation == RotationEnum.Rotate0)
				{
					sf.Alignment = horz;
					sf.LineAlignment = vert;
					g.DrawString(text, Font, brush, r, sf);
					return;
				}
				// The text is laid out in a box around the centre of r and turned; a quarter turn
				// swaps the sides of the box. Turned by 90 degrees its lines run down the screen
				// and its line spacing runs leftwards, by 180 leftwards and upwards, by 270 up and
				// rightwards.
				GraphicsState state = g.Save();
				g.TranslateTransform(r.X + r.Width / 2f, r.Y + r.Height / 2f);
				RectangleF box = new RectangleF(-r.Height / 2f, -r.Width / 2f, r.Height, r.Width);
				if (rotation == RotationEnum.Rotate90)
				{
					g.RotateTransform(90);
					sf.Alignment = vert;
					sf.LineAlignment = Opposite(horz);
				}
				else if (rotation == RotationEnum.Rotate180)
				{
					g.RotateTransform(180);
					box = new RectangleF(-r.Width / 2f, -r.Height / 2f, r.Width, r.Height);
					sf.Alignment = Opposite(horz);
					sf.LineAlignment = Opposite(vert);
				}
				else
				{
					g.RotateTransform(270);
					sf.Alignment = Opposite(vert);
					sf.LineAlignment = horz;
				}
				g.DrawString(text, Font, brush, box, sf);
				g.Restore(state);
			}
		}

		private static StringAlignment ToStringAlignment(bool near, bool far)
		{
			return near ? StringAlignment.Near : (far ? StringAlignment.Far : StringAlignment.Center);
		}

		private static StringAlignment Opposite(StringAlignment a)
		{
			return a == StringAlignment.Near ? StringAlignment.Far
				: (a == StringAlignment.Far ? StringAlignment.Near : StringAlignment.Center);
		}
		#endregion
	}
}
