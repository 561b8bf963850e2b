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
		[C1Category("Appearance")]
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
			return Core.Style.g();
		}
		/// <exclude/>
		public void ResetForeColor()
		{
			Core.Style.h();
		}
		/// <include file='doc\Appearance.uex' path='docs/doc[@for="Axis.Font"]/*' />
		[C1Category("Appearance")]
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
			return Core.Style.l();
		}
		/// <exclude/>
		public void ResetFont()
		{
			Core.Style.n();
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
		[C1Category("Appearance")]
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
			return SB != null && !SB.h();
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
						if(area._area.wt().runtime.a() || !area._area.wt().GetType().Equals(typeof(C1Chart)))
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
	/// C1Chart
	/// </summary>
	public class C1Chart : C1.Win.C1ChartBase.baseChart
	{
		internal PlotAxesArea _chartarea
		{
			get { throw new NotImplementedException(); }
		}

		internal void ApplyDefaultStyle()
		{
			throw new NotImplementedException();
		}

		public Area ChartArea
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartGroups ChartGroups
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartLabels ChartLabels
		{
			get { throw new NotImplementedException(); }
		}

		internal ChartRegionEnum ChartRegionFromCoord(int p0, int p1)
		{
			throw new NotImplementedException();
		}

		internal ChartWizard chartWizard
		{
			get { throw new NotImplementedException(); }
		}

		internal void ClearDataFields()
		{
			throw new NotImplementedException();
		}

		internal object DataSource
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal ChartDesigner designer
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool HasDrawDataSeries
		{
			get { throw new NotImplementedException(); }
		}

		internal bool HasDrawLegendEntry
		{
			get { throw new NotImplementedException(); }
		}

		internal bool HasPaintPlotArea
		{
			get { throw new NotImplementedException(); }
		}

		internal void LoadChartFromFile(string p0)
		{
			throw new NotImplementedException();
		}

		public override void LoadChartFromString(string p0)
		{
			throw new NotImplementedException();
		}

		internal int m_convert;

		internal System.ComponentModel.IComponent m_webChart
		{
			get { throw new NotImplementedException(); }
		}

		internal void OnAfterChartTypeChange()
		{
			throw new NotImplementedException();
		}

		internal void OnBeforeChartTypeChange()
		{
			throw new NotImplementedException();
		}

		internal void OnDrawDataSeries(ChartDataSeries p0, DrawDataSeriesEventArgs p1)
		{
			throw new NotImplementedException();
		}

		internal void OnDrawLegendEntry(DataSeriesLegend p0, DrawLegendEntryEventArgs p1)
		{
			throw new NotImplementedException();
		}

		internal void PaintChart()
		{
			throw new NotImplementedException();
		}

		internal C1.Util.Styles.Style PropBag2(string p0, C1.Util.Styles.Style p1)
		{
			throw new NotImplementedException();
		}

		internal void RaiseHighlightChanged(DataHighlight p0, HighlightChangedEventArgs p1)
		{
			throw new NotImplementedException();
		}

		internal void RaisePaintPlotArea(object p0, System.Windows.Forms.PaintEventArgs p1)
		{
			throw new NotImplementedException();
		}

		internal void RaiseShowTooltip(object p0, ShowTooltipEventArgs p1)
		{
			throw new NotImplementedException();
		}

		internal C1Chart.RuntimeFlag runtime;

		internal void SaveChartToFile(string p0)
		{
			throw new NotImplementedException();
		}

		public override string SaveChartToString()
		{
			throw new NotImplementedException();
		}

		internal System.Windows.Forms.DialogResult ShowDataBindingForm(object[] p0)
		{
			throw new NotImplementedException();
		}

		internal C1.Util.VisualEffects.EffectsEngine SmartPainterEngine
		{
			get { throw new NotImplementedException(); }
		}


		internal iNotifyChanges vf
		{
			get { throw new NotImplementedException(); }
		}

		internal VisualEffects VisualEffects
		{
			get { throw new NotImplementedException(); }
		}

		internal void WaitOnPaint()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The kind of run the control is in.
		/// </summary>
		internal class RuntimeFlag
		{
			internal bool a()
			{
				throw new NotImplementedException();
			}
		}
	}
}
