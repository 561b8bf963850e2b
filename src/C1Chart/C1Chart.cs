namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using System.Resources;
	using System.Xml.Serialization;
	using C1.Util.Localization;
	using System.Reflection;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Windows.Forms.Design;
	using System.Drawing.Printing;
	using Microsoft.Win32;
	using C1.Win.C1Chart.Designer;
	using C1.Win.C1ChartBase;
	using System.Timers;
	
	/// <include file='doc\Annotation.uex' path='docs/doc[@for="Axis"]/*' />
	[TypeConverter(typeof(C1.Win.C1ChartBase.c1ChartTypeConverter))]
	public class Axis
	{
		/// <summary>
		/// Wrapped core axis; every public property below reads and writes through it, so this
		/// class holds no axis state beyond DirectCompass.
		/// </summary>
		internal ChartAxis Core;
		internal bool DirectCompass;

		/// <summary>
		/// Used when the axis owns a fresh core. DirectCompass is true, so Compass is applied
		/// without the orientation checks.
		/// </summary>
		internal Axis()
		{
			Core = new ChartAxis();
			DirectCompass = true;
		}

		/// <summary>
		/// Wraps an existing core. DirectCompass keeps its default of false here, so Compass
		/// assignments go through the checked path in the setter.
		/// </summary>
		internal Axis ( ChartAxis core )
		{
			this.Core = core;
		}

		internal ChartAxis _axis { get { return Core; } }

		/// <summary>
		/// Returns null for a null core rather than a wrapper around nothing. Each call builds a
		/// new wrapper, so two results for the same core are different objects that share one
		/// state.
		/// </summary>
		internal static Axis FromCore(ChartAxis core)
		{
			if (core == null)
				return null;
			return new Axis(core);
		}

		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Drawing.Rectangle GetAxisRect()
		{
			// A polar or radar X axis has no strip of its own and reports the whole plot
			// rectangle. Every other axis reports the core's own rectangle.
			if (Core.IsXAxis() && Core.IsPolarOrRadar())
				return Core.GetPlotRect();
			else
				return Core._rect;
		}

		#region Appearance Properties
		/// <include file='doc\Appearance.uex' path='docs/doc[@for="Axis.ForeColor"]/*' />
		[XmlAttribute]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("Appearance")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[LocalizationText("Gets or sets the forecolor.  Inherits from the ChartArea.")]
		public System.Drawing.Color ForeColor
		{
			get 
			{ 
				return Core.Style.ForeColor;
			}
			set 
			{ 
				Core.Style.ForeColor = value ;
			}
		}
		/// <exclude/>
		public bool ShouldSerializeForeColor()
		{
			return Core.Style.IsForeColorSet();
		}
		/// <exclude/>
		public void ResetForeColor()
		{
			Core.Style.ResetForeColor();
		}
		/// <include file='doc\Appearance.uex' path='docs/doc[@for="Axis.Font"]/*' />
		[LocalizedCategory("Appearance")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizationText("Gets or sets the font object.  Inherits from the ChartArea.")]
		public System.Drawing.Font Font
		{
			get 
			{ 
				return Core.Style.Font;
			}
			set 
			{ 
				Core.Style.Font = value;
			}
		}
		/// <exclude/>
		public bool ShouldSerializeFont()
		{
			return Core.Style.IsFontSet();
		}
		/// <exclude/>
		public void ResetFont()
		{
			Core.Style.ResetFont();
		}
		#endregion Appearance Properties

		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.Alignment"]/*' />
		[XmlAttribute]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizationText("Gets or sets the text alignment within the axis display.  Inherits from the ChartArea.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.StringAlignment Alignment
		{
			get
			{
				return Core.GetAlignment();
			}
			set
			{
				Core.SetAlignment(value);
			}
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAlignment()
		{
			// Center is the default, so only a non-center alignment is written out. ResetAlignment
			// restores that same value.
			return !(Core.GetAlignment() == StringAlignment.Center);
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAlignment()
		{
			Core.SetAlignment(StringAlignment.Center);
		}

		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.Orientation"]/*' />
		[XmlAttribute]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizationText("Gets or sets the rotational orientation of the textual caption of the axis")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public RotationEnum Rotation
		{
			get
			{
				// The cast between the two enums goes by numeric value, so both enums must keep
				// matching member values.
				return (RotationEnum)Core.Style.Rotation ;
			}
			set
			{
				Core.Style.Rotation = ( C1.Util.Styles.RotationEnum )value ;
			}
		}
		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.Text"]/*' />
		[LocalizedCategory("Appearance")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("")]
		[LocalizationText("Gets or sets the textual caption of the axis")]
		public string Text
		{
			get 
			{ 
				return Core.Text;
			}
			set 
			{ 
				Core.Text = value;
			}
		}
		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.Max"]/*' />
		[XmlAttribute]
		[LocalizationText("Gets or sets the maximum value of the axis")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public double Max
		{
			get
			{
				return Core.GetMaximum();
			}

			set
			{
				Core.SetMaximum(value);
			}
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.Min"]/*' />
		[XmlAttribute]
		[LocalizationText("Gets or sets the minimum value of the axis")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public double Min
		{
			get
			{
				return Core.GetMinimum();
			}

			set
			{
				Core.SetMinimum(value);
			}
		}
		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.Name"]/*' />
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizationText("Gets the axis name (X, Y or Y2)")]
		public string Name
		{
			get
			{
				return Core.GetAxisName();
			}
		}
		/// <exclude/>
		public override string ToString()
		{
			return Core.GetAxisName();
		}

		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.Orientation"]/*' />
		[XmlAttribute]
		[DefaultValue(0)]
		[LocalizationText("Gets or sets the clockwise angle of rotation for the axis annotations")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int AnnotationRotation
		{
			get 
			{ 
				return Core.GetAnnotationRotation();
			}
			set 
			{ 
				Core.SetAnnotationRotation(value);
			}
		}

		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.AnnoFormat"]/*' />
		[XmlAttribute]
		[LocalizationText("Gets or sets the annotation format")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public virtual FormatEnum AnnoFormat
		{
			get 
			{ 
				return Core.GetAnnotationFormat();
			}
			set 
			{ 
				Core.SetAnnotationFormat(value);
			}
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAnnoFormat()
		{
			// NumericGeneral is the default. Any other format is persisted, and ResetAnnoFormat
			// goes back to NumericGeneral.
			return !(Core.GetAnnotationFormat() == FormatEnum.NumericGeneral);
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAnnoFormat()
		{
			Core.SetAnnotationFormat(FormatEnum.NumericGeneral);
		}

		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.AnnoFormatString"]/*' />
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[LocalizationText("Gets or sets the annotation format string used with manual formats")]
		public virtual string AnnoFormatString
		{
			get 
			{ 
				return Core.GetAnnotationFormatString();
			}
			set 
			{ 
				Core.SetAnnotationFormatString(value);
			}
		}


		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.Thickness"]/*' />
		[XmlAttribute]
		[DefaultValue(2)]
		[LocalizationText("Get or sets the thickness of the axis in pixels")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Thickness
		{
			get
			{
				return Core.GetLineWidth();
			}

			set
			{
				Core.SetLineWidth(value);
			}
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.Reversed"]/*' />
		[XmlAttribute]
		[DefaultValue(false)]
		[LocalizationText("Get or sets whether the axis is normal or reversed (ascending or descending)")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool Reversed
		{
			get 
			{ 
				return Core.IsReversed();
			}
			set 
			{ 
				Core.SetReversed(value);
			}
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.UnitMajor"]/*' />
		[XmlAttribute]
		[LocalizationText("Gets or sets the units between major tick marks. Setting this value turns off AutoMajor.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public double UnitMajor
		{
			get 
			{ 
				return Core.GetMajorUnit();
			}
			set 
			{ 
				Core.SetMajorUnit(value);
			}
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.UnitMinor"]/*' />
		[XmlAttribute]
		[LocalizationText("Gets or sets the units between minor tick marks. Setting this value turns off AutoMinor.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public double UnitMinor
		{
			get 
			{ 
				return Core.GetMinorUnit();
			}
			set 
			{ 
				Core.SetMinorUnit(value);
			}
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.AutoMajor"]/*' />
		[XmlAttribute]
		[LocalizationText("Get or sets whether major tickmark values are calculated automatically")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool AutoMajor
		{
			get 
			{ 
				return Core.GetAutoMajorUnit();
			}
			set 
			{ 
				Core.SetAutoMajorUnit(value);
			}
		}
		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.AutoMinor"]/*' />
		[XmlAttribute]
		[LocalizationText("Get or sets whether minor tickmark values are calculated automatically")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool AutoMinor
		{
			get 
			{ 
				return Core.GetAutoMinorUnit();
			}
			set 
			{ 
				Core.SetAutoMinorUnit(value);
			}
		}
		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.AutoMax"]/*' />
		[XmlAttribute]
		[LocalizationText("Gets or sets whether the axis maximum value is calculated automatically")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool AutoMax
		{
			get { return Core.GetAutoMaximum(); }
			set { Core.SetAutoMaximum(value); }
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.AutoMin"]/*' />
		[XmlAttribute]
		[LocalizationText("Gets or sets whether the axis minimum value is calculated automatically")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool AutoMin
		{
			get { return Core.GetAutoMinimum(); }
			set { Core.SetAutoMinimum(value); }
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.TickMajor"]/*' />
		[XmlAttribute]
		[LocalizationText("Gets or sets the type of major tickmark")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public TickMarksEnum TickMajor
		{
			get 
			{ 
				return Core.GetMajorTickMarks();
			}
			set 
			{ 
				Core.SetMajorTickMarks(value);
			}
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTickMajor()
		{
			// Outside is the default for major ticks. This check must stay in step with the value
			// ResetTickMajor uses.
			return !(Core.GetMajorTickMarks() == TickMarksEnum.Outside);
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTickMajor()
		{
			Core.SetMajorTickMarks( TickMarksEnum.Outside);
		}
		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.TickMinor"]/*' />
		[XmlAttribute]
		[LocalizationText("Gets or sets the type of minor tickmark")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public TickMarksEnum TickMinor
		{
			get 
			{ 
				return Core.GetMinorTickMarks();
			}
			set 
			{ 
				Core.SetMinorTickMarks(value);
			}
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTickMinor()
		{
			// Outside is also the minor tick default, paired with ResetTickMinor.
			return !(Core.GetMinorTickMarks() == TickMarksEnum.Outside);
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTickMinor()
		{
			Core.SetMinorTickMarks(TickMarksEnum.Outside);
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.TickLabels"]/*' />
		[XmlAttribute]
		[LocalizationText("Gets or sets the placement of the annotation labels relative the axis (currently not implemented)")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public TickLabelsEnum TickLabels
		{
			get 
			{ 
				return Core.GetTickLabels();
			}
			set 
			{ 
				Core.SetTickLabels(value);
			}
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTickLabels()
		{
			// NextToAxis is the default placement, paired with ResetTickLabels.
			return !(Core.GetTickLabels() == TickLabelsEnum.NextToAxis);
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTickLabels()
		{
			Core.SetTickLabels(TickLabelsEnum.NextToAxis);
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.GridMajor"]/*' />
		[LocalizationText("Gets or sets the major grid lines object")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ChartGridStyle GridMajor
		{
			get 
			{ 
				return Core.GetMajorGrid();
			}
			set 
			{ 
				Core.SetMajorGrid(value);
			}
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeGridMajor()
		{
			// A grid object is written only when it differs from its defaults.
			return !Core.GetMajorGrid().IsDefault;
		}
		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.GridMinor"]/*' />
		[LocalizationText("Gets or sets the minor grid lines object")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ChartGridStyle GridMinor
		{
			get 
			{ 
				return Core.GetMinorGrid();
			}
			set 
			{ 
				Core.SetMinorGrid(value);
			}
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeGridMinor()
		{
			return !Core.GetMinorGrid().IsDefault;
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.AnnoMethod"]/*' />
		[XmlAttribute]
		[LocalizationText("Gets or sets the method of annotation")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public AnnotationMethodEnum AnnoMethod
		{
			get 
			{ 
				return Core.GetAnnotationMethod();
			}
			set 
			{ 
				Core.SetAnnotationMethod(value);
			}
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAnnoMethod()
		{
			// Values is the default annotation method, paired with ResetAnnoMethod.
			return !(Core.GetAnnotationMethod() == AnnotationMethodEnum.Values);
		}
		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAnnoMethod()
		{
			Core.SetAnnotationMethod(AnnotationMethodEnum.Values);
		}

		// ValueLabels
		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.ValueLabels"]/*' />
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizationText("Gets the ValueLabels collection for this axis")]
		[C1.Win.C1ChartBase.CollectionElementType(typeof(ValueLabel))]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ValueLabelsCollection ValueLabels
		{
			get 
			{ 
				return Core.GetValueLabels();
			}
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis._OnTop"]/*' />
		[DefaultValue(0)]
		[XmlAttribute]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		internal int _onTop
		{
			// This is the serialized form of the show mode, an int with default 0. The public
			// OnTop is hidden from designer serialization and reads the core through different
			// calls.
			get
			{
				return Core.GetShowMode();
			}
			set
			{
				Core.SetShowMode(value);
			}
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.OnTop"]/*' />
		/// <summary>
		/// Determines whether axis and gridlines appear on top of the chart image.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[LocalizationText("Gets or sets whether axis and gridlines appear on top of the chart image")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool OnTop
		{
			get
			{
				return Core.IsShown();
			}
			set
			{
				Core.SetShown(value);
			}
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.Compass"]/*' />
		[RefreshProperties(RefreshProperties.Repaint)]
		[LocalizationText("Gets or sets the general positioning of the axis.  X may be set to North/South, Y and Y2 may be set to East/West")]
		[Editor(typeof(AxisCompassEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[XmlAttribute]
		public CompassEnum Compass
		{
			get 
			{ 
				return Core.GetCompass();
			}
			set
			{
				// An axis built with its own core takes any compass value as given.
				if (DirectCompass)
				{
					Core.SetCompass(value);
				}
				else
				{
					// The compass is accepted only if it fits the axis orientation. North and
					// South apply when IsHorizontalCompass is false, East and West when it is
					// true, and polar or radar axes accept all four. A value that does not fit
					// leaves xe at the current compass, so it is dropped silently.
					bool  vb = Core.IsHorizontalCompass();
					bool hb = Core.IsPolarOrRadar();
					CompassEnum xe = Core.GetCompass();
					CompassEnum x = value;
					switch (x)
					{
						case CompassEnum.North:
							if (!vb || hb)
							{
								// The style alignment is set before the compass, so the core
								// already has the matching alignment when SetCompass runs.
								Core.Style.VerticalAlignment = C1.Util.Styles.AlignVertEnum.Top;
								xe = value;
							}
							break;
						case CompassEnum.South:
							if (!vb || hb)
							{
								Core.Style.VerticalAlignment = C1.Util.Styles.AlignVertEnum.Bottom;
								xe = value;
							}
							break;
						case CompassEnum.East:
							if (vb || hb)
							{
								Core.Style.HorizontalAlignment = C1.Util.Styles.AlignHorzEnum.Far;
								xe = value;
							}
							break;
						case CompassEnum.West:
							if (vb || hb)
							{
								Core.Style.HorizontalAlignment = C1.Util.Styles.AlignHorzEnum.Near;
								xe = value;
							}
							break;
					}
					// SetCompass is called only on an actual change. A rejected or unchanged value
					// never reaches the core.
					if (Core.GetCompass() != xe)
					{
						Core.SetCompass(xe);
					}
				}
			}
		}
		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.Visible"]/*' />
		[LocalizationText("Gets or sets the axis visibility")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[XmlAttribute]
		public bool Visible
		{
			get
			{
				return Core.Visible;
			}
			set
			{
				Core.Visible = value;
			}
		}
		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.IsLogarithmic"]/*' />
		[LocalizationText("Gets or sets whether the axis is logarithmic")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[XmlAttribute]
		public bool IsLogarithmic
		{
			get 
			{ 
				return Core.GetLogScale();
			}
			set 
			{ 
				Core.SetLogScale(value);
			}
		}

		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.Origin"]/*' />
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizationText("Gets or sets the axis origin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public double Origin
		{
			get
			{
				// The origin of this axis is stored as the cross value of the paired axis. Setting
				// Origin on one axis therefore changes the other axis's core.
				return Core.GetPairedAxis().GetCrossValue();
			}
			set
			{
				Core.GetPairedAxis().SetCrossValue(value);
			}
		}

		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.AutoOrigin"]/*' />
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		[LocalizationText("Gets or sets whether the axis origin is calculated automatically.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool AutoOrigin
		{
			get 
			{
				// AutoOrigin likewise goes through the paired axis's auto-cross flag.
				return Core.GetPairedAxis().GetAutoCross();
			}
			set 
			{
				Core.GetPairedAxis().SetAutoCross(value);
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[XmlAttribute]
		[DefaultValue(0)]
		internal double _Origin
		{
			// This is the serialized form, and it holds this axis's own cross value. Each axis
			// persists what the paired axis reads through Origin.
			get { return Core.GetCrossValue(); }
			set { Core.SetCrossValue(value); }
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldSerialize_Origin()
		{
			// The cross value is written only when auto-cross is off on this axis.
			return !_AutoOrigin;
		}

		[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
		[XmlAttribute]
		[DefaultValue(true)]
		internal bool _AutoOrigin
		{
			get { return Core.GetAutoCross(); }
			set { Core.SetAutoCross(value); }
		}
		
		/// <include file='doc\Functionality.uex' path='docs/doc[@for="Axis.LogarithmicBase"]/*' />
		[LocalizationText("Gets or sets the base of the logarithmic scale used.  Less than or equal to 1 specifies natural logs.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[XmlAttribute]
		[DefaultValue(10.0)]
		public double LogarithmicBase
		{
			get 
			{ 
				return Core.GetLogBase();
			}
			set 
			{ 
				Core.SetLogBase(value);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public Rectangle GetTitleRectangle()
		{
			// The rectangle is built from the stored location and size of the core, with no
			// recalculation.
			return new Rectangle(_axis.m_location, _axis.m_size);
		}

		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.SetMinMax"]/*' />
		public void SetMinMax(object newMin, object newMax)
		{
			Core.SetRangeValues(newMin, newMax);
		}

		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.GetMin"]/*' />
		public object GetMin()
		{
			return Core.GetMinimumValue();
		}

		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.GetMin1"]/*' />
		public object GetMin(Type t)
		{
			return Core.GetMinimumAs(t);
		}

		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.GetMax"]/*' />
		public object GetMax()
		{
			return Core.GetMaximumValue();
		}

		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.GetMax1"]/*' />
		public object GetMax(Type t)
		{
			return Core.GetMaximumAs(t);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void getAxisCompassEditorInfo(ref bool isCartesian, ref bool isVertical)
		{
			// isVertical receives the same IsHorizontalCompass flag that the Compass setter tests,
			// so the editor and the setter agree on which directions fit.
			isCartesian = Core.IsCartesian();
			isVertical = Core.IsHorizontalCompass();
		}

		// SB Property

		/// <include file='doc\Axis.uex' path='docs/doc[@for="Axis.ScrollBar"]/*' />
		[LocalizationText("Gets the axis scroll bar.")]
		public AxisScrollBar ScrollBar
		{
			get 
			{ 
				return Core.GetScrollBar();
			}
		}

		/// <exclude/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[XmlAttribute]
		internal AxisScrollBar SB
		{
			// This is the designer-visible, serialized form of ScrollBar. Only this form has a
			// setter.
			get { return Core.GetScrollBar(); }
			set { Core.SetScrollBar(value); }
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldSerializeSB()
		{
			// The null check guards the call on SB when the core has no scroll bar.
			return SB != null && !SB.IsDefault();
		}
		/// <exclude/>
		[DefaultValue("")]
		public string TooltipText
		{
			get
			{
				return Core.TooltipText;
			}
			set
			{
				Core.TooltipText = value;
			}
		}
	}
	/// <exclude/>
	class PlotAreaTypeConverter : C1.Win.C1ChartBase.c1ChartTypeConverter
	{
		// Cannot change property visibility at run-time
		// use DesignerSerializationVisibility.Hidden as a workaround
		// private to exclude property visibility
		private bool IsPropAllowed(string propertyName)
		{
			// The name must match "Interaction" exactly and case-sensitively. A null name is
			// allowed through.
			if(propertyName != null && propertyName.Equals("Interaction"))
				return false;
			return true;
		}
		// GetProperties
		/// <exclude/>
		public override PropertyDescriptorCollection GetProperties (ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			// Without a context, or when the instance is not an Area, the full property list is
			// returned unfiltered.
			if(context != null)
			{
				Area area = null;
				if(context.Instance is Area)
				{
					area = (Area)context.Instance;
					if(area != null)
					{
						// Interaction is hidden when the first check is true, or when the owning
						// control's type is not exactly C1Chart. Type equality is exact, so a
						// class derived from C1Chart also has the property hidden.
						if(area._area.GetOwnerChart().runtime.IsWeb() || !area._area.GetOwnerChart().GetType().Equals(typeof(C1Chart)))
						{
							// A new collection is built instead of removing entries, because the
							// collection returned by TypeDescriptor.GetProperties is read-only.
							PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);
							PropertyDescriptorCollection theProps = TypeDescriptor.GetProperties(value, attributes);
							foreach (PropertyDescriptor thePd in theProps)
							{
								if(IsPropAllowed(thePd.Name))
									pdc.Add(thePd);
							}
							return pdc;
						}
					}
				}
			}
			return TypeDescriptor.GetProperties(value, attributes);
		}
		
		// GetPropertiesSupported
		/// <exclude/>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			// This always returns true so that the property grid shows the plot area as expandable
			// and asks GetProperties for its members.
			return true;
		} 
	}

	/// <summary>
	/// The chart control: a header and a footer, a legend, and a chart area whose plot draws
	/// the data of two chart groups against the X, Y and Y2 axes.
	/// </summary>
	[Designer(typeof(ChartDesigner))]
	public class C1Chart : C1.Win.C1ChartBase.baseChart, Designer.IDataFieldProvider
	{
		private LicenseChecker license;
		private ChartGroups chartGroups;
		private ChartLabels chartLabels;
		private ChartToolTip toolTip;
		private Title header, footer;
		private Legend legend;
		private Area area;
		private Style style;
		private C1.Util.VisualEffects.EffectsEngine effectsEngine;
		private VisualEffects visualEffects;
		private object dataSource;
		private readonly object paintLock = new object();

		/// <summary>
		/// The wizard editing this chart while it is open, else null.
		/// </summary>
		internal ChartWizard chartWizard;

		/// <summary>
		/// The designer of this chart when it sits on a design surface, else null.
		/// </summary>
		internal ChartDesigner designer;

		/// <summary>
		/// The web control that wraps this chart, if any; its designer then supplies the data
		/// fields and the old wizard may be used.
		/// </summary>
		internal IComponent m_webChart;

		/// <summary>
		/// Number of visual effects edits in progress on this chart.
		/// </summary>
		internal int m_convert;

		/// <summary>
		/// Answers whether the chart runs as a web chart.
		/// </summary>
		internal RuntimeFlag runtime;

		/// <summary>
		/// Creates a chart with empty titles, a hidden legend and two empty XY chart groups.
		/// </summary>
		public C1Chart() : base()
		{
			license = new LicenseChecker();
			license.Validate(typeof(C1Chart), this);
			runtime = new RuntimeFlag(this);
			CreateParts();
		}

		/// <summary>
		/// Makes the parts that hang off the styles baseChart has just made: the wrappers of the
		/// header and footer, the legend, the chart area, the groups, labels, tooltip and visual
		/// effects.
		/// </summary>
		private void CreateParts()
		{
			style = new Style(m_ctrlStyle);
			header = new Title(m_header);
			footer = new Title(m_footer);

			DataSeriesLegend seriesLegend = new DataSeriesLegend(m_legendStyle, this);
			LegendPart = seriesLegend;
			legend = new Legend(seriesLegend);

			chartGroups = new ChartGroups(this);
			chartLabels = new ChartLabels(this);

			PlotAxesArea plotAxesArea = new PlotAxesArea(m_areaStyle, this);
			m_chartarea = plotAxesArea;
			area = new Area(plotAxesArea);

			toolTip = new ChartToolTip();
			toolTip.chart = this;

			effectsEngine = new C1.Util.VisualEffects.EffectsEngine(this);
			effectsEngine.Changed += new EventHandler(OnEffectsChanged);
			visualEffects = new VisualEffects(effectsEngine, this);
		}

		/// <summary>
		/// The header and footer are the titles that draw with the visual effects of the chart.
		/// </summary>
		protected override baseChartTitle createTitle(baseChartStyle style, C1.Win.C1ChartBase.CompassEnum compass)
		{
			return new HeaderFooterTitle(style, this, (CompassEnum)compass);
		}

		/// <summary>
		/// Resets the chart to a new chart: styles, titles, legend, area, groups and labels.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			toolTip.Dispose();
			CreateParts();
			Dirty = true;
			Invalidate();
		}

		/// <summary>
		/// Releases the tooltip and the licence.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				toolTip.Dispose();
				license.ReleaseLicense();
			}
			base.Dispose(disposing);
		}

		#region Parts
		/// <summary>
		/// Gets the header, the title above the chart.
		/// </summary>
		[LocalizedCategory("Titles")]
		[LocalizationText("Gets the header of the chart")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new Title Header
		{
			get { return header; }
		}

		/// <summary>
		/// Gets the footer, the title below the chart.
		/// </summary>
		[LocalizedCategory("Titles")]
		[LocalizationText("Gets the footer of the chart")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new Title Footer
		{
			get { return footer; }
		}

		/// <summary>
		/// Gets the legend, with an entry for each series.
		/// </summary>
		[LocalizedCategory("Titles")]
		[LocalizationText("Gets the legend of the chart")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new Legend Legend
		{
			get { return legend; }
		}

		/// <summary>
		/// Gets the chart area: the axes and the plot area.
		/// </summary>
		[LocalizedCategory("Misc")]
		[LocalizationText("Gets the chart area")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new Area ChartArea
		{
			get { return area; }
		}

		internal PlotAxesArea _chartarea
		{
			get { return (PlotAxesArea)m_chartarea; }
		}

		/// <summary>
		/// Gets the style of the whole control; the other styles inherit from it.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizationText("Gets the style of the control")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new Style Style
		{
			get { return style; }
		}

		/// <summary>
		/// Gets the two chart groups, each with its chart type and data.
		/// </summary>
		[LocalizedCategory("Data")]
		[LocalizationText("Gets the chart groups")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartGroups ChartGroups
		{
			get { return chartGroups; }
		}

		/// <summary>
		/// Gets the labels placed on the chart.
		/// </summary>
		[LocalizedCategory("Misc")]
		[LocalizationText("Gets the chart labels")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartLabels ChartLabels
		{
			get { return chartLabels; }
		}

		/// <summary>
		/// Gets the tooltip shown over the chart elements.
		/// </summary>
		[LocalizedCategory("Misc")]
		[LocalizationText("Gets the tooltip of the chart")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartToolTip ToolTip
		{
			get { return toolTip; }
		}

		/// <summary>
		/// Gets the visual effects (gradients, light, shadows) of the chart elements.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizationText("Gets the visual effects of the chart")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(SmartPainterEditor), typeof(UITypeEditor))]
		public VisualEffects VisualEffects
		{
			get { return visualEffects; }
		}

		/// <summary>
		/// The engine that paints the visual effects.
		/// </summary>
		internal C1.Util.VisualEffects.EffectsEngine SmartPainterEngine
		{
			get { return effectsEngine; }
		}

		private void OnEffectsChanged(object sender, EventArgs e)
		{
			Dirty = true;
			Invalidate();
		}

		/// <summary>
		/// Gets or sets the data source the series are bound to.
		/// </summary>
		[LocalizedCategory("Data")]
		[LocalizationText("Gets or sets the data source of the chart")]
		[DefaultValue(null)]
		[TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				if (dataSource != value)
				{
					dataSource = value;
					if (seriesBinder == null)
						seriesBinder = new DataBinding.SeriesBinder(this);
					seriesBinder.Attach();
					Dirty = true;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Fills the bound arrays from the DataSource and follows its rows; made with the first
		/// DataSource.
		/// </summary>
		private DataBinding.SeriesBinder seriesBinder;
		#endregion

		#region Painting
		/// <summary>
		/// Draws the chart: titles, legend and area through baseChart, then the chart labels on
		/// top, and the notice of an unlicensed copy.
		/// </summary>
		public override void Draw(Graphics g, Rectangle r)
		{
			lock (paintLock)
			{
				// The series queue their auto-arranged data labels while the plot is drawn.
				chartLabels.extraArranged.Clear();
				chartLabels.extraRectangles.Clear();
				base.Draw(g, r);
				if (HasLayoutLabels)
					OnLayoutLabels(EventArgs.Empty);
				chartLabels.DrawLabels(g, r);
				if (!license.IsLicensed)
					drawNagText(g, "Unlicensed copy", r.Size);
			}
		}

		/// <summary>
		/// Waits until a paint in progress on another thread has finished.
		/// </summary>
		internal void WaitOnPaint()
		{
			lock (paintLock)
			{
			}
		}

		/// <summary>
		/// Repaints the chart at once.
		/// </summary>
		internal void PaintChart()
		{
			Refresh();
		}

		/// <summary>
		/// Fills an empty first group with the sample data of a new chart: four series of five
		/// points, each series taking the default style of its place.
		/// </summary>
		internal void ApplyDefaultStyle()
		{
			ChartDataSeriesCollection list = chartGroups[0].ChartData.SeriesList;
			for (int i = 0; i < 4; i++)
			{
				double[] x = new double[5];
				double[] y = new double[5];
				for (int j = 0; j < 5; j++)
				{
					x[j] = j + 1;
					y[j] = 5 + (i * 3 + j * 7) % 10;
				}
				ChartDataSeries series = list.AddNewSeries();
				series.X.CopyDataIn(x);
				series.Y.CopyDataIn(y);
			}
		}
		#endregion

		#region Hit testing
		/// <summary>
		/// Gets the part of the chart under a point in client coordinates.
		/// </summary>
		public ChartRegionEnum ChartRegionFromCoord(int x, int y)
		{
			int labelIndex = -1;
			if (chartLabels.LabelFromCoord(x, y, ref labelIndex))
				return ChartRegionEnum.ChartLabel;
			// The region codes of the parts are the values of the enumeration.
			return (ChartRegionEnum)GetRegionCode(x, y);
		}
		#endregion

		#region Events
		/// <summary>
		/// Occurs before a tooltip is shown; the handler may change its text.
		/// </summary>
		[LocalizationText("Occurs before a tooltip is shown.")]
		public event EventHandler<ShowTooltipEventArgs> ShowTooltip;

		internal void RaiseShowTooltip(object sender, ShowTooltipEventArgs e)
		{
			if (ShowTooltip != null)
				ShowTooltip(sender, e);
		}

		/// <summary>
		/// Occurs when the highlighted series or point of a group changes.
		/// </summary>
		[LocalizationText("Occurs when the highlighted series or point changes.")]
		public event EventHandler<HighlightChangedEventArgs> HighlightChanged;

		internal void RaiseHighlightChanged(DataHighlight sender, HighlightChangedEventArgs e)
		{
			if (HighlightChanged != null)
				HighlightChanged(sender, e);
		}

		/// <summary>
		/// Occurs after the plot area background is painted, before the data; the sender is the
		/// PlotArea and the clip rectangle is the plot rectangle.
		/// </summary>
		[LocalizationText("Occurs after the plot area background is painted.")]
		public event PaintEventHandler PaintPlotArea;

		internal bool HasPaintPlotArea
		{
			get { return PaintPlotArea != null; }
		}

		internal void RaisePaintPlotArea(object sender, PaintEventArgs e)
		{
			PaintPlotArea(sender, e);
		}

		/// <summary>
		/// Occurs before a legend entry is drawn; the handler may change its text colour.
		/// </summary>
		[LocalizationText("Occurs before a legend entry is drawn.")]
		public event EventHandler<DrawLegendEntryEventArgs> DrawLegendEntry;

		internal bool HasDrawLegendEntry
		{
			get { return DrawLegendEntry != null; }
		}

		internal void OnDrawLegendEntry(DataSeriesLegend sender, DrawLegendEntryEventArgs e)
		{
			DrawLegendEntry(legend, e);
		}

		/// <summary>
		/// Occurs before a series (or its legend image) is drawn; the sender is the series and the
		/// handler may give a brush or pen to draw it with.
		/// </summary>
		[LocalizationText("Occurs before a data series is drawn.")]
		public event EventHandler<DrawDataSeriesEventArgs> DrawDataSeries;

		internal bool HasDrawDataSeries
		{
			get { return DrawDataSeries != null; }
		}

		internal void OnDrawDataSeries(ChartDataSeries series, DrawDataSeriesEventArgs e)
		{
			if (DrawDataSeries != null)
				DrawDataSeries(series, e);
		}

		/// <summary>
		/// Occurs before the chart type of a group changes.
		/// </summary>
		[LocalizationText("Occurs before the chart type of a group changes.")]
		public event EventHandler BeforeChartTypeChange;

		internal void OnBeforeChartTypeChange()
		{
			if (BeforeChartTypeChange != null)
				BeforeChartTypeChange(this, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs after the chart type of a group has changed.
		/// </summary>
		[LocalizationText("Occurs after the chart type of a group has changed.")]
		public event EventHandler AfterChartTypeChange;

		internal void OnAfterChartTypeChange()
		{
			if (AfterChartTypeChange != null)
				AfterChartTypeChange(this, EventArgs.Empty);
			Invalidate();
		}
		#endregion

		#region Files and data binding
		/// <summary>
		/// Unbinds every value array of every series; the values already read stay.
		/// </summary>
		internal void ClearDataFields()
		{
			foreach (ChartGroup group in chartGroups.ChartGroupsCollection)
			{
				foreach (ChartDataSeries series in group.ChartData.SeriesList)
				{
					series.X.DataField = "";
					series.Y.DataField = "";
					series.Y1.DataField = "";
					series.Y2.DataField = "";
					series.Y3.DataField = "";
				}
			}
		}

		/// <summary>
		/// The bindable fields of a data source, or of the chart's own DataSource when it is null,
		/// for the data member field editor.
		/// </summary>
		string[] Designer.IDataFieldProvider.GetFieldNames(object dataSource)
		{
			return DataBinding.DataBindingHelper.GetBindableColumns(this, dataSource);
		}

		/// <summary>
		/// Loads the chart from a file written by SaveChartToFile, as LoadChartFromString does.
		/// </summary>
		public void LoadChartFromFile(string fileName)
		{
			LoadChartFromString(System.IO.File.ReadAllText(fileName));
		}

		/// <summary>
		/// Resets the chart and loads its settings and data from the XML of SaveChartToString
		/// (while the chart is being initialized, at EndInit). Throws XmlException when the text
		/// is not XML and ArgumentException when it is not a chart's XML, leaving the chart as
		/// it was.
		/// </summary>
		public override void LoadChartFromString(string str)
		{
			PropertyBagSerializer.LoadFromString(str);
		}

		/// <summary>
		/// Saves the chart's settings and data as XML to a file, replacing it.
		/// </summary>
		public void SaveChartToFile(string fileName)
		{
			System.IO.File.WriteAllText(fileName, SaveChartToString());
		}

		/// <summary>
		/// Gives the chart's settings and data as XML: groups, series, axes, titles, legend,
		/// labels, styles, trend lines, alarm zones, point styles, value labels, 3D view and
		/// visual effects. Images are not included.
		/// </summary>
		public override string SaveChartToString()
		{
			return PropertyBagSerializer.SaveToString();
		}

		/// <summary>
		/// Opens the data binding dialog, where the user picks one of the data sources and binds
		/// the series' values to its fields. OK keeps the binding; Cancel restores the chart as it
		/// was.
		/// </summary>
		/// <param name="dataSources">The data sources offered; null offers the chart's own.</param>
		/// <returns>OK or Cancel, as the dialog was closed.</returns>
		public DialogResult ShowDataBindingForm(object[] dataSources)
		{
			using (DataBinding.DataBindingForm form = new DataBinding.DataBindingForm(this, dataSources))
			{
				return form.ShowDialog();
			}
		}
		#endregion

		/// <summary>
		/// Tells the property grid whether the chart runs as a web chart, which has no mouse
		/// interaction.
		/// </summary>
		internal class RuntimeFlag
		{
			private C1Chart chart;

			internal RuntimeFlag(C1Chart chart)
			{
				this.chart = chart;
			}

			internal bool IsWeb()
			{
				return chart.m_isWeb;
			}
		}
	}
}
