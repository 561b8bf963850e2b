using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

using C1.Util.Styles;
using C1.Util.Localization;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
    ///<summary>
    /// Represents a set of visual characteristics for the associated text, color, graphic, 
    /// etc. in C1Chart
    ///</summary>
	[TypeConverter(typeof(c1ChartTypeConverter))]
	public class Style
	{
		/// <summary>
		/// The wrapped style is the one owned by the title, legend or other chart element. Writes
		/// here change that element directly and are not copies.
		/// </summary>
		private	baseChartStyle	m_ChartStyle;
		private Border			m_Border;

		internal Style(baseChartStyle ChartStyle)
		{
			m_ChartStyle = ChartStyle;
			// The Border wrapper is created once and shares the same style. Repeated reads of
			// Border return this one instance.
			m_Border = new Border(m_ChartStyle);
		}

		internal baseChartStyle _style
		{
			get { return m_ChartStyle; }
		}

		/// <summary>
		/// This passes null through, so callers get null rather than a wrapper around nothing.
		/// </summary>
		internal static Style FromChartStyle(baseChartStyle ChartStyle)
		{
			// Each call makes a new wrapper. Callers that need a stable instance must cache it, as
			// Title.Style and Legend.Style do.
			return ChartStyle == null ? null : new Style(ChartStyle);
		}

		/*********************GENERAL STYLE Properties *******************/
		/// <summary>
		/// To get/set the backcolor.
		/// </summary>
		/// <remarks>
		/// Resetting the BackColor will cause it to inherit the color from its closest parent.
		/// </remarks>
		[C1.Util.Localization.LocalizationText("Gets or sets the backcolor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color BackColor
		{
			// The getter returns the effective color, which may be inherited from a parent.
			// ShouldSerializeBackColor checks whether it was set locally, so inherited values are
			// not written out by the designer.
			get { return m_ChartStyle.BackColor; }
			set { m_ChartStyle.BackColor = value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeBackColor() { return m_ChartStyle.IsBackColorSet(); }
		/// <summary>
		/// Resets the color.
		/// </summary>
		public void ResetBackColor() { m_ChartStyle.ResetBackColor(); }
		/// <summary>
		/// To get/set the forecolor.
		/// </summary>
		/// <remarks>
		/// Resetting the ForeColor will cause it to inherit the color from its closest parent.
		/// </remarks>
		[C1.Util.Localization.LocalizationText("Gets or sets the forecolor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color ForeColor
		{
			get { return m_ChartStyle.ForeColor; }
			set { m_ChartStyle.ForeColor = value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeForeColor() { return m_ChartStyle.IsForeColorSet(); }
		/// <summary>
		/// Resets the ForeColor.
		/// </summary>
		public void ResetForeColor() { m_ChartStyle.ResetForeColor(); }
		/// <summary>
		/// To get/set the font.
		/// </summary>
		/// <remarks>
		/// Resetting the font will cause it to inherit the font from its closest parent.
		/// </remarks>
		[C1.Util.Localization.LocalizationText("Gets or sets the font object")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Font Font
		{
			get { return m_ChartStyle.Font; }
			set { m_ChartStyle.Font = value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeFont() { return m_ChartStyle.IsFontSet(); }
		/// <summary>
		/// Resets the Font.
		/// </summary>
		public void ResetFont() { m_ChartStyle.ResetFont(); }
		/// <summary>
		/// To get/set whether the background is opaque.
		/// </summary>
		/// <remarks>
		/// Resetting the opaque state will cause it to inherit the opaque state from its closest parent.
		/// </remarks>
		[C1.Util.Localization.LocalizationText("Gets or sets the whether the background is opaque")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool Opaque
		{
			get { return m_ChartStyle.Opaque; }
			set { m_ChartStyle.Opaque = value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeOpaque() { return m_ChartStyle.IsOpaqueSet(); }
		/// <summary>
		/// Resets the Opaque propery.
		/// </summary>
		public void ResetOpaque() { m_ChartStyle.ResetOpaque(); }
		/// <summary>
		/// To get/set the horizontal alignment of the text, if applicable.
		/// </summary>
		/// <remarks>
		/// Resetting the horizontal alignment will cause it to inherit the horizontal alignment from its closest parent.
		/// </remarks>
		[C1.Util.Localization.LocalizationText("Gets or sets the text horizontal alignment")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public AlignHorzEnum HorizontalAlignment
		{
			// This casts between two enums with the same name by their underlying values. Both
			// must keep identical member values, or alignment is silently remapped.
			get { return (AlignHorzEnum)m_ChartStyle.HorizontalAlignment; }
			set { m_ChartStyle.HorizontalAlignment = (C1.Util.Styles.AlignHorzEnum)value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeHorizontalAlignment() { return m_ChartStyle.IsHorizontalAlignmentSet(); }
		/// <summary>
		/// Resets the horizontal alignment.
		/// </summary>
		public void ResetHorizontalAlignment() { m_ChartStyle.ResetHorizontalAlignment(); }
		/// <summary>
		/// To get/set the vertical alignment of the text, if applicable.
		/// </summary>
		/// <remarks>
		/// Resetting the vertical alignment will cause it to inherit the vertical alignment from its closest parent.
		/// </remarks>
		[C1.Util.Localization.LocalizationText("Gets or sets the text vertical alignment")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public AlignVertEnum VerticalAlignment
		{
			get { return (AlignVertEnum)m_ChartStyle.VerticalAlignment; }
			set { m_ChartStyle.VerticalAlignment = (C1.Util.Styles.AlignVertEnum)value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeVerticalAlignment() { return m_ChartStyle.IsVerticalAlignmentSet(); }
		/// <summary>
		/// Resets the vertical alignment.
		/// </summary>
		public void ResetVerticalAlignment() { m_ChartStyle.ResetVerticalAlignment(); }
		/// <summary>
		/// To get/set the image alignment of the image object
		/// </summary>
		/// <remarks>
		/// Resetting the image alignment will cause it to inherit the image alignment from its closest parent.
		/// </remarks>
		[C1.Util.Localization.LocalizationText("Gets or sets the image alignment")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public AlignImageEnum ImageAlignment
		{
			get { return (AlignImageEnum)m_ChartStyle.ImageAlignment; }
			set { m_ChartStyle.ImageAlignment = (C1.Util.Styles.AlignImageEnum)value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeImageAlignment() { return m_ChartStyle.IsImageAlignmentSet(); }
		/// <summary>
		/// Resets the image alignment.
		/// </summary>
		public void ResetImageAlignment() { m_ChartStyle.ResetImageAlignment(); }
		/// <summary>
		/// To get/set the rotational orientation of the text, if applicable.
		/// </summary>
		/// <remarks>
		/// Resetting the rotation will cause it to inherit the rotation from its closest parent.
		/// </remarks>
		[C1.Util.Localization.LocalizationText("Gets or sets the text rotational orientation")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public RotationEnum Rotation
		{
			get { return (RotationEnum)m_ChartStyle.Rotation; }
			set { m_ChartStyle.Rotation = (C1.Util.Styles.RotationEnum)value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeRotation() { return m_ChartStyle.IsRotationSet(); }
		/// <summary>
		/// Resets the rotation.
		/// </summary>
		public void ResetRotation() { m_ChartStyle.ResetRotation(); }

		/// <summary>
		/// To get the border object.
		/// </summary>
		/// <remarks>
		/// There is no "Reset" with a border component.  Set the border component directly.
		/// </remarks>
		[C1.Util.Localization.LocalizationText("Gets the border object")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Border Border
		{
			// There is no setter. The border is edited through its properties, and the designer
			// persists its contents (Content visibility) instead of replacing the object.
			get { return m_Border; }
		}

		public bool ShouldSerializeBorder()
		{
			// Border properties are persisted only when the underlying style reports a locally set
			// border.
			return m_ChartStyle.IsBorderSet();
		}

		public void ResetBorder()
		{
			// The reset writes explicit values (no style, transparent, thickness 1) rather than
			// clearing the local border. The border then holds these values instead of inheriting
			// from a parent.
			Border.BorderStyle = BorderStyleEnum.None;
			Border.Color = Color.Transparent;
			Border.Thickness = 1;
		}

		/// <summary>
		/// To get/set the second backcolor.
		/// </summary>
		/// <remarks>
		/// Resetting the BackColor will cause it to inherit the color from its closest parent.
		/// </remarks>
		[C1.Util.Localization.LocalizationText("Gets or sets the second backcolor.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color BackColor2
		{
			// BackColor2 has no Reset method. It is persisted only when not Color.Empty, so an
			// empty color is the state treated as unset.
			get { return m_ChartStyle.BackColor2; }
			set { m_ChartStyle.BackColor2 = value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeBackColor2() { return !BackColor2.IsEmpty; }

		/// <summary>
		/// To get/set the type of gradient background filling.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the type of gradient background filling.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Editor(typeof(GradientStyleEditor), typeof(UITypeEditor))] 
		public GradientStyleEnum GradientStyle
		{
			get { return (GradientStyleEnum)m_ChartStyle.GradientStyle; }
			set { m_ChartStyle.GradientStyle = (C1.Util.Styles.GradientStyleEnum)value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeGradientStyle() 
		{ 
			// None is both the value that is not persisted and the value ResetGradientStyle
			// writes, so a reset style is never written out by the designer.
			return (m_ChartStyle.GradientStyle != C1.Util.Styles.GradientStyleEnum.None);
		}

		/// <summary>
		/// Resets the Gradient Style.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetGradientStyle() { m_ChartStyle.GradientStyle = C1.Util.Styles.GradientStyleEnum.None; }

		/// <summary>
		/// To get/set the type of hatch background filling.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the type of hatch background filling.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Editor(typeof(HatchStyleEditor), typeof(UITypeEditor))] 
		public HatchStyleEnum HatchStyle
		{
			get { return (HatchStyleEnum)m_ChartStyle.HatchStyle; }
			set { m_ChartStyle.HatchStyle = (C1.Util.Styles.HatchStyleEnum)value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeHatchStyle() 
		{ 
			// This follows the same rule as GradientStyle: None is not persisted and is what the
			// reset restores.
			return (m_ChartStyle.HatchStyle != C1.Util.Styles.HatchStyleEnum.None);
		}

		/// <summary>
		/// Resets the HatchStyle.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHatchStyle() { m_ChartStyle.HatchStyle = C1.Util.Styles.HatchStyleEnum.None; }

		/// <summary>
		/// To get/set whether text automatically wraps
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets whether text automatically wraps")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool Autowrap
		{
			get { return m_ChartStyle.Autowrap; }
			set { m_ChartStyle.Autowrap = value; }
		}
		/// <summary>
		/// Override for designer persistance.
		/// </summary>
		public bool ShouldSerializeAutowrap() { return m_ChartStyle.IsAutowrapSet(); }
		/// <summary>
		/// Resets the Autowrap propery.
		/// </summary>
		public void ResetAutowrap() { m_ChartStyle.ResetAutowrap(); }
	}
}
