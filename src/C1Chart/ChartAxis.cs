/*
 * Lays out, scales and draws one chart axis (X, Y or Y2) for both rectangular and circular (polar
 * and radar) plots, and lets the user drag movable value labels along it. ComputeRange turns the
 * data extremes cached by GetDataExtreme into rounded bounds and tick units, measuring label text
 * through ComputeUnits. AutoPosition picks the compass side and calls LayoutAxisRect or
 * LayoutCircularAxis, and these compute the range again against the final size. GetScale and
 * GetOffset map values to pixels, and Draw hands off to DrawRectAxis or DrawCircularAxis for the
 * line, grids, ticks and labels. Most geometry reads the shared m_location, m_size, plotRect and
 * m_compass fields, so layout has to run before drawing.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;

using C1.Win.C1ChartBase;
using BaseCompassEnum = C1.Win.C1ChartBase.CompassEnum;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// One instance holds the range, layout, drawing and drag state of a single axis. Axes reach
	/// one another and the chart only through the owning PlotAxesArea, which also keeps the extreme
	/// cache (layout) and the freeRect that label bounds grow.
	/// </summary>
	[TypeConverter(typeof(C1ChartBase.c1ChartTypeConverter))]
	internal class ChartAxis : baseChartRect, iNotifyChanges, iChartRect
	{
		/// <summary>
		/// Tick lengths are these factors times lineWidth: with the default width of 2, major ticks
		/// are 6 pixels long and minor ticks 4.
		/// </summary>
		private const int MajorTickFactor = 3;
		private const int MinorTickFactor = 2;
		private const float LabelGap = 1f;
		/// <summary>
		/// Pi-ratio polar labels count in eighths of pi, so a stored value of 3 is shown as 3/8 of
		/// pi.
		/// </summary>
		private const int PiDivisions = 8;

		/// <summary>
		/// Used by the two lighter constructors; the value label collection made here has no owner
		/// to notify, unlike the one the full constructor creates.
		/// </summary>
		internal void Initialize()
		{
			this.m_visible = true;

			this.valueLabels = new ValueLabelsCollection();
		}

		#region Fields

		/// <summary>
		/// Which axis this is (X, Y or Y2).
		/// </summary>
		protected AxisIdEnum axisId;
		/// <summary>
		/// Rectangle of the axis line; for circular axes the bounding rectangle of the plot.
		/// </summary>
		protected Rectangle plotRect = Rectangle.Empty;
		/// <summary>
		/// Width of lines drawn by this axis.
		/// </summary>
		protected int lineWidth = 2;
		/// <summary>
		/// Is the axis reversed.
		/// </summary>
		protected bool isReversed;
		/// <summary>
		/// Show mode: positive shows the axis, negative hides it, zero decides automatically.
		/// </summary>
		protected int showMode;
		/// <summary>
		/// Is the max value on the axis automatically selected?
		/// </summary>
		protected bool autoMaximum = true;
		/// <summary>
		/// Is the min value on the axis automatically selected?
		/// </summary>
		protected bool autoMinimum = true;
		/// <summary>
		/// Is the major tick interval automatically selected?
		/// </summary>
		protected bool autoMajorUnit = true;
		/// <summary>
		/// Is the minor tick interval automatically selected?
		/// </summary>
		protected bool autoMinorUnit = true;
		/// <summary>
		/// Is the Compass automatic?
		/// </summary>
		protected bool autoCompass = true;
		/// <summary>
		/// Flag for logarithmic scaling of the axis
		/// </summary>
		protected bool isLogScale;
		/// <summary>
		/// Logarithmic base used with logarithmic scaling
		/// </summary>
		protected double logBase = 10.0;
		/// <summary>
		/// Type of major tick marks
		/// </summary>
		protected TickMarksEnum majorTickMarks = TickMarksEnum.Outside;
		/// <summary>
		/// Type of minor tick marks
		/// </summary>
		protected TickMarksEnum minorTickMarks = TickMarksEnum.Outside;
		/// <summary>
		/// Where the tick labels are displayed
		/// </summary>
		protected TickLabelsEnum tickLabels = TickLabelsEnum.NextToAxis;

		/// <summary>
		/// Formatting of the axis annotations
		/// </summary>
		protected baseChartAnnotation annotation = new baseChartAnnotation();

		/// <summary>
		/// Both ComputeRange and ComputeCircularRange fill these two crosswise: dataMinimum
		/// receives the largest data value and dataMaximum the smallest, and every reader in this
		/// class uses them in that order. A double.MinValue in dataMinimum, or a double.MaxValue in
		/// dataMaximum, makes ComputeRange keep the current bound.
		/// </summary>
		protected double dataMinimum;
		protected double dataMaximum;
		/// <summary>
		/// Maximum value on the axis
		/// </summary>
		protected double maximum;
		/// <summary>
		/// Minimum value on the axis
		/// </summary>
		protected double minimum;
		/// <summary>
		/// Interval of the major tick marks
		/// </summary>
		protected double majorUnit;
		/// <summary>
		/// Interval of the minor tick marks
		/// </summary>
		protected double minorUnit;
		/// <summary>
		/// Minimum before bar padding was subtracted
		/// </summary>
		protected double barBase = Double.NaN;
		/// <summary>
		/// exponent used to round the range and the tick values
		/// </summary>
		protected int exponent = 1;
		/// <summary>
		/// Exponent used to calculate annotations
		/// </summary>
		protected int decimals = 1;
		/// <summary>
		/// whether there is data to show on the axis
		/// </summary>
		protected bool isVisibleAxis = true;
		/// <summary>
		/// Major grid style associated with this axis
		/// </summary>
		protected ChartGridStyle majorGrid;
		/// <summary>
		/// Minor grid style associated with this axis
		/// </summary>
		protected ChartGridStyle minorGrid;
		/// <summary>
		/// Flag for what type of annotations on the axis (value or value label)
		/// </summary>
		protected AnnotationMethodEnum annotationMethod;
		/// <summary>
		/// List of Value Labels on the axis
		/// </summary>
		protected ValueLabelsCollection valueLabels;
		/// <summary>
		/// name of the axis ("X", "Y" or "Y2")
		/// </summary>
		string axisName;

		/// <summary>
		/// Set by ApplyThreeDOffset when the 3D depth moves this axis off its edge; GetOffset then
		/// subtracts the rounded depth delta, and the tick and label drawing adds it back.
		/// </summary>
		bool isThreeDShifted;
		/// <summary>
		/// With autoCross off and a 3D depth of 0, the axis is drawn where crossValue falls on the
		/// paired axis instead of at the plot edge.
		/// </summary>
		bool autoCross = true;
		double crossValue;

		/// <summary>
		/// number of major tick marks
		/// </summary>
		int majorTickCount;
		/// <summary>
		/// Size that LayoutAxisRect worked out for a crossed axis; Draw copies it back into m_size
		/// before moving the axis to the cross position.
		/// </summary>
		Size crossSize = Size.Empty;
		/// <summary>
		/// Size taken by the axis title before the axis is laid out
		/// </summary>
		Size titleSize = Size.Empty;
		/// <summary>
		/// font used for the pi symbol in polar annotations
		/// </summary>
		Font symbolFont;
		/// <summary>
		/// Location and size saved before ApplyThreeDOffset shrinks the axis, so Draw can still
		/// place a title that no longer fits on the shortened axis.
		/// </summary>
		Point unshiftedLocation;
		Size unshiftedSize;
		/// <summary>
		/// largest marker size of the value labels
		/// </summary>
		int markerExtent;
		/// <summary>
		/// Scroll bar bound to this axis; while it is visible, SetMinimum and SetMaximum move the
		/// scroll position instead of the stored range.
		/// </summary>
		AxisScrollBar scrollBar;
		/// <summary>
		/// Use to determine whether mouse events should be trapped to move ValueLabels markers
		/// 0: no movable ValueLabel are present on the axis
		/// >0: at least one movable ValueLabel is present - mouse events are trapped
		/// </summary>
		int movableLabelCount;
		/// <summary>
		/// The ValueLabel being dragged with the mouse
		/// </summary>
		ValueLabel draggedLabel;
		/// <summary>
		/// Bounds of the tick labels from the last rectangular layout; GetBounds merges them with
		/// the axis rectangle along the axis direction.
		/// </summary>
		Rectangle labelRect = Rectangle.Empty;
		/// <summary>
		/// Screen coordinates of the reversible drag line last drawn; both are empty when none is
		/// on screen. Drawing the same reversible line a second time erases it.
		/// </summary>
		Point dragLineStart = Point.Empty;
		Point dragLineEnd = Point.Empty;
		/// <summary>
		/// the last position of the mouse
		/// It is determined while dragging a ValueLabel in order to minimize redrawing
		/// </summary>
		int lastDragPosition;
		/// <summary>
		/// Extra pixels added to the label bounds when a visible scroll bar is centred between the
		/// labels and the title.
		/// </summary>
		int scrollBarGap = 2;
		#endregion

		#region Constructor

		/// <summary>
		/// Builds an axis with no owner, default style, grids or scroll bar; only the fields set by
		/// Initialize are prepared.
		/// </summary>
		internal ChartAxis() : base()
		{
			Initialize();
		}

		internal ChartAxis(AxisIdEnum whichAxis)
		{
			axisId = whichAxis;

			Initialize();
		}

		/// <summary>
		/// Axis Constructor
		/// </summary>
		public ChartAxis(baseChartStyle style, PlotAxesArea owner, AxisIdEnum whichAxis)
			: base(style, (iChartRect)owner)
		{
			// The axis paints no border of its own; its line, ticks and labels are drawn by
			// DrawRectAxis or DrawCircularAxis.
			this.m_ChartStyle.Border.BorderStyle = C1ChartBase.BorderStyleEnum.None;
			axisId = whichAxis;
			AxisIdEnum id = whichAxis;

			// Each id sets the default title orientation and the side the axis starts on: X at the
			// bottom with an upright title, Y on the left turned 270 degrees, Y2 on the right
			// turned 90. Any other id keeps the style defaults and compass.
			switch (id)
			{
				case AxisIdEnum.X:
					this.m_ChartStyle.Rotation = C1.Util.Styles.RotationEnum.Rotate0;
					this.m_ChartStyle.HorizontalAlignment = C1.Util.Styles.AlignHorzEnum.Center;
					this.m_ChartStyle.VerticalAlignment = C1.Util.Styles.AlignVertEnum.Bottom;
					this.m_compass = BaseCompassEnum.South;
					this.m_gPointZ = 6;
					this.axisName = "X";
					break;

				case AxisIdEnum.Y:
					this.m_ChartStyle.Rotation = C1.Util.Styles.RotationEnum.Rotate270;
					this.m_ChartStyle.HorizontalAlignment = C1.Util.Styles.AlignHorzEnum.Near;
					this.m_ChartStyle.VerticalAlignment = C1.Util.Styles.AlignVertEnum.Center;
					this.m_compass = BaseCompassEnum.West;
					this.m_gPointZ = 7;
					this.axisName = "Y";
					break;

				case AxisIdEnum.Y2:
					this.m_ChartStyle.Rotation = C1.Util.Styles.RotationEnum.Rotate90;
					this.m_ChartStyle.HorizontalAlignment = C1.Util.Styles.AlignHorzEnum.Far;
					this.m_ChartStyle.VerticalAlignment = C1.Util.Styles.AlignVertEnum.Center;
					this.m_compass = BaseCompassEnum.East;
					this.m_gPointZ = 8;
					this.axisName = "Y2";
					break;
			}

			// Grids and value labels get this axis as their change owner, so edits to them travel
			// through NotifyChanges to the axes area.
			this.majorGrid = new ChartGridStyle((iNotifyChanges)this);
			this.minorGrid = new ChartGridStyle((iNotifyChanges)this);
			this.valueLabels = new ValueLabelsCollection((iNotifyChanges)this);
			this.m_visible = true;

			// Create the axis scroll bar:
			this.scrollBar = new AxisScrollBar();
			// GetChart resolves the chart through the owner just set by the base constructor;
			// without an axes area it returns null.
			this.scrollBar.Parent = this.GetChart();
			this.scrollBar.Axis = this;
		}

		#endregion


		#region Interface Implementations

		/// <summary>
		/// Changes are forwarded to the owning axes area; an axis without an owner drops the
		/// notification.
		/// </summary>
		public override void NotifyChanges()
		{
			if (this.GetAxesArea() != null)
				this.GetAxesArea().NotifyChanges();
		}

		/// <summary>
		/// The explicit interface member sends grid and value label notifications down the same
		/// path as the axis's own.
		/// </summary>
		void iNotifyChanges.NotifyChanges()
		{
			this.NotifyChanges();
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Copies every range, unit, style and layout setting from source. The grids and the scroll
		/// bar are taken from source and pointed at this axis as their owner. The mouse state is
		/// set to 0 first, which unhooks the chart mouse handlers if any were attached, then set to
		/// the count of movable labels, so the handlers end up attached once when at least one
		/// label can be dragged.
		/// </summary>
		internal void CopyFrom(ChartAxis source)
		{
			base.Assign(source);

			this.plotRect = source.plotRect;
			this.lineWidth = source.lineWidth;
			this.isReversed = source.isReversed;
			this.showMode = source.showMode;
			this.autoMaximum = source.autoMaximum;
			this.autoMinimum = source.autoMinimum;
			this.autoMajorUnit = source.autoMajorUnit;
			this.autoMinorUnit = source.autoMinorUnit;
			this.autoCompass = source.autoCompass;
			this.majorTickMarks = source.majorTickMarks;
			this.minorTickMarks = source.minorTickMarks;
			this.tickLabels = source.tickLabels;
			this.annotation = source.annotation;
			this.dataMinimum = source.dataMinimum;
			this.dataMaximum = source.dataMaximum;
			this.maximum = source.maximum;
			this.minimum = source.minimum;
			this.majorUnit = source.majorUnit;
			this.minorUnit = source.minorUnit;
			this.barBase = source.barBase;
			this.exponent = source.exponent;
			this.decimals = source.decimals;
			this.isVisibleAxis = source.isVisibleAxis;

			if (source.majorGrid != null)
			{
				this.majorGrid = source.majorGrid;
				this.majorGrid.SetOwner((iNotifyChanges)this);
			}

			if (source.minorGrid != null)
			{
				this.minorGrid = source.minorGrid;
				this.minorGrid.SetOwner((iNotifyChanges)this);
			}

			this.symbolFont = source.symbolFont;

			this.valueLabels.copyItems(source.valueLabels);
			this.annotationMethod = source.annotationMethod;
			this.isLogScale = source.isLogScale;

			this.logBase = source.logBase;

			this.autoCross = source.autoCross;
			this.crossValue = source.crossValue;

			if (source.scrollBar != null)
			{
				this.scrollBar = source.scrollBar;
				this.scrollBar.Axis = this;
				this.scrollBar.AttachToAxisChart();
			}
			else
			{
				this.scrollBar.Reset();
			}

			this.SetMouseState(0);
			int n = 0;
			foreach (ValueLabel vl in this.GetValueLabels())
			{
				if (vl.Moveable)
					n++;
			}
			this.SetMouseState(n);
		}

		#endregion

		#region helper properties

		/// <summary>
		/// True when any of the three axes shows a scroll bar; GetAnnotationBounds then keeps every
		/// axis label strip to the tick area thickness, so all axes line up.
		/// </summary>
		bool AnyScrollBarVisible()
		{
			return
				this.GetAxesArea().AxisX().GetScrollBar().IsVisible ||
				this.GetAxesArea().AxisY().GetScrollBar().IsVisible ||
				this.GetAxesArea().AxisY2().GetScrollBar().IsVisible;
		}

		private PlotAxesArea GetAxesArea()
		{
			// The double cast lets any owner through the compiler; an owner that is not a
			// PlotAxesArea throws InvalidCastException at run time, and a null owner gives null.
			return (PlotAxesArea)(object)this.m_owner;
		}

		internal C1Chart GetChart()
		{
			if (this.GetAxesArea() == null)
				return null;

			return this.GetAxesArea().GetOwnerChart();
		}

		private ChartGroups GetChartGroups()
		{
			if (this.GetAxesArea() == null || this.GetChart() == null)
				return null;

			return this.GetChart().ChartGroups;
		}

		/// <summary>
		/// Only the first chart group decides whether the axes are polar or radar.
		/// </summary>
		internal bool IsPolar()
		{
			return this.GetChartGroups()[0].ChartType == Chart2DTypeEnum.Polar;
		}

		internal bool IsRadar()
		{
			return this.GetChartGroups()[0].ChartType == Chart2DTypeEnum.Radar;
		}

		internal bool IsPolarOrRadar()
		{
			return this.IsPolar() || this.IsRadar();
		}

		internal bool IsCartesian()
		{
			return !this.IsPolarOrRadar();
		}

		internal bool IsXAxis()
		{
			return this.axisId == AxisIdEnum.X;
		}

		internal bool IsYAxis()
		{
			return this.axisId == AxisIdEnum.Y;
		}

		internal bool IsY2Axis()
		{
			return this.axisId == AxisIdEnum.Y2;
		}

		internal bool IsInverted()
		{
			return this.GetAxesArea().IsInverted();
		}

		internal ChartGroup GetChartGroup()
		{
			return this.GetChartGroups()[0];
		}

		/// <summary>
		/// Returns null for rectangular charts, so GetCircularStart, IsDegrees and GetCircularMax
		/// may only be called for polar or radar plots.
		/// </summary>
		internal Circular GetCircular()
		{
			Circular circular = null;

			if (this.IsPolar())
				circular = this.GetChartGroup().Polar;
			else if (this.IsRadar())
				circular = this.GetChartGroup().Radar;

			return circular;
		}

		internal double GetCircularStart()
		{
			return this.GetCircular().Start;
		}

		internal bool IsDegrees()
		{
			return this.GetCircular().Degrees;
		}

		internal double GetCircularMax()
		{
			return this.GetCircular()._circularMax;
		}
		#endregion

		/// <summary>
		/// On an inverted chart the axis runs vertically, so its length is the height; otherwise it
		/// is the width.
		/// </summary>
		internal int GetLength()
		{
			if (this.IsInverted())
				return this._height;
			else
				return this._width;
		}

		internal void SetLength(int length)
		{
			if (this.IsInverted())
				this._height = length;
			else
				this._width = length;
		}

		/// <summary>
		/// Used by IsShown in automatic mode: the axis is shown for area charts and for filled
		/// radar charts.
		/// </summary>
		internal bool IsFilledArea()
		{
			return
				(this.GetChartGroups().HasChartType(Chart2DTypeEnum.Area)) ||
				(this.GetChartGroups().HasChartType(Chart2DTypeEnum.Radar) && this.GetChartGroups()[0].Radar.Filled);
		}

		/// <summary>
		/// The range is computed right away with no Graphics, so ComputeUnits has to create its own
		/// or fall back to a single major unit.
		/// </summary>
		internal void SetOwner(PlotAxesArea owner)
		{
			base.SetOwnerRect((iChartRect)owner);
			this.ComputeRange((Graphics)null);
		}

		internal C1.Util.Styles.RotationEnum GetRotation()
		{
			return this.m_ChartStyle.Rotation;
		}

		internal void SetRotation(C1.Util.Styles.RotationEnum rotation)
		{
			this.m_ChartStyle.Rotation = rotation;
		}

		/// <summary>
		/// Y and Y2 are both paired with X, while X is always paired with Y and never with Y2.
		/// </summary>
		internal ChartAxis GetPairedAxis()
		{
			if (this.IsXAxis())
				return this.GetAxesArea().AxisY();
			else
				return this.GetAxesArea().AxisX();
		}

		/// <summary>
		/// A base at or below 1, or exactly e, uses natural logs; base 10 turns 1000 into 3.
		/// ComputeExpValue below is the exact inverse, so both must keep the same base test.
		/// </summary>
		internal double ComputeLogValue(double value)
		{
			if (this.logBase <= 1.0 || this.logBase == Math.E)
				return Math.Log(value);
			else
				return Math.Log(value, this.logBase);
		}

		internal double ComputeExpValue(double value)
		{
			if (this.logBase <= 1.0 || this.logBase == Math.E)
				return Math.Exp(value);
			else
				return Math.Pow(this.logBase, value);
		}

		/// <summary>
		/// The base that one log step stands for: e when the stored base is 1 or less, else the
		/// stored base.
		/// </summary>
		internal double GetEffectiveLogBase()
		{
			if (this.logBase <= 1.0)
				return Math.E;
			else
				return this.logBase;
		}

		/// <summary>
		/// The Log base used in Logarithmic axis drawing, ranges from 0 to float.MaxValue
		/// </summary>
		public double GetLogBase()
		{
			return this.logBase;
		}

		/// <summary>
		/// The Log base used in Logarithmic axis drawing, ranges from 0 to float.MaxValue
		/// </summary>
		public void SetLogBase(double value)
		{
			// Accepts 0 through float.MaxValue inclusive; values from 0 to 1 all behave as natural
			// logs. The range is computed again only when the axis has an owner.
			if (value < 0.0 || value > float.MaxValue)
			{
				throw new Exception(C1.Util.Localization.ControlLocalizer.GetString(
					"Any value in the range 0 <= value <= float.MaxValue can be specified.  Less than or equal to 1 specifies natural logs."));
			}

			this.logBase = value;

			if (this.m_owner != null)
				this.ComputeRange((Graphics)null);

			this.NotifyChanges();
		}

		/// <summary>
		/// Only bar groups give padding: the longest point count among non-excluded series sets the
		/// spacing. With 0..10, 5 points and ClusterWidth 80, padding is 10 / 5 * 80 * 0.0125 = 2.
		/// A single point gives range * 0.0125, and an exact 0..1 range first has its minimum moved
		/// to -1, so the padding becomes 0.025. Any other group gives 0.
		/// </summary>
		private double GetBarPadding(ChartGroup group)
		{
			int i = 0;

			if (group.ChartType == Chart2DTypeEnum.Bar)
			{
				for (int j = 0; j < group.ChartData.SeriesList.Count; j++)
				{
					if (group.ChartData[j].Display != SeriesDisplayEnum.Exclude && i < group.ChartData[j].PointData.Length)
						i = group.ChartData[j].PointData.Length;
				}
			}

			if (i > 1)
				return (this.maximum - this.minimum) / i * group.Bar.ClusterWidth * 0.0125;
			else if (i == 1)
			{
				if (this.minimum == 0 && this.maximum == 1)
					this.minimum = -1;

				return (this.maximum - this.minimum) * 0.0125;
			}

			return 0.0;
		}

		#region range calculation

		/// <summary>
		/// Value label axes are never time axes; every format outside the numeric list counts as a
		/// date or time format.
		/// </summary>
		private bool UsesTimeFormat()
		{
			if (this.UsesValueLabels())
				return false;

			switch (this.GetAnnotationFormat())
			{
				case FormatEnum.NumericManual:
				case FormatEnum.NumericCurrency:
				case FormatEnum.NumericGeneral:
				case FormatEnum.NumericExponential:
				case FormatEnum.NumericPercentage:
				case FormatEnum.NumericRoundtrip:
				case FormatEnum.NumericHexadecimal:
					return false;
			}

			return true;
		}

		/// <summary>
		/// Picks the major and minor tick units from how many labels of the measured width fit on
		/// the axis; timeFormat marks time formatting, format is its format string and timeUnit the
		/// smallest time unit.
		/// </summary>
		private void ComputeUnits(Graphics g, bool timeFormat, string format, double timeUnit)
		{
			// Nothing is done when both units are manual.
			if (this.autoMajorUnit || this.autoMinorUnit)
			{
				// A manual major unit with an automatic minor unit needs no measuring: the minor
				// unit is simply half the major.
				if (!this.autoMajorUnit)
				{
					this.minorUnit = this.majorUnit / 2.0;
					return;
				}

				// the first attempt at an interval is the diff between the max and the min:
				double range = this.maximum - this.minimum;
				// Graphics created here must be disposed here; a Graphics passed in by the caller
				// is left alone.
				bool ownsGraphics = false;

				if (g == null)
				{
					if (this.GetChart() != null)
					{
						// Any exception from CreateGraphics leaves g null, which leads to the
						// no-measure path below.
						try
						{
							g = this.GetChart().CreateGraphics();
						}
						catch
						{
							g = null;
						}

						if (g != null)
							ownsGraphics = true;
					}
				}

				if (g == null)
				{
					// Without a Graphics nothing can be measured, so one major unit spans the
					// whole range.
					this.majorUnit = (range);
				}
				else
				{
					SizeF maxSize;
					SizeF minSize;

					if (timeFormat)
					{
						maxSize = g.MeasureString(this.annotation.getAnnoFormatString(this.maximum, this.isLogScale ? this.logBase : -1), this.m_ChartStyle.Font);
						minSize = g.MeasureString(this.annotation.getAnnoFormatString(this.minimum, this.isLogScale ? this.logBase : -1), this.m_ChartStyle.Font);
					}
					else
					{
						// Labels are measured after rounding to one digit more than the range's
						// magnitude; Math.Round accepts 0 to 15 digits only, so any other count
						// falls back to 0.
						int digits = ChartMath.DecimalsOfMagnitude(range) + 1;
						if (digits < 0 || digits > 15)
							digits = 0;

						if (this.scrollBar.IsVisible)
						{
							// With the scroll bar shown, the measured values are pulled in from
							// each end by range / 100 * e; a range of 100 measures at about 2.72
							// inside each bound.
							var margin = range / 100 * Math.E;
							maxSize = g.MeasureString(this.annotation.getAnnoFormatString(System.Math.Round(this.maximum - margin, digits)), this.m_ChartStyle.Font);
							minSize = g.MeasureString(this.annotation.getAnnoFormatString(System.Math.Round(this.minimum + margin, digits)), this.m_ChartStyle.Font);
						}
						else
						{
							maxSize = g.MeasureString(this.annotation.getAnnoFormatString(System.Math.Round(this.maximum, digits)), this.m_ChartStyle.Font);
							minSize = g.MeasureString(this.annotation.getAnnoFormatString(System.Math.Round(this.minimum, digits)), this.m_ChartStyle.Font);
						}
					}

					// The owned Graphics is released as soon as the two sizes are known, before
					// the arithmetic that follows.
					if (ownsGraphics)
					{
						g.Dispose();
						g = null;
						ownsGraphics = false;
					}

					// The wider and taller of the two end labels stand for every label.
					if (maxSize.Width < minSize.Width)
						maxSize.Width = minSize.Width;

					if (maxSize.Height < minSize.Height)
						maxSize.Height = minSize.Height;

					double angle;

					// Rotated labels take up the rotated box. Angles close to 90 swap width and
					// height; otherwise, at 45 degrees a 40x10 label becomes max(0.5*10*0.71,
					// 40*0.71) + 2, about 30.3 pixels each way.
					if (this.annotation.AnnotationRotation != 0)
					{
						angle = System.Math.Abs(this.annotation.AnnotationRotation % 180);
						minSize = maxSize;

						if (angle > 89 && angle < 91)
						{
							maxSize.Width = minSize.Height;
							maxSize.Height = minSize.Width;
						}
						else
						{
							angle = angle % 90;
							angle *= (System.Math.PI / 180);

							maxSize.Width = ((float)System.Math.Max((0.5 * minSize.Height * System.Math.Sin(angle)), (minSize.Width * System.Math.Cos(angle)))) + 2.0f;
							maxSize.Height = ((float)System.Math.Max((0.5 * minSize.Height * System.Math.Cos(angle)), (minSize.Width * System.Math.Sin(angle)))) + 2.0f;
						}
					}

					// here's how we can figure out how many labels fit:
					int count = 0;
					double fit = 0;

					// North and South axes lay labels along their width; 400 pixels of axis and
					// 50-pixel labels give 8 labels. A zero label size makes the quotient
					// infinite, and it is treated as no fit.
					if (!this.IsHorizontalCompass())
					{
						fit = (double)(this.m_size.Width / maxSize.Width);

						if (double.IsInfinity(fit))
							count = 0;
						else
							count = ChartMath.RoundToPixel(fit);
					}
					else
					{
						fit = (double)(this.m_size.Height / maxSize.Height);

						if (double.IsInfinity(fit))
							count = 0;
						else
							count = ChartMath.RoundToPixel(fit);
					}

					// fit is reset to the whole range so that the no-fit branch below uses a
					// single major unit.
					fit = range;

					// if must be some sort of non-zero value:
					if (count > 0)
					{
						// range becomes the value span one label may occupy; the major unit chosen
						// below must not be smaller.
						range /= count;

						if (timeFormat)
						{
							// Time axes never step below the format's smallest unit; otherwise
							// DateAxisMath picks a date step for the span.
							if (range < timeUnit)
								majorUnit = timeUnit;
							else
								majorUnit = C1ChartBase.DateAxisMath.GetDateStep(range, (C1ChartBase.AnnotationFormatEnum)this.GetAnnotationFormat(), format);
						}
						else
						{
							decimals = (ChartMath.DecimalsOfMagnitude(range));
							// Candidates are tried in order and each is replaced only while it is
							// still below the per-label span; NiceNumber is the last resort and is
							// taken as it comes.
							fit = (ChartMath.RoundToPower((2 * range), -exponent, true));

							if (fit < range)
							{
								fit = (ChartMath.RoundToPower((range), (-exponent + 1), false));
							}

							if (fit < range)
							{
								fit = (ChartMath.NiceNumber(range));
							}

							if (this.autoMajorUnit)
								majorUnit = fit;
						}
					}
					else if (this.autoMajorUnit)
					{
						majorUnit = fit;
					}
				}

				// The automatic minor unit is always half of whatever major unit resulted, manual
				// or automatic.
				if (this.autoMinorUnit)
					minorUnit = majorUnit / 2.0;
			}
		}

		/// <summary>
		/// Computes minimum, maximum and tick units for a rectangular axis, or hands off to
		/// ComputeCircularRange for polar and radar charts; g may be null.
		/// </summary>
		internal void ComputeRange(Graphics g)
		{
			// Polar and radar axes follow their own rules in ComputeCircularRange.
			if (this.IsPolarOrRadar())
			{
				this.ComputeCircularRange(g);
				return;
			}

			bool timeFormat = this.UsesTimeFormat();
			bool labelled = this.UsesValueLabels();

			// barBase is cleared on every pass and set again only when bar, high-low or candle
			// padding moves the minimum.
			this.barBase = double.NaN;
			this.dataMinimum = this.GetDataMaximum();
			this.dataMaximum = this.GetDataMinimum();

			// A non-positive bound cannot be taken on a log axis, so that bound is switched back
			// to automatic.
			if (this.isLogScale)
			{
				if (this.minimum <= 0)
					this.autoMinimum = true;
				if (this.maximum <= 0)
					this.autoMaximum = true;
			}

			if (this.autoMaximum && (this.dataMinimum != double.MinValue))
				this.maximum = (this.dataMinimum);
			if (this.autoMinimum && (this.dataMaximum != double.MaxValue))
				this.minimum = (this.dataMaximum);

			// A flat range is widened: data all at 5 gives 4..6, while data all at 0 gives 0..1
			// because a zero minimum is not lowered. Log axes are widened further down instead.
			if (this.maximum == this.minimum && !this.isLogScale)
			{
				if (this.minimum != 0)
					this.minimum--;
				this.maximum++;
			}

			double range = this.maximum - this.minimum;

			double timeUnit = 0;
			string format = null;

			// The default format string is cleared each pass and set only for a DateManual axis
			// without its own format, from the current range.
			this.annotation.DefaultAnnoFormatString = "";
			if (timeFormat)
			{
				format = this.GetAnnotationFormatString();

				if (this.GetAnnotationFormat() == FormatEnum.DateManual)
				{
					if (format.Length == 0)
					{
						format = C1ChartBase.DateAxisMath.GetDateFormat(this.maximum, this.minimum);
						this.annotation.DefaultAnnoFormatString = format;
					}
				}

				// Date step for a zero span, that is, the smallest step of the format; bounds are
				// rounded to it and ComputeUnits never goes below it.
				timeUnit = C1ChartBase.DateAxisMath.GetDateStep(0, (C1ChartBase.AnnotationFormatEnum)this.GetAnnotationFormat(), format);
			}

			// exponent drives the rounding of bounds and tick values; decimals starts from the
			// same magnitude and may be raised later.
			this.exponent = ChartMath.DecimalsOfMagnitude(range);
			this.decimals = this.exponent;

			if (this.autoMaximum)
			{
				if (this.isLogScale)
				{
					// A log maximum rises to the next whole power: with base 10, 350 gives log
					// 2.54, ceiling 3, so 1000.
					this.maximum = (this.ComputeExpValue(System.Math.Ceiling(this.ComputeLogValue(this.maximum))));
				}
				else if (timeFormat)
				{
					var rounded = C1ChartBase.DateAxisMath.RoundDate(this.maximum, timeUnit, true);

					// If RoundDate came out below the maximum, one more step is added so the bound
					// still covers the data.
					if (rounded < this.maximum)
						this.maximum = rounded + timeUnit;
					else
						this.maximum = (rounded);
				}
				else
				{
					var val = ChartMath.RoundUpToPower(-exponent, this.maximum);

					// An infinite or NaN rounding result is ignored and the bound stays unrounded.
					if (!double.IsInfinity(val) && !double.IsNaN(val))
						this.maximum = (val);
				}
			}

			if (this.autoMinimum)
			{
				if (this.isLogScale)
				{
					// A log minimum falls to the whole power below: with base 10, 35 gives log
					// 1.54, floor 1, so 10.
					this.minimum = (this.ComputeExpValue(System.Math.Floor(this.ComputeLogValue(this.minimum))));
				}
				else if (timeFormat)
				{
					var rounded = C1ChartBase.DateAxisMath.RoundDate(this.minimum, timeUnit, false);

					if (rounded > this.minimum)
						this.minimum = rounded - timeUnit;
					else
						this.minimum = (rounded);
				}
				else
				{
					var val = ChartMath.RoundDownToPower(-exponent, this.minimum);

					if (!double.IsInfinity(val) && !double.IsNaN(val))
						this.minimum = (val);
				}
			}

			// On a log axis a flat range is widened by one factor each way, so 100..100 with base
			// 10 becomes 10..1000; automatic units are one factor for major ticks and 1 for minor.
			if (this.isLogScale)
			{
				if (this.maximum == this.minimum)
				{
					this.maximum *= this.GetEffectiveLogBase();
					this.minimum /= this.GetEffectiveLogBase();
				}
				if (this.autoMajorUnit)
					this.majorUnit = (this.GetEffectiveLogBase());
				if (this.autoMinorUnit)
					this.minorUnit = (1);
			}
			else if (this.autoMajorUnit || this.autoMinorUnit)
			{
				range = this.maximum - this.minimum;
				// ComputeUnits reads the rounded bounds and writes majorUnit, minorUnit and
				// decimals.
				this.ComputeUnits(g, timeFormat, format, timeUnit); // note: majorUnit will change during these calcs if it's auto

				if (this.autoMaximum && this.majorUnit != 0 && !timeFormat && !labelled)
				{
					// An automatic maximum is pushed up to a multiple of the major unit: 47 with
					// unit 10 leaves a remainder of 7 and becomes 50. The cast to long truncates
					// toward zero.
					range = (this.maximum - (long)(this.maximum / this.majorUnit) * this.majorUnit);
					if (range != 0)
					{
						this.maximum += this.majorUnit - range;
						this.maximum = (ChartMath.RoundUpToPower(-this.exponent, this.maximum));
					}
				}
				if (this.autoMinimum && this.majorUnit != 0 && !timeFormat && !labelled)
				{
					// An automatic minimum is pushed down to a multiple of the unit: 13 with unit
					// 5 becomes 10, and -13 gives a remainder of -3, adjusted to 2, so it becomes
					// -15. Time and value label axes skip both snaps.
					range = (this.minimum - (long)(this.minimum / this.majorUnit) * this.majorUnit);
					if (range != 0)
					{
						if (range < 0)
							range += this.majorUnit;

						this.minimum = (this.minimum - System.Math.Abs(range));
						this.minimum = (ChartMath.RoundDownToPower(-this.exponent, this.minimum));
					}
				}
			}

			// Bar charts on a linear X axis get padding from both chart groups. Zero padding means
			// one minor unit; otherwise a minor unit smaller than the padding floors it to whole
			// minor units, so 2.7 with minor unit 1 becomes 2. Only automatic bounds are padded,
			// and the units are computed again for the wider range.
			if (this.IsXAxis() && !this.isLogScale)
			{
				if (this.GetChartGroups().HasChartType(Chart2DTypeEnum.Bar))
				{
					var padding = System.Math.Max(
						this.GetBarPadding(this.GetChartGroups()[0]),
						this.GetBarPadding(this.GetChartGroups()[1])
						);

					if (padding == 0)
						padding = minorUnit;
					else if ((minorUnit < padding) && (minorUnit != 0))
						padding = System.Math.Floor(padding / minorUnit) * minorUnit;

					// ADD PADDING:
					if (this.autoMinimum)
					{
						this.barBase = this.minimum;
						this.minimum = (this.minimum - padding);
					}
					if (this.autoMaximum)
						this.maximum = (this.maximum + padding);
					this.ComputeUnits(g, timeFormat, format, timeUnit);
				}
				else if (this.GetChartGroups().HasChartType(Chart2DTypeEnum.HiLoOpenClose) || this.GetChartGroups().HasChartType(Chart2DTypeEnum.Candle))
				{
					// High-low and candle charts pad each automatic end by one minor unit so the
					// end bars are not cut by the axis.
					if (this.autoMinimum)
					{
						this.barBase = this.minimum;
						this.minimum = (this.minimum - this.minorUnit);
					}

					if (this.autoMaximum)
						this.maximum = (this.maximum + this.minorUnit);
					this.ComputeUnits(g, timeFormat, format, timeUnit);
				}
			}
			else if (this.IsXAxis() && this.isLogScale)
			{
				if (this.autoMaximum || this.autoMinimum)
				{
					if (this.GetChartGroups().HasChartType(Chart2DTypeEnum.Bar))
					{
						if (this.autoMaximum)
						{
							// dataMinimum holds the data maximum here. If it plus one factor's
							// share of the bound reaches the bound, another factor is added: data
							// top 95 under a bound of 100 with base 10 gives 105 >= 100, so the
							// bound becomes 1000. dataMaximum, the data minimum, is tested the
							// same way for the lower bound.
							if (this.dataMinimum + (this.maximum / this.GetEffectiveLogBase()) >= this.maximum)
								this.maximum *= this.GetEffectiveLogBase();
						}

						if (this.autoMinimum)
						{
							if (this.dataMaximum - (this.minimum / this.GetEffectiveLogBase()) <= minimum)
								this.minimum /= this.GetEffectiveLogBase();
						}
					}
				}
			}
			else if (!this.IsXAxis() && this.autoMinimum && this.GetChartGroups().HasChartType(Chart2DTypeEnum.Histogram))
			{
				// The Y axis follows group 0 and Y2 follows group 1. A positive automatic minimum
				// under a histogram drops by one major unit but not below zero: 20 with unit 10
				// gives 10, and 5 gives 0.
				if (
					(this.IsYAxis() && ((object)this.GetChartGroups()[0].ChartType).Equals(Chart2DTypeEnum.Histogram)) ||
					(this.IsY2Axis() && ((object)this.GetChartGroups()[1].ChartType).Equals(Chart2DTypeEnum.Histogram))
					)
				{
					if (this.minimum > 0)
					{
						if ((this.minimum - this.majorUnit) > 0)
							this.minimum = (this.minimum - this.majorUnit);
						else
							this.minimum = 0;
					}
				}
			}

			// update exponent for max and min:
			if (!this.autoMajorUnit && !this.autoMinorUnit)
			{
				// With both units manual, decimals is raised to cover the digits of the range and
				// of the major unit, so labels show enough places.
				int digits = ChartMath.DecimalsOfMagnitude(this.maximum - this.minimum);

				if (this.decimals < digits)
					this.decimals = digits;

				digits = ChartMath.DecimalsOfMagnitude(this.majorUnit);

				if (this.decimals < digits)
					this.decimals = digits;
			}
		}


		private void ComputeCircularRange(Graphics g)
		{
			bool xAxis = this.IsXAxis();

			this.barBase = double.NaN;
			this.dataMinimum = this.GetDataMaximum();
			this.dataMaximum = this.GetDataMinimum();
			// The polar angle axis always spans 0 to a full turn, whatever the data.
			if (xAxis && this.IsPolar())
			{
				this.maximum = this.GetCircularMax();
				this.minimum = 0;
			}
			else
			{
				if (this.autoMaximum)
				{
					// The radius axis reaches the farthest value from the centre: data from -30 to
					// 20 gives a maximum of 30.
					this.maximum = this.dataMinimum;
					if (System.Math.Abs(this.dataMaximum) > this.maximum)
						this.maximum = System.Math.Abs(this.dataMaximum);
				}
				if (this.autoMinimum)
				{
					// A negative data minimum puts the centre at 0.
					if (this.dataMaximum >= 0)
						this.minimum = (this.dataMaximum);
					else
						this.minimum = (0);
				}
			}

			double range = this.maximum - this.minimum;
			this.exponent = ChartMath.DecimalsOfMagnitude(range);

			// Only the radius axis rounds its bounds; the angle axis keeps an exact turn.
			if (!xAxis)
			{
				if (this.autoMaximum)
					this.maximum = (ChartMath.RoundUpToPower(-exponent, this.maximum));
				if (this.autoMinimum)
					this.minimum = (ChartMath.RoundDownToPower(-exponent, this.minimum));
			}

			if (this.autoMajorUnit || this.autoMinorUnit)
			{
				bool ownsGraphics = false;

				if (g == null && this.GetChart() != null)
				{
					g = this.GetChart().CreateGraphics();
					if (g != null)
						ownsGraphics = true;
				}

				if (g == null)
				{
					this.majorUnit = (range);
				}
				else
				{
					SizeF maxSize = SizeF.Empty;
					SizeF minSize = SizeF.Empty;

					// Without tick labels, a fixed 8x8 size stands in for the measured text.
					if (!this.tickLabels.Equals(TickLabelsEnum.None))
					{
						maxSize = g.MeasureString(this.annotation.getAnnoFormatString(this.maximum), this.m_ChartStyle.Font);
						minSize = g.MeasureString(this.annotation.getAnnoFormatString(this.minimum), this.m_ChartStyle.Font);
					}
					else
					{
						maxSize = new SizeF(8, 8);
						minSize = new SizeF(8, 8);
					}

					if (ownsGraphics)
					{
						g.Dispose();
						g = null;
						ownsGraphics = false;
					}

					if (maxSize.Width < minSize.Width)
						maxSize.Width = minSize.Width;

					if (maxSize.Height < minSize.Height)
						maxSize.Height = minSize.Height;

					double unit = range;

					// count is how many labels stack across the plot's height.
					int count = ChartMath.RoundToPixel(this.plotRect.Height / maxSize.Height);

					if (count > 0)
					{
						if (xAxis)
						{
							int[] steps = null;

							// The angle axis takes the first table entry not above count and turns
							// it into (entry - 1) * 2 divisions: count 10 picks 7, giving 12
							// divisions, 30 degrees each on a full turn. A count below 3 reaches
							// the 0 entry, gives -2, and the turn is not divided.
							if (this.IsDegrees())
								steps = new int[] { 19, 13, 7, 5, 3, 0 };
							else if (this.IsPiRatio())
								steps = new int[] { 9, 5, 3, 0 };

							if (steps != null)
							{
								int i = 0;
								for (; i < steps.Length; i++)
								{
									if (count >= steps[i])
										break;
								}

								count = ((steps[i] - 1) * 2);
							}
							else
							{
								// Without a step table, count is capped at 5 unless the width fits
								// more, then doubled after subtracting one; results of 6 or more
								// are cut to a multiple of 4 and capped at 36. A count of 4 gives
								// 6, trimmed to 4; a count of 5 gives 8.
								if (count > 5)
								{
									count = 5;
									int widthCount = ChartMath.RoundToPixel(this.plotRect.Width / maxSize.Width);
									if (widthCount > 5)
										count = widthCount;
								}

								count = count - 1;
								count *= 2;
								if (count >= 6 && count % 4 != 0)
									count -= 2;
								if (count > 36)
									count = 36;
							}
						}
						else
						{
							// Side-mounted radius axes measure across the width; either way a
							// quarter of the fitted count is used.
							if (this.m_compass == BaseCompassEnum.East || this.m_compass == BaseCompassEnum.West)
								count = ChartMath.RoundToPixel(this.plotRect.Width / maxSize.Width);

							count /= 4;
						}

						if (count > 0)
							range /= count;

						if (xAxis)
						{
							unit = range;
							// Angle units are an exact fraction of the turn with 6 decimals;
							// radius units use the same candidate chain as ComputeUnits.
							this.decimals = 6;
						}
						else
						{
							decimals = (ChartMath.DecimalsOfMagnitude(range));
							unit = (ChartMath.RoundToPower((2 * range), -exponent, true));

							if (unit < range)
							{
								unit = (ChartMath.RoundToPower((range), (-exponent + 1), false));
							}

							if (unit < range)
							{
								unit = (ChartMath.NiceNumber(range));
							}
						}

						if (this.autoMajorUnit)
							this.majorUnit = (unit);
					}
				}

				if (this.autoMinorUnit)
					this.minorUnit = this.majorUnit / 2.0;
			}
		}

		internal bool IsVisibleAxis()
		{
			// False when the last AutoPosition found no data for the axis, even if the axis itself
			// is visible.
			return this.isVisibleAxis && this.Visible;
		}

		/// <summary>
		/// Folds value into the running extreme; isMaximum picks the maximum. NaN and hole values are
		/// skipped, and on a rectangular log axis non-positive values never start or lower the
		/// minimum.
		/// </summary>
		private double UpdateExtreme(ChartGroup group, double extreme, double value, bool isMaximum)
		{
			if (!Double.IsNaN(value) && !group.ChartData.IsHole(value))
			{
				// A NaN extreme means no value has been taken yet; on a rectangular log axis the
				// first value taken must be positive.
				if (Double.IsNaN(extreme))
				{
					if (this.isLogScale && this.IsCartesian())
					{
						if (value > 0)
							extreme = value;
					}
					else
					{
						extreme = value;
					}
				}
				else if (isMaximum)
				{
					if (value > extreme)
						extreme = value;
				}
				else if (value < extreme)
				{
					// On a rectangular log axis only a positive value may lower the minimum.
					if (this.isLogScale && this.IsCartesian())
					{
						if (value > 0)
							extreme = value;
					}
					else
					{
						extreme = value;
					}
				}
			}

			return extreme;
		}

		/// <summary>
		/// Returns the data maximum (isMaximum true) or minimum for this axis; extremes for all axes are
		/// worked out once and cached in the axes area layout until it is reset to null.
		/// </summary>
		private double GetDataExtreme(bool isMaximum)
		{
			double value = double.NaN;

			ChartGroup group;
			// The extremes of all three axes are worked out once and kept in the axes area;
			// SetLogScale resets that cache to null so the next call rebuilds it.
			AxisDataExtremes extremes = this.GetAxesArea().layout;

			if (extremes == null)
			{
				extremes = new AxisDataExtremes();
				this.GetAxesArea().layout = extremes;

				int count = this.GetChartGroups().Count;

				for (int groupIndex = 0; groupIndex < count; groupIndex++)
				{
					group = this.GetChartGroups()[(groupIndex)];

					// Only groups of an axis type feed the extremes.
					if (group.isAxisType)
					{
						ChartData data = group.ChartData;
						double maxX = 0;
						double minX = 0;
						double maxY = 0;
						double minY = 0;

						// A group reads log-aware extremes when this axis, the X axis, or the
						// group's own Y axis (Y for group 0, Y2 for the rest) is logarithmic.
						bool logScale = this.isLogScale;

						if (!logScale)
						{
							if (groupIndex == 0)
								logScale = this.GetAxesArea().AxisX().GetLogScale() || this.GetAxesArea().AxisY().GetLogScale();
							else
								logScale = this.GetAxesArea().AxisX().GetLogScale() || this.GetAxesArea().AxisY2().GetLogScale();
						}

						if (logScale && this.IsCartesian())
						{
							if (groupIndex == 0)
								data.GetExtremes(ref maxX, ref minX, ref maxY, ref minY, this.GetAxesArea().AxisX().GetLogScale(), this.GetAxesArea().AxisY().GetLogScale());
							else
								data.GetExtremes(ref maxX, ref minX, ref maxY, ref minY, this.GetAxesArea().AxisX().GetLogScale(), this.GetAxesArea().AxisY2().GetLogScale());
						}
						else
							data.GetExtremes(ref maxX, ref minX, ref maxY, ref minY);

						if (group.ChartType == Chart2DTypeEnum.Gantt)
						{
							var seriesCount = group.ChartData.SeriesList.CountNonExcluded;

							// Gantt bars are widened by half a bar: Width 80 gives 0.4, and a
							// single series gives 0.5. With XValues the data range grows by that
							// much; otherwise X spans the series slots, so 3 series give
							// -0.4..2.4.
							double halfWidth = group.Gantt.Width / 200.0;
							if (seriesCount == 1)
								halfWidth = 0.5;

							if (group.Gantt.AxisLabelsSource == AxisLabelsSourceEnum.XValues)
							{
								maxX += halfWidth;
								minX -= halfWidth;
							}
							else
							{
								maxX = seriesCount - 1 + halfWidth;
								minX = -halfWidth;
							}

							// if the min == 0 then the bar will not be drawn
							// since its height is zero.  fix it!
							if (this.isLogScale && minX < 0)
								minX = 0.01 * maxX;
						}

						// X extremes accumulate across all groups.
						extremes.MaxX = this.UpdateExtreme(group, extremes.MaxX, maxX, true);
						extremes.MinX = this.UpdateExtreme(group, extremes.MinX, minX, false);

						// Crossed X extremes are replaced by 0..1.
						if (extremes.MinX > extremes.MaxX)
						{
							extremes.MinX = 0;
							extremes.MaxX = 1.0;
						}

						// Y extremes are overwritten rather than merged: group 0 sets Y and later
						// groups set Y2, the last one winning. A 100% stacked group spans 0..1, or
						// 0.01..1 on a log axis.
						if (groupIndex == 0)
						{
							if (group._is100PcStacked)
							{
								extremes.MaxY = (1);
								extremes.MinY = this.isLogScale ? 0.01 : 0;
							}
							else
							{
								extremes.MaxY = (maxY);
								extremes.MinY = (minY);
							}
						}
						else
						{
							if (group._is100PcStacked)
							{
								extremes.MaxY2 = (1);
								extremes.MinY2 = this.isLogScale ? 0.01 : 0;
							}
							else
							{
								extremes.MaxY2 = (maxY);
								extremes.MinY2 = (minY);
							}
						}
					}
				}
			}

			AxisIdEnum id = this.axisId;

			switch (id)
			{
				case AxisIdEnum.X:
					if (isMaximum)
						value = extremes.MaxX;
					else
						value = extremes.MinX;
					break;
				case AxisIdEnum.Y:
					if (isMaximum)
						value = extremes.MaxY;
					else
						value = extremes.MinY;
					break;
				case AxisIdEnum.Y2:
					if (isMaximum)
						value = extremes.MaxY2;
					else
						value = extremes.MinY2;
					break;
			}

			return value;
		}

		private double GetDataMaximum()
		{
			return this.GetDataExtreme(true);
		}

		private double GetDataMinimum()
		{
			return this.GetDataExtreme(false);
		}

		private PlotAxesArea GetOwnerArea()
		{
			return (PlotAxesArea)(object)this.m_owner;
		}

		#endregion

		#region  Methods

		protected override int GetContentWidth(Graphics g, int height)
		{
			return base.GetContentWidth(g, height);
		}

		protected override int GetContentHeight(Graphics g, int width)
		{
			var height = base.GetContentHeight(g, width);

			return height;
		}

		/// <summary>
		/// True when the axis sits on the left or right; it then runs vertically, so its length is
		/// the height and labels stack up and down.
		/// </summary>
		internal bool IsHorizontalCompass()
		{
			return this.m_compass == BaseCompassEnum.West || this.m_compass == BaseCompassEnum.East;
		}

		internal StringAlignment GetVerticalAlignment()
		{
			// Bottom maps to Near and Top to Far; anything else counts as Center.
			// SetVerticalAlignment below is the exact inverse.
			if (this.Style.VerticalAlignment == C1.Util.Styles.AlignVertEnum.Bottom)
				return StringAlignment.Near;
			else if (this.Style.VerticalAlignment == C1.Util.Styles.AlignVertEnum.Top)
				return StringAlignment.Far;
			else
				return StringAlignment.Center;
		}

		internal StringAlignment GetHorizontalAlignment()
		{
			if (this.Style.HorizontalAlignment == C1.Util.Styles.AlignHorzEnum.Near)
				return StringAlignment.Near;
			else if (this.Style.HorizontalAlignment == C1.Util.Styles.AlignHorzEnum.Far)
				return StringAlignment.Far;
			else
				return StringAlignment.Center;
		}

		internal void SetVerticalAlignment(StringAlignment alignment)
		{
			if (alignment == StringAlignment.Near)
				this.Style.VerticalAlignment = C1.Util.Styles.AlignVertEnum.Bottom;
			else if (alignment == StringAlignment.Far)
				this.Style.VerticalAlignment = C1.Util.Styles.AlignVertEnum.Top;
			else
				this.Style.VerticalAlignment = C1.Util.Styles.AlignVertEnum.Center;
		}

		internal void SetHorizontalAlignment(StringAlignment alignment)
		{
			if (alignment == StringAlignment.Near)
				this.Style.HorizontalAlignment = C1.Util.Styles.AlignHorzEnum.Near;
			else if (alignment == StringAlignment.Far)
				this.Style.HorizontalAlignment = C1.Util.Styles.AlignHorzEnum.Far;
			else
				this.Style.HorizontalAlignment = C1.Util.Styles.AlignHorzEnum.Center;
		}

		/// <summary>
		/// The alignment along the axis: vertical for side axes, horizontal for top and bottom
		/// ones.
		/// </summary>
		internal StringAlignment GetAlignment()
		{
			if (this.IsHorizontalCompass())
				return this.GetVerticalAlignment();
			else
				return this.GetHorizontalAlignment();
		}

		internal void SetAlignment(StringAlignment alignment)
		{
			if (this.IsHorizontalCompass())
				this.SetVerticalAlignment(alignment);
			else
				this.SetHorizontalAlignment(alignment);
		}

		internal void RotateNext()
		{
			// The rotation's integer value is used as its index in the enum's value list, wrapping
			// past the last value to the first.
			var values = (C1.Util.Styles.RotationEnum[])Enum.GetValues(typeof(C1.Util.Styles.RotationEnum));
			var i = (int)this.GetRotation();
			var length = values.Length;
			i = ++i % length;

			this.SetRotation(values[i]);
		}

		internal void RotatePrevious()
		{
			var values = (C1.Util.Styles.RotationEnum[])Enum.GetValues(typeof(C1.Util.Styles.RotationEnum));
			var i = (int)this.GetRotation();
			var length = values.Length;
			// Adding length before the modulo turns index -1 into the last value instead of a
			// negative index.
			i = (--i + length) % length;

			this.SetRotation(values[i]);
		}

		/// <summary>
		/// The axis moves between a top or bottom side and a side position: when inverted equals
		/// IsXAxis, North goes East and South goes West, otherwise East goes North and West goes
		/// South. Each branch calls SetAlignment while the old compass still holds, so it sets the
		/// cross-axis style property, and turns the rotation a step. Once the compass is written,
		/// the final SetAlignment puts the original along-axis alignment onto the new orientation.
		/// </summary>
		internal void ToggleCompass(bool inverted)
		{
			var compass = (CompassEnum)this.m_compass;
			StringAlignment alignment = this.GetAlignment();
			var previous = compass;

			if (inverted.Equals(this.IsXAxis()))
			{
				if (compass == CompassEnum.North)
				{
					compass = CompassEnum.East;
					this.SetAlignment(StringAlignment.Far);
					this.RotateNext();
				}
				else if (compass == CompassEnum.South)
				{
					compass = CompassEnum.West;
					this.SetAlignment(StringAlignment.Near);
					this.RotatePrevious();
				}
			}
			else
			{
				if (compass == CompassEnum.East)
				{
					compass = CompassEnum.North;
					this.SetAlignment(StringAlignment.Far);
					this.RotatePrevious();
				}
				else if (compass == CompassEnum.West)
				{
					compass = CompassEnum.South;
					this.SetAlignment(StringAlignment.Near);
					this.RotateNext();
				}
			}

			if (!(compass).Equals((previous)))
			{
				this.m_compass = (BaseCompassEnum)compass;
				this.SetAlignment(alignment);
			}
		}

		public double GetMaximum()
		{
			return this.maximum;
		}

		public void SetMaximum(double max)
		{
			// Without an owner the value is only stored and the automatic flag is left as it is.
			if (this.m_owner == null)
			{
				this.maximum = max;
				return;
			}

			// Any call with an owner turns the automatic maximum off, even one with the current
			// value.
			this.autoMaximum = false;

			if (this.maximum != max)
			{
				// With the scroll bar shown the maximum is only a scroll position: Value = (max -
				// span*Scale - Min) / span / (1-Scale), and values outside the bar's range are
				// ignored.
				if (this.scrollBar.IsVisible)
				{
					if (max >= this.scrollBar.Min && max <= this.scrollBar.Max)
					{
						// With Min 0, Max 100, Scale 0.25 and a new maximum of 80, start is 55 and
						// Value is 55 / 100 / 0.75, about 0.73.
						var start = max - (scrollBar.Max - scrollBar.Min) * scrollBar.Scale;
						this.scrollBar.Value = (start - scrollBar.Min) / (scrollBar.Max - scrollBar.Min) / (1 - scrollBar.Scale);
					}
				}
				else
				{
					// A maximum at or below the minimum drags the minimum along, keeping the old
					// width, or one log factor apart; the width is limited so it cannot run past
					// double.MinValue. The range is 0..0 until it is first computed, and then
					// there is no minimum to drag yet.
					if (max <= this.minimum && this.minimum != this.maximum)
					{
						if (this.isLogScale)
							this.minimum = (max / this.logBase);
						else if (max > double.MinValue + (this.maximum - this.minimum))
							this.minimum = (max - (this.maximum - this.minimum));
						else
							this.minimum = (double.MinValue);

						this.autoMinimum = false;
					}

					this.maximum = max;
					// The manual maximum is kept, while the units and an automatic minimum are
					// computed again.
					this.ComputeRange((Graphics)null);
					this.NotifyChanges();
				}
			}
		}

		public double GetMinimum()
		{
			return this.minimum;
		}

		public void SetMinimum(double min)
		{
			if (this.m_owner == null)
			{
				this.minimum = min;
				return;
			}

			this.autoMinimum = false;

			if (this.minimum != min)
			{
				if (this.scrollBar.IsVisible)
				{
					if (min >= this.scrollBar.Min && min <= this.scrollBar.Max)
					{
						// Scroll position for a new minimum: (min - Min) / ((Max - Min) * (1 -
						// Scale)).
						var position = min - this.scrollBar.Min;
						position /= (this.scrollBar.Max - this.scrollBar.Min) * (1 - this.scrollBar.Scale);
						this.scrollBar.Value = position;
					}
				}
				else
				{
					// A minimum at or above the maximum pushes the maximum up by the old width, or
					// one log factor, without passing double.MaxValue; not while the range is
					// still 0..0, not computed yet.
					if (min >= this.maximum && this.minimum != this.maximum)
					{
						if (this.isLogScale)
							this.maximum = (min * this.logBase);
						else if (min < double.MaxValue - (this.maximum - this.minimum))
							this.maximum = (min + (this.maximum - this.minimum));
						else
							this.maximum = (double.MaxValue);

						this.autoMaximum = false;
					}

					this.minimum = min;
					this.ComputeRange((Graphics)null);

					this.NotifyChanges();
				}
			}
		}

		private ArgumentException ArrayRangeException()
		{
			return new ArgumentException(C1.Util.Localization.ControlLocalizer.GetString("Arrays cannot be used for min and max axis values"));
		}

		/// <summary>
		/// Bounds are stored as given, without ordering them, and both become manual;
		/// SetRangeValues below swaps reversed values instead.
		/// </summary>
		public void SetRange(double min, double max)
		{
			this.autoMinimum = false;
			this.autoMaximum = false;

			this.minimum = min;
			this.maximum = max;

			this.ComputeRange((Graphics)null);
			this.NotifyChanges();
		}

		/// <summary>
		/// Stores a manual range without computing it again or notifying; the caller handles both.
		/// </summary>
		internal void SetRangeInternal(double min, double max)
		{
			this.autoMinimum = false;
			this.autoMaximum = false;

			this.minimum = min;
			this.maximum = max;
		}

		/// <summary>
		/// A null bound keeps its current value and its automatic flag. Other values go through
		/// C1ChartDataConverter and make that bound manual; arrays are refused. Reversed input such
		/// as (10, 2) is stored as 2..10.
		/// </summary>
		public void SetRangeValues(object minValue, object maxValue)
		{
			double max = 0.0, min = 0.0;

			if (minValue == null)
			{
				min = this.minimum;
			}
			else
			{
				if (minValue is System.Array)
					throw ArrayRangeException();

				var converter = new C1ChartDataConverter(minValue);

				min = converter.DoubleVal;

				this.autoMinimum = false;
			}

			if (maxValue == null)
			{
				max = this.maximum;
			}
			else
			{
				if (maxValue is System.Array)
					throw ArrayRangeException();

				var converter = new C1ChartDataConverter(maxValue);

				max = converter.DoubleVal;

				this.autoMaximum = false;
			}

			if (min > max)
			{
				var swap = min;

				min = max;
				max = swap;
			}

			this.minimum = min;
			this.maximum = max;

			this.ComputeRange(null);
			this.NotifyChanges();
		}

		public object GetMinimumAs(Type targetType)
		{
			// A null target type means double.
			if (targetType == null)
				targetType = typeof(double);

			C1ChartDataConverter converter = new C1ChartDataConverter(this.minimum);

			return converter.ToType(targetType);
		}

		public object GetMaximumAs(Type targetType)
		{
			if (targetType == null)
				targetType = typeof(double);

			C1ChartDataConverter converter = new C1ChartDataConverter(this.maximum);

			return converter.ToType(targetType);
		}

		private Type GetDataType()
		{
			Type dataType = typeof(double);

			// Y2 reads group 1 and the other axes group 0; the first series' X or Y data type
			// decides, and double is used when there is no series.
			ChartGroup group = this.IsY2Axis() ? this.GetChartGroups()[(1)] : this.GetChartGroups()[(0)];

			if (group != null)
			{
				var series = group.ChartData.SeriesList;
				if (series.Count > 0)
				{
					if (this.IsXAxis())
						dataType = series[(0)].X.DataType;
					else
						dataType = series[(0)].Y.DataType;
				}
			}

			return dataType;
		}

		public object GetMinimumValue()
		{
			return this.GetMinimumAs(this.GetDataType());
		}

		public object GetMaximumValue()
		{
			return this.GetMaximumAs(this.GetDataType());
		}

		public string GetAxisName()
		{
			return this.axisName;
		}

		public override string GetDefaultName()
		{
			return "Axis" + this.axisName;
		}

		public int GetAnnotationRotation()
		{
			return this.annotation.AnnotationRotation;
		}

		public void SetAnnotationRotation(int rotation)
		{
			this.annotation.AnnotationRotation = rotation;
			this.NotifyChanges();
		}

		public virtual FormatEnum GetAnnotationFormat()
		{
			return (FormatEnum)this.annotation.AnnoFormat;
		}

		public virtual void SetAnnotationFormat(FormatEnum format)
		{
			this.annotation.AnnoFormat = (C1ChartBase.AnnotationFormatEnum)format;
			this.NotifyChanges();
		}

		public virtual string GetAnnotationFormatString()
		{
			return this.annotation.AnnoFormatString;
		}

		public virtual void SetAnnotationFormatString(string formatString)
		{
			this.annotation.AnnoFormatString = formatString;
			this.NotifyChanges();
		}

		public int GetLineWidth()
		{
			return this.lineWidth;
		}

		public void SetLineWidth(int width)
		{
			// A zero or negative width is stored as 1.
			if (width > 0)
				this.lineWidth = width;
			else
				this.lineWidth = 1;

			this.NotifyChanges();
		}

		public bool IsReversed()
		{
			return this.isReversed;
		}

		public void SetReversed(bool reversed)
		{
			this.isReversed = reversed;
			this.NotifyChanges();
		}

		public double GetMajorUnit()
		{
			// On a radar angle axis the unit is the turn split over the spokes counted at the last
			// draw: 360 over 8 spokes gives 45, and the minor unit 22.5. Before any draw,
			// majorTickCount is 0 and the stored unit is returned.
			if (this.IsRadar() && this.IsXAxis() && this.majorTickCount > 0)
				return this.GetCircularMax() / this.majorTickCount;

			return this.majorUnit;
		}

		public void SetMajorUnit(double unit)
		{
			this.majorUnit = unit;

			// Without an owner the value is stored but the automatic flag is kept.
			if (this.m_owner != null)
			{
				this.autoMajorUnit = false;
				this.NotifyChanges();
			}
		}

		public double GetMinorUnit()
		{
			if (this.IsRadar() && this.IsXAxis() && this.majorTickCount > 0)
				return this.GetCircularMax() / (2 * this.majorTickCount);

			return this.minorUnit;
		}

		public void SetMinorUnit(double unit)
		{
			this.minorUnit = unit;

			if (this.m_owner != null)
			{
				this.autoMinorUnit = false;
				this.NotifyChanges();
			}
		}

		public bool GetAutoMajorUnit()
		{
			return this.autoMajorUnit;
		}

		public void SetAutoMajorUnit(bool auto)
		{
			this.autoMajorUnit = auto;
			this.NotifyChanges();
		}

		public bool GetAutoMinorUnit()
		{
			return this.autoMinorUnit;
		}

		public void SetAutoMinorUnit(bool auto)
		{
			this.autoMinorUnit = auto;
			this.NotifyChanges();
		}

		public bool GetAutoMaximum()
		{
			return this.autoMaximum;
		}

		public void SetAutoMaximum(bool auto)
		{
			if (this.m_owner == null)
			{
				this.autoMaximum = auto;
				return;
			}

			// Turning automatic off keeps the current value and does not notify; turning it on
			// computes the range again at once.
			if (auto != this.autoMaximum)
			{
				this.autoMaximum = auto;
				if (auto)
				{
					this.ComputeRange((Graphics)null);
					this.NotifyChanges();
				}
			}
		}

		public bool GetAutoMinimum()
		{
			return this.autoMinimum;
		}

		public void SetAutoMinimum(bool auto)
		{
			if (this.m_owner == null)
			{
				this.autoMinimum = auto;
				return;
			}

			if (auto != this.autoMinimum)
			{
				this.autoMinimum = auto;
				if (auto)
				{
					this.ComputeRange((Graphics)null);
					this.NotifyChanges();
				}
			}
		}

		public TickMarksEnum GetMajorTickMarks()
		{
			return this.majorTickMarks;
		}

		public void SetMajorTickMarks(TickMarksEnum tickMarks)
		{
			this.majorTickMarks = tickMarks;
			this.NotifyChanges();
		}

		public TickMarksEnum GetMinorTickMarks()
		{
			return this.minorTickMarks;
		}

		public void SetMinorTickMarks(TickMarksEnum tickMarks)
		{
			this.minorTickMarks = tickMarks;
			this.NotifyChanges();
		}

		public TickLabelsEnum GetTickLabels()
		{
			return this.tickLabels;
		}

		public void SetTickLabels(TickLabelsEnum labels)
		{
			this.tickLabels = labels;
			this.NotifyChanges();
		}

		public ChartGridStyle GetMajorGrid()
		{
			return this.majorGrid;
		}

		public void SetMajorGrid(ChartGridStyle grid)
		{
			grid.SetOwner((iNotifyChanges)this);
			this.majorGrid = grid;
			this.NotifyChanges();
		}

		public ChartGridStyle GetMinorGrid()
		{
			return this.minorGrid;
		}

		public void SetMinorGrid(ChartGridStyle grid)
		{
			grid.SetOwner((iNotifyChanges)this);
			this.minorGrid = grid;
			this.NotifyChanges();
		}

		public AnnotationMethodEnum GetAnnotationMethod()
		{
			return this.annotationMethod;
		}

		public void SetAnnotationMethod(AnnotationMethodEnum method)
		{
			this.annotationMethod = method;
			this.NotifyChanges();
		}

		public ValueLabelsCollection GetValueLabels()
		{
			return this.valueLabels;
		}

		public bool GetLogScale()
		{
			// Polar and radar axes always report linear, whatever the stored flag; without chart
			// groups the stored flag is returned.
			if (this.GetChartGroups() != null && this.IsPolarOrRadar())
				return false;

			return this.isLogScale;
		}

		public void SetLogScale(bool logScale)
		{
			if (this.m_owner == null)
			{
				this.isLogScale = logScale;
				return;
			}

			if (this.isLogScale != logScale)
			{
				this.isLogScale = logScale;

				if (!this.IsPolarOrRadar())
				{
					// The extreme cache is dropped because log axes skip non-positive data. Polar
					// and radar axes only store the flag.
					this.GetAxesArea().layout = null;
					this.ComputeRange((Graphics)null);
					this.NotifyChanges();
				}
			}
		}

		public double GetCrossValue()
		{
			// The automatic cross sits at the near end of the other axis (Y for X, X for Y and
			// Y2): South and West use its minimum, North and East its maximum, and a reversed axis
			// swaps the two.
			if (this.autoCross)
			{
				var other = this.GetAxesArea().AxisX();

				if (this.IsXAxis())
					other = this.GetAxesArea().AxisY();

				switch (this.GetCompass())
				{
					case CompassEnum.South:
					case CompassEnum.West:
						if (other.IsReversed())
							return other.GetMaximum();
						else
							return other.GetMinimum();

					case CompassEnum.North:
					case CompassEnum.East:
						if (other.IsReversed())
							return other.GetMinimum();
						else
							return other.GetMaximum();
				}
			}

			return this.crossValue;
		}

		public void SetCrossValue(double value)
		{
			if (this.m_owner == null)
			{
				this.crossValue = value;
				return;
			}

			// An automatic cross is turned off by any value, even one equal to the automatic one.
			if (this.autoCross || this.GetCrossValue() != value)
			{
				// make certain we fall between the valid min/max values:
				var other = this.GetAxesArea().AxisX();

				if (this.IsXAxis())
					other = this.GetAxesArea().AxisY();

				// A cross value outside the other axis's range is ignored once that range is known;
				// it is 0..0 until the first layout, and the layout skips a value outside it.
				if (other.GetMinimum() == other.GetMaximum() || (value >= other.GetMinimum() && value <= other.GetMaximum()))
				{
					this.autoCross = false;
					this.crossValue = value;
					this.NotifyChanges();
				}
			}
		}

		public bool GetAutoCross()
		{
			return this.autoCross;
		}

		public void SetAutoCross(bool auto)
		{
			if (this.m_owner == null)
			{
				this.autoCross = auto;
				return;
			}

			if (this.autoCross != auto)
			{
				this.autoCross = auto;
				this.NotifyChanges();
			}
		}

		internal int GetShowMode()
		{
			return this.showMode;
		}

		/// <summary>
		/// Positive forces the axis shown, negative forces it hidden, and 0 lets IsShown decide.
		/// </summary>
		internal void SetShowMode(int mode)
		{
			this.showMode = mode;
		}

		public bool IsShown()
		{
			// In automatic mode a 2D plot shows the axis only for filled areas; a 3D plot falls
			// through to the final test, which is false for 0.
			if (this.showMode == 0 && this.m_owner != null)
			{
				var threeD = (this.GetChartGroups().Is3DPlot) && (this.GetAxesArea().GetPlotArea().view3D.Is3D);

				if (!threeD)
					return this.IsFilledArea();
			}

			return (this.showMode > 0);
		}

		public void SetShown(bool shown)
		{
			// Without an owner, false means automatic (0); with an owner it means forced hidden
			// (-1). A positive or negative mode that already agrees is left unchanged.
			if (this.m_owner == null)
			{
				if (shown)
					this.showMode = +1;
				else
					this.showMode = 0;

				return;
			}

			if (shown)
			{
				if (this.showMode <= 0)
					this.showMode = +1;
			}
			else
			{
				if (this.showMode >= 0)
					this.showMode = -1;
			}

			this.NotifyChanges();
		}

		public CompassEnum GetCompass()
		{
			return (CompassEnum)this.Compass;
		}

		/// <summary>
		/// The compass becomes manual; CorrectCompass later moves it to a side the axis may use.
		/// </summary>
		public void SetCompass(CompassEnum compass)
		{
			this.autoCompass = false;
			this.Compass = (BaseCompassEnum)(compass);
		}

		/// <summary>
		/// Pixels per value unit. Side axes use min minus max, so larger values go up the screen:
		/// 0..100 on 200 pixels gives -2, reversed +2. Top and bottom axes use max minus min over
		/// the width. A zero span becomes ±1 so the length is never divided by zero. Circular axes
		/// divide the radius by the Y axis span, for both axes.
		/// </summary>
		internal double GetScale()
		{
			double length;
			double diff;

			if (this.IsCartesian())
			{
				if (this.IsHorizontalCompass())
				{
					if (this.isLogScale)
						diff = (this.ComputeLogValue(this.minimum) - this.ComputeLogValue(this.maximum));
					else
						diff = (this.minimum - this.maximum);

					if (diff == 0)
						diff = -1;
					length = this.m_size.Height;
				}
				else
				{
					if (this.isLogScale)
						diff = (this.ComputeLogValue(this.maximum) - this.ComputeLogValue(this.minimum));
					else
						diff = (this.maximum - this.minimum);

					if (diff == 0)
						diff = +1;
					length = this.m_size.Width;
				}

				if (this.isReversed)
					diff = -diff;
			}
			else
			{
				diff = (this.GetAxesArea().AxisY().maximum - this.GetAxesArea().AxisY().minimum);

				if (diff == 0)
					diff = 1;

				length = base.Half(this.plotRect.Width);
			}

			length /= diff;
			return length;
		}

		/// <summary>
		/// Pixel of the value 0, or of log value 0, so that pixel = value * GetScale() +
		/// GetOffset(). A side axis at y=50, 200 high, 0..100 has scale -2 and offset 250: value
		/// 100 lands at 50 and 0 at 250. On a shifted 3D axis the rounded depth delta is
		/// subtracted. Circular axes use the centre.
		/// </summary>
		internal double GetOffset()
		{
			double offset;

			if (this.IsCartesian())
			{
				if (this.IsHorizontalCompass())
				{
					offset = this.m_location.Y;

					if (this.isThreeDShifted)
						offset -= ChartMath.RoundToPixel(this.GetAxesArea().GetPlotArea().view3D.DeltaY);

					if (this.isLogScale)
					{
						if (this.isReversed)
							offset -= this.GetScale() * this.ComputeLogValue(this.minimum);
						else
							offset -= this.GetScale() * this.ComputeLogValue(this.maximum);
					}
					else
					{
						if (this.isReversed)
							offset -= this.GetScale() * this.minimum;
						else
							offset -= this.GetScale() * this.maximum;
					}
				}
				else
				{
					offset = this.m_location.X;

					if (this.isThreeDShifted)
						offset -= ChartMath.RoundToPixel(this.GetAxesArea().GetPlotArea().view3D.DeltaX);

					if (!this.isLogScale)
					{
						if (this.isReversed)
							offset -= this.GetScale() * this.maximum;
						else
							offset -= this.GetScale() * this.minimum;
					}
					else
					{
						if (this.isReversed)
							offset -= this.GetScale() * this.ComputeLogValue(this.maximum);
						else
							offset -= this.GetScale() * this.ComputeLogValue(this.minimum);
					}
				}
			}
			else if (this.IsXAxis())
			{
				var center = this.GetCenterPoint();

				offset = center.X;
			}
			else
			{
				offset = this.GetCenterPoint().Y;
			}

			return offset;
		}

		/// <summary>
		/// Keeps a manual compass only on a side that fits the axis: X lies along the top or bottom
		/// unless the chart is inverted, Y and Y2 the other way round. A wrong side snaps to the
		/// axis default, except that X on top or bottom of an inverted chart goes West and Y goes
		/// South.
		/// </summary>
		private void CorrectCompass()
		{
			var id = this.axisId;
			switch (id)
			{
				case AxisIdEnum.X:
					if (this.IsInverted())
					{
						if (this.m_compass == BaseCompassEnum.North || this.m_compass == BaseCompassEnum.South)
						{
							this.m_compass = BaseCompassEnum.West;
						}
					}
					else
					{
						if (this.m_compass == BaseCompassEnum.West || this.m_compass == BaseCompassEnum.East)
						{
							this.m_compass = BaseCompassEnum.South;
						}
					}

					break;

				case AxisIdEnum.Y:
					if (this.IsInverted())
					{
						if (this.m_compass == BaseCompassEnum.West || this.m_compass == BaseCompassEnum.East)
						{
							this.m_compass = BaseCompassEnum.South;
						}
					}
					else
					{
						if (this.m_compass == BaseCompassEnum.North || this.m_compass == BaseCompassEnum.South)
						{
							this.m_compass = BaseCompassEnum.West;
						}
					}

					break;

				case AxisIdEnum.Y2:
					if (this.IsInverted())
					{
						if (this.m_compass == BaseCompassEnum.West || this.m_compass == BaseCompassEnum.East)
						{
							this.m_compass = BaseCompassEnum.North;
						}
					}
					else
					{
						if (this.m_compass == BaseCompassEnum.North || this.m_compass == BaseCompassEnum.South)
						{
							this.m_compass = BaseCompassEnum.East;
						}
					}

					break;
			}
		}

		/// <summary>
		/// Sets the axis thickness and fixes the compass; North and West move their inner edge
		/// so the outer edge stays where it was.
		/// </summary>
		internal void LayoutAxis(int thickness)
		{
			// Circular axes have no thickness to lay out.
			if (!this.IsCartesian())
				return;

			if (this.autoCompass)
			{
				var id = this.axisId;

				if (id == AxisIdEnum.X)
				{
					if (this.IsInverted())
						this.m_compass = BaseCompassEnum.West;
					else
						this.m_compass = BaseCompassEnum.South;
				}
				else if (id == AxisIdEnum.Y)
				{
					if (this.IsInverted())
						this.m_compass = BaseCompassEnum.South;
					else
						this.m_compass = BaseCompassEnum.West;
				}
				else if (id == AxisIdEnum.Y2)
				{
					if (this.IsInverted())
						this.m_compass = BaseCompassEnum.North;
					else
						this.m_compass = BaseCompassEnum.East;
				}
			}
			else
			{
				this.CorrectCompass();
			}

			int edge = 0;

			switch (this.m_compass)
			{
				case BaseCompassEnum.North:
					this.plotRect.Y += (thickness - (this._height));
					this._height = (thickness);
					break;

				case BaseCompassEnum.South:
					// The bottom edge is read before the height changes and written back after, so
					// it stays put.
					edge = this._bottom;
					this._height = (thickness);
					this._bottom = (edge);
					break;

				case BaseCompassEnum.East:
					// East only changes the width and keeps its left edge.
					this._width = (thickness);
					break;

				case BaseCompassEnum.West:
					this.plotRect.X += (thickness - (this._width));
					edge = this._right;
					this._width = (thickness);
					this._right = (edge);
					break;
			}
		}

		public override void AutoPosition(Graphics g, Rectangle cr)
		{
			// An axis without data has a maximum extreme of double.MinValue; it collapses to zero
			// size at the area's corner and skips layout.
			this.isVisibleAxis = this.GetDataExtreme(true) != double.MinValue;

			if (!this.isVisibleAxis)
			{
				this.m_location = (cr.Location);
				this.m_size = (Size.Empty);
				return;
			}

			if (this.autoCompass)
			{
				if (this.IsCartesian())
				{
					var id = this.axisId;
					switch (id)
					{
						case AxisIdEnum.X:
							if (this.IsInverted())
								m_compass = BaseCompassEnum.West;
							else
								m_compass = BaseCompassEnum.South;

							break;

						case AxisIdEnum.Y:
							if (this.IsInverted())
								m_compass = BaseCompassEnum.South;
							else
								m_compass = BaseCompassEnum.West;
							break;

						case AxisIdEnum.Y2:
							if (this.IsInverted())
								m_compass = BaseCompassEnum.North;
							else
								m_compass = BaseCompassEnum.East;
							break;
					}
				}
				else
				{
					// Circular charts use fixed sides: X South, Y North, Y2 East.
					var id = this.axisId;
					switch (id)
					{
						case AxisIdEnum.X:
							this.m_compass = BaseCompassEnum.South;
							break;

						case AxisIdEnum.Y:
							this.m_compass = BaseCompassEnum.North;
							break;

						case AxisIdEnum.Y2:
							this.m_compass = BaseCompassEnum.East;
							break;
					}
				}
			}
			else
			{
				if (this.IsCartesian())
					this.CorrectCompass();
			}

			base.AutoPosition(g, cr);

			// base.AutoPosition has sized the title; the axis layout adds ticks and labels around
			// it.
			if (this.IsCartesian())
				this.LayoutAxisRect(g, cr);
			else
				this.LayoutCircularAxis(g, cr);
		}

		internal override int _calculateRectMargin(int margin, int length)
		{
			// The axis takes no margin of its own inside its rectangle.
			return 0;
		}

		/// <summary>
		/// In 3D the axis is shortened by the depth delta along its length and slid away from the
		/// receding side. South with moveX 10 and moveY 5 loses 10 pixels of width, moves 10 to the
		/// right, and is marked shifted because moveY is positive. The unshifted rectangle is saved
		/// for the title in Draw.
		/// </summary>
		internal void ApplyThreeDOffset()
		{
			this.isThreeDShifted = false;

			if (this.GetAxesArea().GetPlotArea().Is3D())
			{
				unshiftedLocation = this.m_location;
				unshiftedSize = this.m_size;

				View3D view = this.GetAxesArea().GetPlotArea().view3D;

				var moveX = ChartMath.RoundToPixel(view.DeltaX);
				var moveY = ChartMath.RoundToPixel(view.DeltaY);

				switch (this.m_compass)
				{
					case BaseCompassEnum.North:
						this.m_size.Width -= System.Math.Abs(moveX);

						if (moveX > 0 && moveY <= 0)
							this.m_location.X += moveX;
						else if (moveX < 0 && moveY > 0)
							this.m_location.X -= moveX;

						if (moveY < 0)
							this.isThreeDShifted = true;

						break;

					case BaseCompassEnum.South:
						this.m_size.Width -= System.Math.Abs(moveX);

						if (moveX > 0 && moveY > 0)
							this.m_location.X += moveX;
						else if (moveX < 0 && moveY <= 0)
							this.m_location.X -= moveX;

						if (moveY > 0)
							this.isThreeDShifted = true;

						break;

					case BaseCompassEnum.East:
						this.m_size.Height -= System.Math.Abs(moveY);

						if (moveX >= 0 && moveY > 0)
							this.m_location.Y += moveY;
						else if (moveX < 0 && moveY < 0)
							this.m_location.Y -= moveY;

						if (moveX >= 0)
							this.isThreeDShifted = true;

						break;

					case BaseCompassEnum.West:
						m_size.Height -= System.Math.Abs(moveY);

						if (moveX >= 0 && moveY < 0)
							this.m_location.Y -= moveY;
						else if (moveX < 0 && moveY > 0)
							this.m_location.Y += moveY;

						if (moveX < 0)
							this.isThreeDShifted = true;

						break;
				}
			}
		}

		public void LayoutAxisRect(Graphics g, Rectangle bounds)
		{
			// At this point m_size holds only what base.AutoPosition gave the title.
			this.titleSize = this.m_size;

			int max_top = bounds.Top;
			int max_lft = bounds.Left;
			int max_wid = bounds.Width;
			int max_hei = bounds.Height;

			switch (this.m_compass)
			{
				case BaseCompassEnum.North:
				case BaseCompassEnum.South:
					{
						// The axis is laid out one pixel short of the full width.
						max_wid--;

						Rectangle tickArea = new Rectangle(max_lft, max_top, max_wid, this.lineWidth);
						// First estimate of the label strip is the outer tick rectangle, until
						// real labels can be measured.
						Rectangle labelArea = this.GetTickRect(true, true, tickArea);

						if (this.Text == null || this.Text.Length == 0)
							max_hei = 0;
						else
							max_hei = this.m_size.Height;

						// m_sizeDefault of -1 means automatic: the thickness is the title plus the
						// ticks and the line. A fixed default replaces the sum.
						if (this.m_sizeDefault.Height == -1)
						{
							max_hei += labelArea.Height;
							max_hei += tickArea.Height;
						}
						else
						{
							max_hei = this.m_sizeDefault.Height;
						}

						// The width must be set before ComputeRange, because ComputeUnits fits
						// labels into m_size.Width.
						this.m_location.X = (max_lft);
						this.m_size.Width = (max_wid);

						this.ComputeRange(g);

						this.markerExtent = this.GetMaxMarkerSize();
						// Value label markers taller than the tick strip push the axis thicker by
						// the difference.
						if (this.markerExtent > labelArea.Height)
							max_hei += this.markerExtent - labelArea.Height;

						this.scrollBar.ApplyToAxis(false);
						// Real label bounds need the final range and scroll bar, so they are
						// measured only now.
						labelArea = this.GetAnnotationBounds(g, tickArea);
						this.labelRect = labelArea;

						// The labels stand two pixels off the ticks (GetLabelTextRect).
						if (this.m_sizeDefault.Height == -1)
							max_hei += labelArea.Height + 2;

						// freeRect.X keeps the leftmost label edge and freeRect.Width the
						// rightmost label edge coordinate; 0 counts as not yet set.
						if (this.GetOwnerArea().freeRect.X == 0 || this.GetOwnerArea().freeRect.X > labelArea.X)
							this.GetOwnerArea().freeRect.X = (labelArea.X);

						if (this.GetOwnerArea().freeRect.Width == 0 || this.GetOwnerArea().freeRect.Width < labelArea.Right)
							this.GetOwnerArea().freeRect.Width = (labelArea.Right);

						if (!this.autoCross && this.GetAxesArea().GetPlotArea().view3D.Depth == 0)
						{
							this.crossSize.Width = max_wid;
							this.crossSize.Height = max_hei;

							var paired = this.GetPairedAxis();

							if (this.crossValue >= paired.minimum && this.crossValue <= paired.maximum)
							{
								var offset = 0;

								if (
									(this.m_compass == BaseCompassEnum.South && !paired.isReversed) ||
									(this.m_compass == BaseCompassEnum.North && paired.isReversed)
									)
								{
									// A crossed axis gives up the distance from its edge to the
									// cross: a South axis with the paired axis at 0..100, a cross
									// at 25 and 400 pixels of bounds loses 100 pixels of
									// thickness.
									offset = ChartMath.RoundToPixel(((this.crossValue - paired.minimum) / (paired.maximum - paired.minimum)) * bounds.Height);
								}
								else
								{
									offset = ChartMath.RoundToPixel(((paired.maximum - this.crossValue) / (paired.maximum - paired.minimum)) * bounds.Height);
								}

								if (this.m_sizeDefault.Height == -1)
									max_hei -= offset;
							}
						}

						// A South axis hangs from the bottom of the bounds; North keeps the top.
						if (this.m_compass == BaseCompassEnum.South)
							max_top = bounds.Bottom - max_hei;
						else
							max_top = bounds.Y;
					}
					break;

				case BaseCompassEnum.East:
				case BaseCompassEnum.West:
					{
						max_hei--;

						Rectangle tickArea = new Rectangle(max_lft, max_top, this.lineWidth, max_hei);
						Rectangle labelArea = this.GetTickRect(true, true, tickArea);

						if (this.Text == null || this.Text.Length == 0)
							max_wid = 0;
						else
							max_wid = this.m_size.Width;

						if (this.m_sizeDefault.Width == -1)
						{
							max_wid += labelArea.Width;
							max_wid += tickArea.Width;
						}
						else
						{
							max_wid = this.m_sizeDefault.Width;
						}

						this.m_location.Y = (max_top);
						this.m_size.Height = (max_hei);

						this.ComputeRange(g);
						// The side axes follow the same steps, except that the scroll bar is
						// applied before the marker extent is measured.
						this.scrollBar.ApplyToAxis(false);

						this.markerExtent = this.GetMaxMarkerSize();
						if (this.markerExtent > labelArea.Width)
							max_wid += this.markerExtent - labelArea.Width;

						labelArea = this.GetAnnotationBounds(g, tickArea);
						this.labelRect = labelArea;

						if (this.m_sizeDefault.Width == -1)
							max_wid += labelArea.Width + 2;

						if (this.GetOwnerArea().freeRect.Y == 0 || this.GetOwnerArea().freeRect.Y > labelArea.Y)
							this.GetOwnerArea().freeRect.Y = (labelArea.Y);

						if (this.GetOwnerArea().freeRect.Height == 0 || this.GetOwnerArea().freeRect.Height < labelArea.Bottom)
							this.GetOwnerArea().freeRect.Height = (labelArea.Bottom);

						if (!this.autoCross && this.GetAxesArea().GetPlotArea().view3D.Depth == 0)
						{
							this.crossSize.Height = max_hei;
							this.crossSize.Width = max_wid;

							var paired = this.GetPairedAxis();

							if (this.crossValue >= paired.minimum && this.crossValue <= paired.maximum)
							{
								var offset = 0;

								if (
									(this.m_compass == BaseCompassEnum.West && !paired.isReversed) ||
									(this.m_compass == BaseCompassEnum.East && paired.isReversed)
									)
								{
									offset = ChartMath.RoundToPixel(((this.crossValue - paired.minimum) / (paired.maximum - paired.minimum)) * bounds.Width);
								}
								else
								{
									offset = ChartMath.RoundToPixel(((paired.maximum - this.crossValue) / (paired.maximum - paired.minimum)) * bounds.Width);
								}

								if (this.m_sizeDefault.Width == -1)
									max_wid -= offset;
							}
						}

						// West keeps the left edge of the bounds and East is anchored to the right
						// edge.
						if (this.m_compass == BaseCompassEnum.West)
							max_lft = bounds.X;
						else
							max_lft = bounds.Right - max_wid;
					}
					break;
			}

			// A crossing offset can drive the size negative; it is clamped at zero.
			if (max_wid < 0)
				max_wid = 0;

			if (max_hei < 0)
				max_hei = 0;

			this.m_location.X = (max_lft);
			this.m_location.Y = (max_top);
			this.m_size.Width = (max_wid);
			this.m_size.Height = (max_hei);
		}

		/// <summary>
		/// Returns whether value labels replace numeric annotation on a Gantt X axis. XValues keeps
		/// numbers (false); None empties the labels; Labels writes the label of each non-excluded
		/// series to slots 0, 1, 2 and so on. Any other source returns true and leaves the labels
		/// unchanged.
		/// </summary>
		private bool ApplyGanttLabels(ChartGroup group)
		{
			var seriesList = group.ChartData.SeriesList;

			if (group.Gantt.AxisLabelsSource == AxisLabelsSourceEnum.XValues)
				return false;

			if (group.Gantt.AxisLabelsSource == AxisLabelsSourceEnum.None)
			{
				this.valueLabels.ClearInnerList();
				return true;
			}

			if (group.Gantt.AxisLabelsSource == AxisLabelsSourceEnum.Labels)
			{
				int i = 0;
				foreach (ChartDataSeries series in seriesList)
				{
					if (series.Display == SeriesDisplayEnum.Exclude)
						continue;

					this.valueLabels.set_3DVectorText((i++), series.Label);
				}
			}

			return true;
		}

		private bool UsesValueLabels()
		{
			if (this.annotationMethod == AnnotationMethodEnum.ValueLabels)
				return true;

			// A Gantt group on either group index that does not annotate with X values also makes
			// the X axis use value labels.
			if (this.IsXAxis() && this.GetChartGroups() != null && this.GetChartGroups().HasChartType(Chart2DTypeEnum.Gantt))
			{
				if (this.GetChartGroups()[0].ChartType == Chart2DTypeEnum.Gantt && this.GetChartGroups()[0].Gantt.AxisLabelsSource != AxisLabelsSourceEnum.XValues)
					return true;

				if (this.GetChartGroups()[1].ChartType == Chart2DTypeEnum.Gantt && this.GetChartGroups()[1].Gantt.AxisLabelsSource != AxisLabelsSourceEnum.XValues)
					return true;
			}
			return false;
		}

		internal virtual double[] GetLabelValues()
		{
			double[] values;

			if (this.annotationMethod.Equals(AnnotationMethodEnum.ValueLabels))
			{
				// Value labels are filtered to the scroll bar's range while it scrolls, otherwise
				// to the axis range. The radar angle axis goes on to build its spokes below.
				if (this.scrollBar != null && this.scrollBar.IsVisible && this.scrollBar.Min != this.scrollBar.Max)
					values = this.valueLabels.Chart_Axis_ApplyValueLabelsFilter(this.scrollBar.Min, this.scrollBar.Max);
				else
					values = this.valueLabels.Chart_Axis_ApplyValueLabelsFilter(this.minimum, this.maximum);

				if (!this.IsRadar() || !this.IsXAxis())
					return values;
			}

			if (this.IsXAxis() && this.GetChartGroups() != null && this.GetChartGroups().HasChartType(Chart2DTypeEnum.Gantt))
			{
				bool ganttLabels = false;

				if (this.GetChartGroups()[(0)].ChartType == Chart2DTypeEnum.Gantt)
					ganttLabels = this.ApplyGanttLabels(this.GetChartGroups()[(0)]);
				else
					ganttLabels = this.ApplyGanttLabels(this.GetChartGroups()[(1)]);

				if (ganttLabels)
					return this.valueLabels.Chart_Axis_ApplyValueLabelsFilter(this.minimum, this.maximum);
			}

			// build the list of places to draw tick marks, grid lines or annotations:
			bool timeFormat = this.UsesTimeFormat();
			double min = this.minimum;

			if (this.IsPolar() && this.IsXAxis())
				values = ChartMath.TickValues(this.GetCircularMax() - this.majorUnit, 0, this.majorUnit, this.decimals, true);
			else if (this.IsRadar() && this.IsXAxis())
			{
				// Radar spokes come from the grouped series values. The units are set to the turn
				// divided by the spoke count, so GetMajorUnit, the grids and the ticks agree with
				// the spokes.
				var index = new SeriesValueIndex(this.GetChartGroup().ChartData);
				var count = index.GroupCount;

				values = new double[count];

				for (int i = 0; i < count; i++)
				{
					SeriesValueIndex.ValueGroup group = index.GetGroup(i);
					values[i] = group.Value;
				}

				this.majorUnit = (this.GetCircularMax() / count);
				this.minorUnit = (this.majorUnit);
			}
			else if (this.isLogScale && this.IsCartesian())
			{
				values = ChartMath.LogTickValues(this.maximum, this.minimum, this.majorUnit, this.logBase);
			}
			else
			{
				values = ChartMath.TickValues(this.maximum, min, this.majorUnit, this.decimals, !timeFormat);
			}

			return values;
		}

		internal virtual double[] GetTickValues()
		{
			double[] values;

			if (this.isLogScale && this.IsCartesian())
			{
				values = ChartMath.LogTickValues(this.maximum, this.minimum, this.minorUnit, this.logBase);
			}
			else
			{
				values = this.GetTickValuesAt(this.minorUnit, false);
			}

			return values;
		}

		/// <summary>
		/// The radar angle axis returns null; its callers skip ticks and grids at that point.
		/// </summary>
		internal virtual double[] GetTickValuesAt(double unit, bool isMajor)
		{
			bool timeFormat = this.UsesTimeFormat();

			double[] values;

			if (this.IsPolar() && this.IsXAxis())
			{
				values = ChartMath.TickValues(this.GetCircularMax(), 0, unit, this.decimals, true);
			}
			else if (this.IsRadar() && this.IsXAxis())
			{
				// tick marks are calculated in individual radar plot class
				values = null;
			}
			else if (this.isLogScale && this.IsCartesian())
			{
				values = ChartMath.LogTickValues(this.maximum, this.minimum, unit, this.logBase);
			}
			else
			{
				values = ChartMath.TickValues(this.maximum, this.minimum, unit, this.decimals, !timeFormat);
			}

			return values;
		}

		/// <summary>
		/// Only positive values are logged on a rectangular log axis; non-positive values are
		/// mapped linearly as given. The result is rounded up to a whole pixel.
		/// </summary>
		protected virtual int ValueToPixel(double value)
		{
			if (this.isLogScale && this.IsCartesian() && value > 0)
				value = this.ComputeLogValue(value);

			double pixel = value * this.GetScale() + this.GetOffset();

			return (int)(System.Math.Ceiling(pixel));
		}

		protected virtual float ValueToPixelF(double value)
		{
			// Same mapping without rounding; used for value label markers and their grid lines.
			if (this.isLogScale && this.IsCartesian() && value > 0)
				value = this.ComputeLogValue(value);

			double pixel = value * this.GetScale() + this.GetOffset();

			return (float)(pixel);
		}

		/// <summary>
		/// The offset logOffset is only applied on a log axis, in log units, so half a line width can be
		/// taken off before scaling.
		/// </summary>
		protected virtual int ValueToPixelOffset(double value, double logOffset)
		{
			if (this.isLogScale && this.IsCartesian() && value > 0)
				value = this.ComputeLogValue(value) - logOffset;

			double pixel = value * this.GetScale() + this.GetOffset();

			return (int)(System.Math.Ceiling(pixel));
		}

		/// <summary>
		/// Tick rectangle for major (isMajor) or minor ticks next to tickArea; forLabels asks only
		/// for the outer part used to place labels, so Inside ticks then count as zero length.
		/// </summary>
		virtual protected Rectangle GetTickRect(bool isMajor, bool forLabels, Rectangle tickArea)
		{
			int factor = 0;
			TickMarksEnum tickMarks;
			if (isMajor)
			{
				tickMarks = this.majorTickMarks;
				factor = MajorTickFactor;
			}
			else
			{
				tickMarks = this.minorTickMarks;
				factor = MinorTickFactor;
			}

			// None ticks, or Inside ticks when asked for label space, get zero length.
			if ((tickMarks).Equals(TickMarksEnum.None) || ((tickMarks).Equals(TickMarksEnum.Inside) && forLabels != false))
				factor = 0;

			int width = this.lineWidth;
			if (width <= 0)
				width = 1;

			Rectangle tick;

			if (this.IsHorizontalCompass()) // West and East
			{
				// Side axes have horizontal ticks; the -1 left in the unused coordinate is what
				// DrawRectAxis reads to learn which coordinate moves along the axis.
				tick = new Rectangle(0, -1, factor * width, width);
				// Ticks start at the line and point right for East Outside, or East Cross when
				// placing labels, and for West Inside; label space then starts past the line.
				// Otherwise they point left: with lineWidth 2, a major Outside tick on West starts
				// 6 pixels left of the line and, for drawing, is 8 wide so it reaches across the
				// line.
				if ((this.m_compass == BaseCompassEnum.East && (tickMarks == TickMarksEnum.Outside || (tickMarks == TickMarksEnum.Cross && forLabels != false))) ||
					(this.m_compass == BaseCompassEnum.West && tickMarks == TickMarksEnum.Inside))
				{
					tick.X = tickArea.X;
					if (forLabels)
						tick.X += tickArea.Width;
					else
						tick.Width += tickArea.Width;
				}
				else
				{
					tick.X = tickArea.X - factor * width;
					if (!forLabels)
					{
						if (tickMarks == TickMarksEnum.Cross)
							tick.Width <<= 1;
						tick.Width += tickArea.Width;
					}
				}
			}
			else
			{
				tick = new Rectangle(-1, 0, width, factor * width);
				if ((this.m_compass == BaseCompassEnum.South && (tickMarks == TickMarksEnum.Outside || (tickMarks == TickMarksEnum.Cross && forLabels != false))) ||
					(this.m_compass == BaseCompassEnum.North && tickMarks == TickMarksEnum.Inside))
				{
					tick.Y = tickArea.Y;
					if (forLabels)
						tick.Y += tickArea.Height;
					else
						tick.Height += tickArea.Height;
				}
				else
				{
					tick.Y = tickArea.Y - factor * width;
					if (!forLabels)
					{
						if (tickMarks == TickMarksEnum.Cross)
							tick.Height <<= 1;
						tick.Height += tickArea.Height;
					}
				}
			}

			return tick;
		}

		private baseChartAnnotation.baseAnnoTextRectData GetLabelTextRect(Graphics g, string labelText, float rotation, Rectangle tickRect)
		{
			RectangleF textRect = base.ToRectangleF(tickRect);

			// The first pass finds the edge the text hangs from: past the outer part of the tick,
			// past any marker, and one pixel further.
			switch (this.m_compass)
			{
				case BaseCompassEnum.West:
					if (this.GetMajorTickMarks() == TickMarksEnum.Inside)
						textRect.Width = 0;
					else if (this.GetMajorTickMarks() == TickMarksEnum.Cross)
						textRect.Width /= 2;

					if (textRect.Width < markerExtent)
						textRect.X -= (markerExtent - textRect.Width);

					textRect.X -= 1;
					textRect.Y += textRect.Height / 2;
					break;

				case BaseCompassEnum.East:
					if (this.GetMajorTickMarks() == TickMarksEnum.Inside)
					{
						textRect.X += textRect.Width;
						textRect.Width = 0;
					}
					else if (this.GetMajorTickMarks() == TickMarksEnum.Cross)
					{
						textRect.Width /= 2;
						textRect.X += textRect.Width;
					}

					if (textRect.Width < markerExtent)
						textRect.Width = markerExtent;

					textRect.X += (textRect.Width + 1);
					textRect.Y += textRect.Height / 2;
					break;

				case BaseCompassEnum.North:
					if (this.GetMajorTickMarks() == TickMarksEnum.Inside)
						textRect.Height = 0;
					else if (this.GetMajorTickMarks() == TickMarksEnum.Cross)
						textRect.Height /= 2;

					if (textRect.Height < markerExtent)
						textRect.Y -= (markerExtent - textRect.Height);

					textRect.X += textRect.Width / 2;
					textRect.Y -= 1;
					break;

				case BaseCompassEnum.South:
					if (this.GetMajorTickMarks() == TickMarksEnum.Inside)
					{
						textRect.Y += textRect.Height;
						textRect.Height = 0;
					}
					else if (this.GetMajorTickMarks() == TickMarksEnum.Cross)
					{
						textRect.Height /= 2;
						textRect.Y += textRect.Height;
					}

					if (textRect.Height < markerExtent)
						textRect.Height = markerExtent;

					textRect.X += textRect.Width / 2;
					textRect.Y += textRect.Height + 1;
					break;
			}

			PointF anchor = textRect.Location;
			string text;
			SizeF size;

			// On a log axis text with the marker is measured without it, and its height is raised
			// to 1.25 font heights to make room for the raised exponent that DrawLabelText draws.
			if (this.GetLogScale() && labelText.IndexOf("**") >= 0)
			{
				text = labelText.Replace("**", "");
				textRect.Size = g.MeasureString(text, this.Style.Font, 10000);

				size = textRect.Size;
				textRect.Size = new SizeF(size.Width, this.Style.Font.Height * 1.25f);
			}
			else
			{
				textRect.Size = g.MeasureString(labelText, this.Style.Font, 10000);
			}

			bool leftAligned = true;
			bool half = false;

			// The second pass places the text against that edge and chooses the anchor used for
			// rotation; side labels turned by ±90 are centred on the edge.
			switch (this.m_compass)
			{
				case BaseCompassEnum.West:
					textRect.X -= (textRect.Width + 1);
					textRect.Y -= (textRect.Height / 2);

					if (rotation == 90 || rotation == -90) // auto angle labels
					{
						textRect.X += 0.5f * (textRect.Width - textRect.Height);
						anchor.X = textRect.X + 0.5f * textRect.Width;
						half = true;
					}
					else
					{
						anchor.X = textRect.Right;
					}

					anchor.Y = textRect.Y + 0.5f * textRect.Height;

					leftAligned = false;
					break;

				case BaseCompassEnum.East:
					textRect.X += 1;
					textRect.Y -= textRect.Height / 2;

					if (rotation == 90 || rotation == -90) // auto angle labels
					{
						textRect.X -= 0.5f * (textRect.Width - textRect.Height);
						anchor.X = textRect.X + 0.5f * textRect.Width;
						half = true;
					}
					else
					{
						anchor.X = textRect.Left;
					}

					anchor.Y = textRect.Y + 0.5f * textRect.Height;

					leftAligned = true;
					break;

				case BaseCompassEnum.North:
					textRect.Y -= (textRect.Height + 1);
					if (rotation > 0) // auto angle labels
					{
						textRect.X -= textRect.Width;
						anchor.Y -= (textRect.Height / 2);
						leftAligned = false;
					}
					else if (rotation == 0)
					{
						textRect.X -= textRect.Width / 2;
					}
					else
					{
						anchor.Y -= textRect.Height / 2;
						leftAligned = true;
					}
					break;

				case BaseCompassEnum.South:
					textRect.Y += 1;
					if (rotation < 0) // auto angle labels
					{
						textRect.X -= textRect.Width;
						anchor.Y += (textRect.Height / 2);
						leftAligned = false;
					}
					else if (rotation == 0)
					{
						textRect.X -= textRect.Width / 2;
					}
					else
					{
						anchor.Y += (textRect.Height / 2);
						leftAligned = true;
					}
					break;
			}

			baseChartAnnotation.baseAnnoTextRectData data = new baseChartAnnotation.baseAnnoTextRectData(leftAligned, anchor, textRect);

			// Rotated labels are first nudged by half their height times |sin| on top and bottom
			// axes, then turned about the anchor.
			if (rotation != 0)
			{
				data.half = half;

				switch (this.m_compass)
				{
					case BaseCompassEnum.North:
						data.transform.Translate(0, (textRect.Height * 0.5f) * (float)Math.Abs(System.Math.Sin(rotation * System.Math.PI / 180)));
						break;
					case BaseCompassEnum.South:
						data.transform.Translate(0, (-textRect.Height * 0.5f) * (float)Math.Abs(Math.Sin(rotation * System.Math.PI / 180)));
						break;
				}

				data.transform.RotateAt(rotation, anchor);
			}

			return data;
		}

		virtual protected RectangleF GetLabelBounds(Graphics g, string text, Rectangle tickRect)
		{
			baseChartAnnotation.baseAnnoTextRectData data = this.GetLabelTextRect(g, text, this.annotation.AnnotationRotation, tickRect);
			RectangleF bounds;

			// Rotated labels take the extents of the turned rectangle; the result is widened to
			// whole pixels.
			if (this.annotation.AnnotationRotation == 0)
				bounds = data.unrotatedRect;
			else
				bounds = this.annotation.getAnnoExtents(data);

			// The text data holds a transform that must be released.
			data.Dispose();

			return base.ToRectangleF(Rectangle.Ceiling(bounds));
		}

		virtual protected void DrawLabelText(Graphics g, Rectangle bounds, Brush brush, string text, Rectangle tickRect)
		{
			if (this.tickLabels.Equals(TickLabelsEnum.None))
				return;

			baseChartAnnotation.baseAnnoTextRectData data = this.GetLabelTextRect(g, text, this.annotation.AnnotationRotation, tickRect);
			GraphicsState state = g.Save();

			g.MultiplyTransform(data.transform, MatrixOrder.Prepend);
			int index = -1;

			if (this.GetLogScale())
				index = text.IndexOf("**");

			// Text before the marker is drawn as the base, lowered a quarter font height; text
			// after it follows the base's width in a font three quarters as large, a quarter
			// height higher.
			if (index >= 0)
			{
				data.unrotatedRect.Y += this.Style.Font.Height / 4;
				g.DrawString(text.Substring(0, index), this.Style.Font, brush, data.unrotatedRect.Location);
				var baseSize = g.MeasureString(text.Substring(0, index), this.Style.Font);
				Font font = new Font(this.Style.Font.FontFamily, 0.75f * this.Style.Font.Size, this.Style.Font.Style);

				data.unrotatedRect.Y -= this.Style.Font.Height / 4;
				data.unrotatedRect.X += baseSize.Width;
				g.DrawString(text.Substring(index + 2), font, brush, data.unrotatedRect.Location);
				font.Dispose();
			}
			else
			{
				g.DrawString(text, this.Style.Font, brush, data.unrotatedRect.Location);
			}

			g.Restore(state);
			data.Dispose();
		}

		virtual protected void DrawValueLabel(Graphics g, Rectangle bounds, Brush textBrush, ValueLabel label, Rectangle tickRect)
		{
			if (this.tickLabels.Equals(TickLabelsEnum.None))
				return;

			string text = label.Text;
			Font font = this.Style.Font;
			baseChartAnnotation.baseAnnoTextRectData data = this.GetLabelTextRect(g, text, this.annotation.AnnotationRotation, tickRect);
			GraphicsState state = g.Save();

			g.MultiplyTransform(data.transform, MatrixOrder.Prepend);

			// An empty BackColor leaves the label background unpainted.
			if (!label.BackColor.IsEmpty)
			{
				SolidBrush brush = new SolidBrush(label.BackColor);
				g.FillRectangle(brush, data.unrotatedRect);
				brush.Dispose();
			}

			g.DrawString(text, font, textBrush, data.unrotatedRect.Location);
			// The rectangle drawn last is kept in the label, where mouse hit tests read it.
			label.m_rect = (Rectangle.Round(data.unrotatedRect));

			g.Restore(state);
			data.Dispose();
		}

		private Rectangle GetAnnotationBounds(Graphics g, Rectangle tickArea)
		{
			Rectangle tickRect = this.GetTickRect(true, true, tickArea);

			// Without labels only the tick strip counts, plus the scroll bar when it is shown.
			if (this.tickLabels.Equals(TickLabelsEnum.None))
			{
				Rectangle result = tickArea;
				if (this.IsHorizontalCompass())
				{
					if (this.scrollBar.IsVisible)
						result.Width += this.scrollBar.Size;
				}
				else
				{
					if (this.scrollBar.IsVisible)
						result.Height += this.scrollBar.Size;
				}

				return result;
			}

			double[] values = this.GetLabelValues();
			bool horz = !this.IsHorizontalCompass();
			RectangleF bounds = RectangleF.Empty;
			double min, max;

			min = this.minimum;
			max = this.maximum;

			// While the scroll bar scrolls, its range decides which labels take up space.
			if (this.scrollBar != null && this.scrollBar.IsVisible && this.scrollBar.Min != this.scrollBar.Max)
			{
				min = this.scrollBar.Min;
				max = this.scrollBar.Max;
			}

			if (values != null)
			{
				bool percent = this.IsPercentStacked();

				for (int i = 0; i < values.Length; i++)
				{
					double val = values[i];

					if (val >= min && val <= max)
					{
						// Each label is measured at its own tick position; the tick rectangle is
						// centred on the pixel across the moving coordinate.
						var pixel = this.ValueToPixel(val);

						if (horz)
						{
							tickRect.X = pixel - base.Half(tickRect.Width);
						}
						else
						{
							tickRect.Y = pixel - base.Half(tickRect.Height);
						}

						RectangleF labelBounds = RectangleF.Empty;

						if (this.UsesValueLabels())
						{
							// Value label text is looked up by the same index as the filtered
							// value list.
							labelBounds = this.GetLabelBounds(g, this.valueLabels.Chart_Axis_GetVectorTextAt(i), tickRect);
						}
						else if (percent && this.GetAnnotationFormat() == FormatEnum.NumericGeneral)
						{
							labelBounds = this.GetLabelBounds(g, this.FormatPercent(val), tickRect);
						}
						else
						{
							labelBounds = this.GetLabelBounds(g, this.annotation.getAnnoFormatString(val, this.isLogScale ? this.logBase : -1), tickRect);
						}

						if (bounds.IsEmpty)
						{
							bounds = labelBounds;
						}
						else
						{
							ChartMath.UnionRect(ref bounds, ref labelBounds);
						}
					}
				}
			}

			// Mixed annotation also counts each value label inside the range.
			if (this.annotationMethod == AnnotationMethodEnum.Mixed)
			{
				foreach (ValueLabel vl in this.GetValueLabels())
				{
					double val = vl.Value;

					if (val < min || val > max)
						continue;

					var pixel = this.ValueToPixel(val);

					if (horz)
					{
						tickRect.X = pixel - base.Half(tickRect.Width);
					}
					else
					{
						tickRect.Y = pixel - base.Half(tickRect.Height);
					}

					RectangleF labelBounds = this.GetLabelBounds(g, vl.Text, tickRect);
					if (bounds.IsEmpty)
					{
						bounds = labelBounds;
					}
					else
					{
						ChartMath.UnionRect(ref bounds, ref labelBounds);
					}
				}
			}

			if (bounds.IsEmpty)
			{
				bounds = tickArea;
			}

			// When any axis scrolls, the cross-axis size shrinks to the tick strip and this axis's
			// own scroll bar, plus the gap if it is centred, is added.
			if (this.AnyScrollBarVisible())
			{
				if (this.IsHorizontalCompass())
				{
					bounds.Y = (float)tickArea.Y;
					bounds.Height = (float)tickArea.Height;

					if (this.scrollBar.Visible)
					{
						bounds.Width += scrollBar.Size;
						if (this.scrollBar.Alignment == StringAlignment.Center)
							bounds.Width += this.scrollBarGap;
					}
				}
				else
				{
					bounds.X = (float)tickArea.X;
					bounds.Width = (float)tickArea.Width;

					if (this.scrollBar.Visible)
					{
						bounds.Height += scrollBar.Size;
						if (this.scrollBar.Alignment == StringAlignment.Center)
							bounds.Height += this.scrollBarGap;
					}
				}
			}

			return Rectangle.Ceiling(bounds);
		}

		internal Point GetCenterPoint()
		{
			// Integer halves of the summed edges give the centre; GetCenterPointF below keeps the
			// same halving.
			return new Point(base.Half(this.plotRect.Left + this.plotRect.Right), base.Half(this.plotRect.Top + this.plotRect.Bottom));
		}

		internal PointF GetCenterPointF()
		{
			return new PointF(base.Half(this.plotRect.Left + this.plotRect.Right), base.Half(this.plotRect.Top + this.plotRect.Bottom));
		}

		/// <summary>
		/// Only circular axes expose their plot rectangle; rectangular ones return an empty
		/// rectangle.
		/// </summary>
		internal Rectangle GetPlotRect()
		{
			if (this.IsPolarOrRadar())
				return this.plotRect;
			else
				return Rectangle.Empty;
		}

		internal RectangleF GetPlotRectF()
		{
			if (this.IsPolarOrRadar())
				return base.ToRectangleF(this.plotRect);
			else
				return RectangleF.Empty;
		}

		internal bool IsPercentStacked()
		{
			if (this.IsYAxis())
			{
				if (this.GetChartGroups() != null)
					return this.GetChartGroups()[(0)]._is100PcStacked;
			}
			else if (this.IsY2Axis() && this.GetChartGroups() != null)
			{
				return this.GetChartGroups()[(1)]._is100PcStacked;
			}

			return false;
		}

		public void DrawAxisLine(Graphics g)
		{
			if (!this.Visible || !this.isVisibleAxis || this.lineWidth <= 0)
				return;

			// On rectangular axes plotRect is the axis line itself and is simply filled.
			if (this.IsCartesian())
			{
				Brush brush = new SolidBrush(this.Style.ForeColor);
				g.FillRectangle(brush, this.plotRect);
				brush.Dispose();
				return;
			}

			Pen pen = new Pen(this.Style.ForeColor, this.lineWidth);
			if (this.IsXAxis())
			{
				// The angle axis is the outer circle.
				g.DrawEllipse(pen, this.plotRect);
			}
			else if (this.IsPolarOrRadar())
			{
				// The radius axis draws two perpendicular diameters at the start angle, with y
				// negated for screen coordinates and mirrored for a reversed X axis. With start 0
				// and radius 100, the first line runs from (100,0) to (-100,0) about the centre,
				// then the swap gives (0,-100) and (0,100). A radar draws only the second line's
				// half from the top down to the centre.
				double startAngle = this.GetCircular().GetStartRadians();
				double radius = this.plotRect.Width / 2;
				double cos = System.Math.Cos(startAngle);
				double sin = -System.Math.Sin(startAngle);

				if (this.GetAxesArea().AxisX().isReversed)
				{
					sin = -sin;
				}

				Point center = this.GetCenterPoint();
				Size first = new Size(ChartMath.RoundToPixel(radius * cos), ChartMath.RoundToPixel(radius * sin));
				Size second = new Size(ChartMath.RoundToPixel(-radius * cos), ChartMath.RoundToPixel(-radius * sin));
				g.DrawLine(pen, center.X + first.Width, center.Y + first.Height, center.X + second.Width, center.Y + second.Height);

				int width = first.Width;
				first = new Size(first.Height, -width);
				second = new Size(second.Height, width);

				if (this.IsRadar())
					second = Size.Empty;

				g.DrawLine(pen, center.X + first.Width, center.Y + first.Height, center.X + second.Width, center.Y + second.Height);
			}

			pen.Dispose();
		}

		public override void Draw(System.Drawing.Graphics g, System.Drawing.Rectangle r)
		{
			if ((!Visible || !this.isVisibleAxis))
				return;

			// Opaque is turned off so base.Draw does not paint over what is beneath the axis.
			if (m_ChartStyle != null)
				m_ChartStyle.utilStyle().Attributes["Opaque"] = false;

			// A crossed axis gets its laid-out size back and moves to the cross pixel on the
			// paired axis; North and West subtract their size so their inner edge meets the cross
			// line.
			if (this.IsCartesian() && !this.autoCross && this.GetAxesArea().GetPlotArea().view3D.Depth == 0)
			{
				this.m_size = this.crossSize;

				var paired = this.GetPairedAxis();

				if (this.crossValue >= paired.minimum && this.crossValue <= paired.maximum)
				{
					switch (this.m_compass)
					{
						case BaseCompassEnum.North:
							this.m_location.Y = ChartMath.RoundToPixel((this.crossValue * paired.GetScale() + paired.GetOffset())) - this.m_size.Height;
							break;
						case BaseCompassEnum.South:
							this.m_location.Y = ChartMath.RoundToPixel((this.crossValue * paired.GetScale() + paired.GetOffset()));
							break;
						case BaseCompassEnum.East:
							this.m_location.X = ChartMath.RoundToPixel((this.crossValue * paired.GetScale() + paired.GetOffset()));
							break;
						case BaseCompassEnum.West:
							this.m_location.X = ChartMath.RoundToPixel((this.crossValue * paired.GetScale() + paired.GetOffset())) - this.m_size.Width;
							break;
					}
				}
			}

			// The size grows by one pixel around base.Draw and shrinks back afterwards.
			m_size.Width += 1;
			m_size.Height += 1;

			var is3D = this.GetAxesArea().GetPlotArea().Is3D();

			bool farScrollBar = this.scrollBar.Visible && this.scrollBar.Alignment == StringAlignment.Far;
			bool titleDrawn = false;

			if (this.Text != null && this.Text.Length > 0)
			{
				// In 3D a title that no longer fits the shortened axis uses the unshifted
				// rectangle, and a far scroll bar moves the title inward by the bar size. The
				// rectangle is restored afterwards.
				if (is3D || farScrollBar)
				{
					Point savedLocation = this.m_location;
					Size savedSize = this.m_size;

					if (is3D)
					{
						if (this.IsHorizontalCompass())
						{
							if (this.GetContentWidth(g, m_size.Height) > this.titleSize.Width)
							{
								m_location = unshiftedLocation;
								m_size = unshiftedSize;
							}
						}
						else
						{
							if (this.GetContentHeight(g, m_size.Width) > this.titleSize.Height)
							{
								this.m_location = this.unshiftedLocation;
								this.m_size = this.unshiftedSize;
							}
						}
					}

					if (farScrollBar)
					{
						switch (m_compass)
						{
							case BaseCompassEnum.West:
								m_location.X += this.scrollBar.Size;
								break;
							case BaseCompassEnum.East:
								m_location.X -= this.scrollBar.Size;
								break;
							case BaseCompassEnum.South:
								m_location.Y -= this.scrollBar.Size;
								break;
							case BaseCompassEnum.North:
								m_location.Y += this.scrollBar.Size;
								break;
						}
					}

					base.Draw(g, new Rectangle(m_location, m_size));
					this.m_location = savedLocation;
					this.m_size = savedSize;
					titleDrawn = true;
				}
			}

			if (!titleDrawn)
				base.Draw(g, r);

			m_size.Width -= 1;
			m_size.Height -= 1;

			if (this.IsCartesian())
				this.DrawRectAxis(g, r);
			else
				this.DrawCircularAxis(g, r);
		}

		void iChartRect.Draw(Graphics g, System.Drawing.Rectangle rect)
		{
			this.Draw(g, rect);
		}

		/// <summary>
		/// Side axes stretch vertically to include the labels, top and bottom axes horizontally;
		/// circular axes return their whole rectangle.
		/// </summary>
		internal System.Drawing.Rectangle GetBounds()
		{
			if (this.IsCartesian())
			{
				Rectangle bounds = Rectangle.Empty;

				if ((this.GetCompass() == CompassEnum.East) || (this.GetCompass() == CompassEnum.West))
				{
					int top = Math.Min(this.m_location.Y, this.labelRect.Top);
					int bottom = Math.Max((this.m_location.Y + this.m_size.Height), this.labelRect.Bottom);

					bounds =
						new Rectangle(
							this.m_location.X,
							top,
							this.m_size.Width,
							(bottom - top));
				}
				else
				{
					int left = Math.Min(this.m_location.X, this.labelRect.Left);
					int right = Math.Max((this.m_location.X + this.m_size.Width), this.labelRect.Right);

					bounds =
						new Rectangle(
							left,
							this.m_location.Y,
							(right - left),
							this.m_size.Height);
				}

				return bounds;
			}

			return this._rect;
		}

		private Size GetMaxLabelSize(Graphics g)
		{
			SizeF maxSize = SizeF.Empty;
			double[] values = this.GetLabelValues();

			if (values != null)
			{
				int count = values.Length;

				for (int i = 0; i < count; i++)
				{
					double value = values[i];
					SizeF size = SizeF.Empty;

					// Only Values and ValueLabels are measured; any other method leaves every size
					// at zero.
					switch (this.annotationMethod)
					{
						case AnnotationMethodEnum.Values:
							size = g.MeasureString(this.annotation.getAnnoFormatString(value), this.Style.Font);
							break;
						case AnnotationMethodEnum.ValueLabels:
							size = g.MeasureString(this.valueLabels.Chart_Axis_GetVectorTextAt(i), this.Style.Font);
							break;
					}

					if (maxSize.Width < size.Width)
						maxSize.Width = size.Width;
					if (maxSize.Height < size.Height)
						maxSize.Height = size.Height;
				}
			}

			// Adding 0.5 before ToSize, which truncates, rounds to the nearest pixel.
			maxSize.Width += 0.5f;
			maxSize.Height += 0.5f;

			return maxSize.ToSize();
		}

		private bool InRange(double min, double value, double max)
		{
			return min <= value && value <= max;
		}

		private void AlignPolarLabel(double angle, ref RectangleF rect)
		{
			// A reversed polar X axis draws angles the other way, so the label angle is mirrored
			// to match.
			if (this.GetAxesArea().AxisX().isReversed && IsPolar())
				angle = 360 - angle; // polar graphs get messed up w/ reverse x axis if angle is not corrected.

			if (this.IsRadar())
			{
				angle -= this.GetCircular().GetStartDegrees();

				if (angle < 0)
					angle += 360;
			}

			// Sectors of the circle push the label rectangle outward from its point: near 0
			// degrees to the right and centred vertically, near 90 centred above, near 180 to the
			// left. Shared boundary angles take the first matching sector.
			if (this.InRange(0, angle, 30) || this.InRange(330, angle, 360))
			{
				rect.X += 1;
				rect.Y -= rect.Height / 2;
			}
			else if (this.InRange(30, angle, 74))
			{
				rect.X += 1;
				rect.Y -= rect.Height;
			}
			else if (this.InRange(74, angle, 105))
			{
				rect.X -= rect.Width / 2;
				rect.Y -= rect.Height + 1;
			}
			else if (this.InRange(105, angle, 150))
			{
				rect.X -= rect.Width + 1;
				rect.Y -= rect.Height;
			}
			else if (this.InRange(150, angle, 210))
			{
				rect.X -= rect.Width + 1;
				rect.Y -= rect.Height / 2;
			}
			else if (this.InRange(210, angle, 254))
			{
				rect.X -= rect.Width + 1;
			}
			else if (this.InRange(254, angle, 285))
			{
				rect.X -= rect.Width / 2;
				rect.Y += 1;
			}
			else if (this.InRange(285, angle, 330))
			{
				rect.X += 1;
			}
		}

		internal bool IsPiRatio()
		{
			return this.IsPolar() && !this.IsDegrees() && ((Polar)(object)(this.GetCircular())).PiRatioAnnotations;
		}

		/// <summary>
		/// Draws one angle label at location in the direction (dirX, dirY); pi ratios are drawn in
		/// multiples of pi/8.
		/// </summary>
		protected void DrawPolarLabel(Brush brush, Graphics g, PointF location, double value, double dirX, double dirY)
		{
			double radians, degrees;
			int numerator = 0;
			int denominator = PiDivisions;

			if (this.IsRadar())
			{
				// Radar labels take their angle from the spoke direction, with y negated for
				// screen coordinates.
				radians = Math.Atan2(-dirY, dirX);
				degrees = this.GetCircular().RadiansToDegrees(radians);
			}
			else
			{
				// On a pi-ratio axis the value is a count of eighths: 3 becomes 3π/8 radians.
				if (this.IsPiRatio() && this.annotationMethod != AnnotationMethodEnum.ValueLabels)
				{
					numerator = (int)System.Math.Round(value);
					value = numerator * System.Math.PI / denominator;
				}

				if (this.IsDegrees())
				{
					degrees = value;
					radians = this.GetCircular().DegreesToRadians(degrees);
				}
				else
				{
					radians = value;
					degrees = this.GetCircular().RadiansToDegrees(radians);
				}
			}

			// The start angle is added and the sum wrapped into 0..360 before aligning.
			double angle = (degrees + this.GetCircular().GetStartDegrees()) % 360;

			if (angle < 0)
				angle += 360;

			RectangleF bounds = RectangleF.Empty;
			string text = "";
			bool colorChanged = false;

			if (this.annotationMethod.Equals(AnnotationMethodEnum.ValueLabels))
			{
				numerator = 0;
				ValueLabel label = this.valueLabels.FindLabel(value, false);

				if (label != null)
				{
					// A label colour changes the shared brush only for this label; it is restored
					// at the end.
					if (!label.Color.IsEmpty)
					{
						((SolidBrush)brush).Color = label.Color;
						colorChanged = true;
					}

					text = label.Text;
				}

				var size = g.MeasureString(text, this.Style.Font);

				bounds = new RectangleF(location, size);
			}
			else if (numerator == 0)
			{
				text = this.annotation.getAnnoFormatString(value);
				SizeF size = g.MeasureString(text, this.Style.Font);

				bounds = new RectangleF(location, size);
			}
			else
			{
				// The fraction of eighths is reduced: 4/8 becomes 1/2, and 8/8 reduces to 1/1, so
				// no fraction text is written and only the pi sign shows.
				while (numerator % 2 == 0)
				{
					numerator = base.Half(numerator);
					denominator = base.Half(denominator);
				}

				if (numerator != denominator)
					text = numerator.ToString() + "/" + denominator.ToString();

				text += " ";
				SizeF size = g.MeasureString(text, this.Style.Font);
				// denominator is reused to hold the pixel width of the fraction text, where the pi
				// sign is drawn.
				denominator = ChartMath.RoundToPixel(size.Width + 1);
				// An extra character is measured so the label rectangle leaves room for the pi
				// sign.
				size = g.MeasureString(text + "p", this.Style.Font);
				bounds = new RectangleF(location, size);
			}

			this.AlignPolarLabel(angle, ref bounds);
			g.DrawString(text, this.Style.Font, brush, bounds.Location);

			if (numerator != 0)
			{
				bounds.X += denominator;
				bounds.Y -= bounds.Height / 4;
				// "p" in the Symbol font is drawn as the pi sign; where the system has no Symbol
				// font (Mono on Linux) and substitutes another, the pi character is drawn.
				g.DrawString(symbolFont.Name == "Symbol" ? "p" : "\u03c0", symbolFont, brush, bounds.Location);
			}

			if (colorChanged)
				((SolidBrush)brush).Color = this.Style.ForeColor;
		}

		public void LayoutCircularAxis(Graphics g, Rectangle bounds)
		{
			if (this.IsXAxis())
			{
				if (this.IsPiRatio())
				{
					// The symbol font is kept only for pi-ratio axes and made again when the label
					// font size changes.
					if (this.symbolFont != null && this.symbolFont.Size != this.Style.Font.Size)
					{
						this.symbolFont.Dispose();
						this.symbolFont = null;
					}

					if (this.symbolFont == null)
						this.symbolFont = new Font("Symbol", this.Style.Font.Size);
				}
				else if (this.symbolFont != null)
				{
					this.symbolFont.Dispose();
					this.symbolFont = null;
				}

				// The plot square starts from the bounds, is fitted to free space, and shrinks by
				// the largest label plus a margin; lineWidth 2 gives a margin of 9 pixels.
				this.plotRect = bounds;
				// fit within free space, if it can be:
				this.AdjustContainingRect(ref this.plotRect, this.m_location, this.m_size);
				int margin = ChartMath.RoundToPixel((1f + this.lineWidth) * 3f);
				Size size = this.GetMaxLabelSize(g);
				size.Width = -(size.Width + margin);
				size.Height = -(size.Height + margin);
				this.plotRect.Inflate(size);

				// The longer side is cut to the shorter and centred, so the circle fits a square.
				if (this.plotRect.Width >= this.plotRect.Height)
				{
					this.plotRect.X = (this.plotRect.Left + this.plotRect.Right) / 2 - (this.plotRect.Height + 1) / 2;
					this.plotRect.Width = this.plotRect.Height;
				}
				else
				{
					this.plotRect.Y = (this.plotRect.Top + this.plotRect.Bottom) / 2 - (this.plotRect.Width + 1) / 2;
					this.plotRect.Height = this.plotRect.Width;
				}

				// The radius axis shares the same square.
				this.GetAxesArea().AxisY().plotRect = this.plotRect;
			}
			else
			{
				// Radius axes occupy no space; they only mark a corner of the bounds.
				switch (this.m_compass)
				{
					case BaseCompassEnum.North:
					case BaseCompassEnum.West:
						this.m_location = bounds.Location;
						break;

					case BaseCompassEnum.South:
					case BaseCompassEnum.East:
						this.m_location = new Point(bounds.Right, bounds.Bottom);
						break;
				}

				this.m_size = Size.Empty;
			}

			this.ComputeCircularRange(g);
		}

		private bool ContainsPoint(Point point, Point[] points)
		{
			bool found = false;
			if (points != null)
			{
				int count = points.Length;
				for (int i = 0; i < count; i++)
				{
					if (point.X == points[i].X && point.Y == points[i].Y)
					{
						found = true;
						break;
					}
				}
			}
			return found;
		}

		/// <summary>
		/// Draws one spoke tick at point, skipping points already used by major ticks; a major tick
		/// also draws its label.
		/// </summary>
		private void DrawRadialTick(Brush brush, Pen pen, Graphics g, Point point, double value, bool isMajor, Point[] majorPoints)
		{
			TickMarksEnum tickMarks;
			if (isMajor)
			{
				tickMarks = this.majorTickMarks;
			}
			else
			{
				tickMarks = this.minorTickMarks;
			}
			// Points already used by major ticks get no minor tick.
			if (this.ContainsPoint(point, majorPoints))
			{
				return;
			}
			PointF inner = this.GetCenterPointF();
			PointF outer = base.ToPointF(point);
			double dx = (double)(outer.X - inner.X);
			double dy = (double)(outer.Y - inner.Y);
			double innerLength = System.Math.Sqrt(dx * dx + dy * dy);
			double outerLength = innerLength;
			// A point at the centre has no direction and is skipped.
			if (innerLength == 0.0)
			{
				return;
			}
			double unitX = dx / innerLength;
			double unitY = dy / innerLength;
			// Ticks run 3.5 line widths for major and 2.5 for minor: Inside draws toward the
			// centre, Outside away, Cross both ways. Labels hang from the outer end.
			double factor = 0.5;
			if (isMajor)
			{
				factor += 3.0;
			}
			else
			{
				factor += 2.0;
			}
			if (tickMarks != TickMarksEnum.None)
			{
				switch (tickMarks)
				{
				case TickMarksEnum.Inside:
					innerLength -= (double)this.lineWidth * factor;
					break;
				case TickMarksEnum.Outside:
					outerLength += (double)this.lineWidth * factor;
					break;
				case TickMarksEnum.Cross:
					innerLength -= (double)this.lineWidth * factor;
					outerLength += (double)this.lineWidth * factor;
					break;
				}
			}
			outer = inner;
			inner.X += (float)(innerLength * unitX);
			inner.Y += (float)(innerLength * unitY);
			outer.X += (float)(outerLength * unitX);
			outer.Y += (float)(outerLength * unitY);
			if (!tickMarks.Equals(TickMarksEnum.None))
			{
				g.DrawLine(pen, inner, outer);
			}
			if (isMajor && !this.tickLabels.Equals(TickLabelsEnum.None) && !double.IsNaN(value) && !double.IsInfinity(value))
			{
				this.DrawPolarLabel(brush, g, outer, value, unitX, unitY);
			}
		}

		/// <summary>
		/// Transforms copies of the two points, leaving the callers' points unchanged.
		/// </summary>
		private void DrawTransformedLine(Graphics g, Pen pen, Point start, Point end, Matrix transform)
		{
			if (transform == null)
			{
				g.DrawLine(pen, start, end);
				return;
			}
			Point[] points = new Point[]
			{
				start,
				end
			};
			transform.TransformPoints(points);
			g.DrawLine(pen, points[0], points[1]);
		}

		/// <summary>
		/// Draws a radius tick at radius pixels on all four spokes, rotated to the start angle, and
		/// labels the one on the compass side.
		/// </summary>
		private void DrawRadiusTick(Brush brush, Pen pen, Graphics g, int radius, double value, bool isMajor)
		{
			// Values outside the axis range get no tick.
			if (value > this.maximum || value < this.minimum)
			{
				return;
			}
			TickMarksEnum tickMarks;
			if (isMajor)
			{
				tickMarks = this.majorTickMarks;
			}
			else
			{
				tickMarks = this.minorTickMarks;
			}
			bool drawTicks = tickMarks != TickMarksEnum.None && !this.IsRadar();
			RectangleF labelBounds = RectangleF.Empty;
			Matrix rotation = null;
			Point center = this.GetCenterPoint();
			// Radar charts draw no radius ticks. Otherwise half the tick length is lineWidth times
			// factor plus a half, so lineWidth 2 gives 7 pixels for a major tick.
			int tickHalf = 0;
			if (!this.IsRadar())
			{
				int factor;
				if (isMajor)
				{
					factor = MajorTickFactor;
				}
				else
				{
					factor = MinorTickFactor;
				}
				tickHalf = ChartMath.RoundToPixel((double)this.lineWidth * ((double)factor + 0.5));
			}
			// The rotation to the start angle follows the X axis direction.
			int direction;
			if (this.GetAxesArea().AxisX().isReversed)
			{
				direction = 1;
			}
			else
			{
				direction = -1;
			}
			double startDegrees = this.GetCircular().GetStartDegrees();
			if (startDegrees != 0.0)
			{
				rotation = new Matrix();
				rotation.RotateAt((float)((double)direction * startDegrees), base.ToPointF(center), MatrixOrder.Append);
			}
			string text = null;
			bool colorChanged = false;
			if (!double.IsNaN(value) && !double.IsInfinity(value) && !this.tickLabels.Equals(TickLabelsEnum.None))
			{
				if (this.annotationMethod.Equals(AnnotationMethodEnum.ValueLabels))
				{
					ValueLabel valueLabel = this.valueLabels.FindLabel(value, false);
					if (valueLabel != null)
					{
						Color color = valueLabel.Color;
						if (!color.IsEmpty)
						{
							((SolidBrush)brush).Color = valueLabel.Color;
							colorChanged = true;
						}
						text = valueLabel.Text;
					}
				}
				else
				{
					text = this.annotation.getAnnoFormatString(value);
				}
				if (text != null && text.Length > 0)
				{
					SizeF textSize = g.MeasureString(text, this.Style.Font);
					labelBounds = new RectangleF(PointF.Empty, textSize);
				}
			}
			bool reversed = this.GetAxesArea().AxisX().isReversed;
			// Ticks are drawn on the bottom, top, right and left spokes in turn; the one matching
			// the compass supplies the label point and adds to startDegrees the angle used to
			// align the label.
			Point start = new Point(center.X - tickHalf, center.Y + radius);
			Point end = start;
			end.X = start.X + tickHalf + tickHalf;
			if (drawTicks)
			{
				this.DrawTransformedLine(g, pen, start, end, rotation);
			}
			if (this.m_compass == BaseCompassEnum.South)
			{
				labelBounds.Location = base.ToPointF(end);
				startDegrees += 270.0;
			}
			start.Y = center.Y - radius;
			end.Y = start.Y;
			if (drawTicks)
			{
				this.DrawTransformedLine(g, pen, start, end, rotation);
			}
			if (this.m_compass == BaseCompassEnum.North)
			{
				labelBounds.Location = base.ToPointF(start);
				startDegrees += 90.0;
			}
			start.X = center.X + radius;
			end.X = start.X;
			start.Y = center.Y - tickHalf;
			end.Y = center.Y + tickHalf;
			if (drawTicks)
			{
				this.DrawTransformedLine(g, pen, start, end, rotation);
			}
			if (this.m_compass == BaseCompassEnum.East)
			{
				if (reversed)
				{
					labelBounds.Location = base.ToPointF(end);
				}
				else
				{
					labelBounds.Location = base.ToPointF(start);
				}
			}
			start.X = center.X - radius;
			end.X = start.X;
			if (drawTicks)
			{
				this.DrawTransformedLine(g, pen, start, end, rotation);
			}
			if (this.m_compass == BaseCompassEnum.West)
			{
				if (reversed)
				{
					labelBounds.Location = base.ToPointF(start);
				}
				else
				{
					labelBounds.Location = base.ToPointF(end);
				}
				startDegrees += 180.0;
			}
			// No label is drawn when no spoke matched the compass.
			if (!labelBounds.Location.IsEmpty)
			{
				if (rotation != null)
				{
					PointF[] location = new PointF[]
					{
						labelBounds.Location
					};
					rotation.TransformPoints(location);
					labelBounds.Location = location[0];
				}
				// After this quarter turn, a South label aligns as if at 0 degrees (to the right
				// of its point) and a North label at 180 (to the left).
				startDegrees += 90.0;
				startDegrees %= 360.0;
				this.AlignPolarLabel(startDegrees, ref labelBounds);
				g.DrawString(text, this.Style.Font, brush, labelBounds.Location);
			}
			if (colorChanged)
			{
				((SolidBrush)brush).Color = this.Style.ForeColor;
			}
			if (rotation != null)
			{
				rotation.Dispose();
			}
		}

		/// <summary>
		/// Pixel points for angles in values; on radar (isRadar) major spokes are spread evenly at
		/// i*circularMax/count, and radar minor ticks return null.
		/// </summary>
		private Point[] GetCircularPoints(double[] values, bool isMajor, bool isRadar, double radius, double start, double circularMax, PointF center)
		{
			if (values == null || (!isMajor && isRadar))
				return null;

			int count = values.Length;
			Point[] points = new Point[count];
			double value = 0;
			double angle = 0;
			double dx = 0;
			double dy = 0;

			for (int i = 0; i < count; i++)
			{
				// Radar major spokes are spread evenly over the turn, whatever their values.
				if (isMajor && isRadar)
					value = i * (circularMax / count);
				else
					value = values[i];

				angle = value + start;
				// angle is converted to radians by the circular settings; y is subtracted because
				// the screen y axis points down.
				angle = this.GetCircular().DisplayToRadians(angle);
				dx = radius * System.Math.Cos(angle);
				dy = radius * System.Math.Sin(angle);

				if (this.isReversed)
				{
					if (isRadar)
						dx = -dx;
					else
						dy = -dy;
				}

				DataPoint point = new DataPoint(center);
				point.X = point.X + dx;
				point.Y = point.Y - dy;
				points[i] = point.ToPoint();
			}

			return points;
		}

		/// <summary>
		/// Draws minor grid, major grid, minor ticks and major ticks with labels in that order, and
		/// the axis line last so it sits on top. Radar charts start a quarter turn later. The angle
		/// axis draws spokes from the centre; the radius axis turns values into radii, (value -
		/// minimum) * GetScale(), mirrored when reversed, and draws circles. Coinciding positions
		/// are skipped with Array.BinarySearch, which relies on each array being in ascending
		/// order.
		/// </summary>
		protected void DrawCircularAxis(Graphics g, Rectangle bounds)
		{
			bool piRatio = this.IsPiRatio();
			bool radar = this.IsRadar();
			Pen axisPen = new Pen(this.Style.ForeColor, (float)this.lineWidth);
			SolidBrush brush = new SolidBrush(this.Style.ForeColor);
			Pen majorPen = this.majorGrid._createPen();
			Pen minorPen = this.minorGrid._createPen();
			int index = 0;
			int count = 0;
			double value = 0;
			double radius = this.plotRect.Width / 2;
			PointF centerF = this.GetCenterPointF();
			Point center = this.GetCenterPoint();
			double[] majorValues = this.GetLabelValues();
			double[] minorValues = this.GetTickValues();

			this.majorTickCount = 0;
			double circularMax = this.GetCircularMax();
			double start = this.GetCircularStart();

			if (this.IsRadar())
				start += circularMax / 4;

			if (this.IsXAxis())
			{
				Point[] majorPoints = null;
				Point[] minorPoints = null;

				if (majorValues != null)
				{
					this.majorTickCount = majorValues.Length;
					majorPoints = this.GetCircularPoints(majorValues, true, radar, radius, start, circularMax, centerF);
				}

				if (minorValues != null)
					minorPoints = this.GetCircularPoints(minorValues, false, radar, radius, start, circularMax, centerF);

				Point[] gridPoints = null;

				if (this.majorGrid.Visible)
				{
					// A radar chart always uses the spokes as its major grid.
					if (this.majorGrid.AutoSpace && majorPoints != null || radar)
					{
						gridPoints = majorPoints;
						this.majorGrid.spacingValue = this.GetMajorUnit();
					}
					else if (!this.majorGrid.AutoSpace && this.majorGrid.Spacing > 0)
					{
						double[] gridValues = this.GetTickValuesAt(this.majorGrid.Spacing, true);
						gridPoints = this.GetCircularPoints(gridValues, false, radar, radius, start, circularMax, centerF);
					}
				}

				if (this.minorGrid.Visible && !radar)
				{
					Point[] minorGridPoints = null;

					if (this.minorGrid.AutoSpace && minorPoints != null)
					{
						minorGridPoints = minorPoints;
						this.minorGrid.spacingValue = this.GetMinorUnit();
					}
					else if (!this.minorGrid.AutoSpace && this.minorGrid.Spacing > 0)
					{
						double[] minorGridValues = this.GetTickValuesAt(this.minorGrid.Spacing, false);
						minorGridPoints = this.GetCircularPoints(minorGridValues, false, radar, radius, start, circularMax, centerF);
					}

					if (minorPen != null && minorGridPoints != null)
					{
						count = minorGridPoints.Length;
						for (index = 0; index < count; index++)
						{
							Point point = minorGridPoints[index];
							if (!this.ContainsPoint(point, gridPoints))
								g.DrawLine(minorPen, center, point);
						}
					}
				}

				if (majorPen != null && this.majorGrid.Visible && gridPoints != null)
				{
					count = gridPoints.Length;
					for (index = 0; index < count; index++)
						g.DrawLine(majorPen, center, gridPoints[index]);
				}

				if (this.minorTickMarks != TickMarksEnum.None && minorPoints != null)
				{
					count = minorPoints.Length;
					for (index = 0; index < count; index++)
						this.DrawRadialTick(brush, axisPen, g, minorPoints[index], double.NaN, false, majorPoints);
				}

				if (majorPoints != null)
				{
					count = majorPoints.Length;
					for (index = 0; index < count; index++)
					{
						value = majorValues[index];

						if (piRatio && !this.IsRadar() && this.annotationMethod != AnnotationMethodEnum.ValueLabels)
							value = value / System.Math.PI * 8;

						this.DrawRadialTick(brush, axisPen, g, majorPoints[index], value, true, null);
					}
				}
			}
			else
			{
				int[] majorRadii = null;
				int[] minorRadii = null;

				if (majorValues != null)
				{
					count = majorValues.Length;
					majorRadii = new int[count];
					for (index = 0; index < count; index++)
					{
						value = majorValues[index] - this.minimum;
						if (this.isReversed)
							value = this.maximum - this.minimum - value;
						majorRadii[index] = (int)System.Math.Round(value * this.GetScale());
					}
				}

				if (minorValues != null)
				{
					count = minorValues.Length;
					minorRadii = new int[count];
					for (index = 0; index < count; index++)
					{
						value = minorValues[index] - this.minimum;
						if (this.isReversed)
							value = this.maximum - this.minimum - value;
						minorRadii[index] = (int)System.Math.Round(value * this.GetScale());
					}
				}

				double[] gridValues = null;
				int[] gridRadii = null;

				if (this.majorGrid.Visible)
				{
					if (this.majorGrid.AutoSpace && majorRadii != null)
					{
						gridValues = majorValues;
						gridRadii = majorRadii;
						this.majorGrid.spacingValue = this.GetMajorUnit();
					}
					else if (!this.majorGrid.AutoSpace && this.majorGrid.Spacing > 0)
					{
						gridValues = this.GetTickValuesAt(this.majorGrid.Spacing, true);
						count = gridValues.Length;
						gridRadii = new int[count];
						for (index = 0; index < count; index++)
						{
							value = gridValues[index] - this.minimum;
							if (this.isReversed)
								value = this.maximum - this.minimum - value;
							gridRadii[index] = (int)System.Math.Round(value * this.GetScale());
						}
					}
				}

				int gridRadius, diameter;
				Rectangle circle;

				if (this.minorGrid.Visible)
				{
					double[] minorGridValues = null;
					int[] minorGridRadii = null;

					if (this.minorGrid.AutoSpace && minorRadii != null)
					{
						minorGridValues = minorValues;
						minorGridRadii = minorRadii;
						this.minorGrid.spacingValue = this.GetMinorUnit();
					}
					else if (!this.minorGrid.AutoSpace && this.minorGrid.Spacing > 0)
					{
						minorGridValues = this.GetTickValuesAt(this.minorGrid.Spacing, false);
						count = minorGridValues.Length;
						minorGridRadii = new int[count];
						for (index = 0; index < count; index++)
						{
							value = minorGridValues[index] - this.minimum;
							if (this.isReversed)
								value = this.maximum - this.minimum - value;
							minorGridRadii[index] = (int)System.Math.Round(value * this.GetScale());
						}
					}

					if (minorPen != null && minorGridRadii != null)
					{
						count = minorGridRadii.Length;
						for (index = 0; index < count; index++)
						{
							// A minor circle is skipped when its value or its radius matches a
							// major circle.
							if (gridValues == null || Array.BinarySearch<double>(gridValues, minorGridValues[index]) < 0)
							{
								gridRadius = minorGridRadii[index];
								if (gridRadii == null || Array.BinarySearch<int>(gridRadii, gridRadius) < 0)
								{
									diameter = gridRadius + gridRadius;
									circle = new Rectangle(center.X - gridRadius, center.Y - gridRadius, diameter, diameter);
									g.DrawEllipse(minorPen, circle);
								}
							}
						}
					}
				}

				if (majorPen != null && this.majorGrid.Visible && gridRadii != null)
				{
					count = gridRadii.Length;
					for (index = 0; index < count; index++)
					{
						gridRadius = gridRadii[index];
						diameter = gridRadius + gridRadius;
						circle = new Rectangle(center.X - gridRadius, center.Y - gridRadius, diameter, diameter);
						g.DrawEllipse(majorPen, circle);
					}
				}

				if (this.minorTickMarks != TickMarksEnum.None && minorRadii != null)
				{
					count = minorRadii.Length;
					for (index = 0; index < count; index++)
					{
						int tickRadius = minorRadii[index];
						if (majorRadii == null || Array.BinarySearch<int>(majorRadii, tickRadius) < 0)
							this.DrawRadiusTick(brush, axisPen, g, tickRadius, double.NaN, false);
					}
				}

				if (majorRadii != null)
				{
					count = majorRadii.Length;
					for (index = 0; index < count; index++)
						this.DrawRadiusTick(brush, axisPen, g, majorRadii[index], majorValues[index], true);
				}
			}

			this.DrawAxisLine(g);

			if (minorPen != null)
				minorPen.Dispose();

			if (majorPen != null)
				majorPen.Dispose();

			brush.Dispose();
			axisPen.Dispose();
		}

		/// <summary>
		/// Draws a grid line moved by the 3D depth delta. Ends that would leave the plot keep their
		/// original position; if the moved line itself falls outside the plot, nothing is drawn. A
		/// connector joins the original end to the moved line.
		/// </summary>
		private void DrawShiftedLine(Graphics g, Pen pen, Point start, Point end, int deltaX, int deltaY)
		{
			PlotRect plot = this.GetAxesArea().GetPlotArea();

			if (this.IsHorizontalCompass())
			{
				int startX = start.X + deltaX;
				if (startX < plot._left || startX > plot._right)
					startX = start.X;

				int endX = end.X + deltaX;
				if (endX < plot._left || endX > plot._right)
					endX = end.X;

				int lineY = start.Y + deltaY;
				if (lineY > plot._top && lineY < plot._bottom)
				{
					g.DrawLine(pen, startX, lineY, endX, lineY);

					if (deltaX < 0)
						g.DrawLine(pen, end.X, end.Y, endX, lineY);
					else
						g.DrawLine(pen, start.X, start.Y, startX, lineY);
				}
			}
			else
			{
				int startY = start.Y + deltaY;
				if (startY < plot._top || startY > plot._bottom)
					startY = start.Y;

				int endY = end.Y + deltaY;
				if (endY < plot._top || endY > plot._bottom)
					endY = end.Y;

				int lineX = start.X + deltaX;
				if (lineX > plot._left && lineX < plot._right)
				{
					g.DrawLine(pen, lineX, startY, lineX, endY);

					if (deltaY < 0)
						g.DrawLine(pen, end.X, end.Y, lineX, endY);
					else
						g.DrawLine(pen, start.X, start.Y, lineX, startY);
				}
			}
		}

		private string FormatPercent(double value)
		{
			string text = "";

			try
			{
				// p0 shows a fraction as a whole percent, so 0.25 becomes 25 percent in the
				// current culture's layout.
				text = value.ToString("p0");
			}
			catch (FormatException)
			{
				text = value.ToString();
			}

			return text;
		}

		protected void DrawRectAxis(Graphics g, Rectangle bounds)
		{
			int axisX = this.m_location.X;
			int axisY = this.m_location.Y;
			int axisWidth = this.m_size.Width;
			int axisHeight = this.m_size.Height;
			int thickness = this.lineWidth;
			// A negative size means the axis was never laid out; nothing is drawn.
			bool isEmpty = axisWidth < 0 || axisHeight < 0;

			if (isEmpty)
				return;

			int deltaX = 0;
			int deltaY = 0;
			bool is3D = this.GetAxesArea().GetPlotArea().Is3D();

			// The depth delta is truncated to whole pixels here, while the offsets use rounding.
			if (is3D)
			{
				deltaX = (int)this.GetAxesArea().GetPlotArea().view3D.DeltaX;
				deltaY = (int)this.GetAxesArea().GetPlotArea().view3D.DeltaY;
			}

			// The line is a strip of lineWidth at the inner edge of the axis box: the bottom edge
			// for North, the top for South, the left for East, the right for West.
			switch (this.m_compass)
			{
				case BaseCompassEnum.North:
					axisY += axisHeight - thickness;
					axisHeight = thickness;
					break;
				case BaseCompassEnum.South:
					axisHeight = thickness;
					break;
				case BaseCompassEnum.East:
					axisWidth = thickness;
					break;
				case BaseCompassEnum.West:
					axisX += axisWidth - thickness;
					axisWidth = thickness;
					break;
			}

			SolidBrush brush = new SolidBrush(this.Style.ForeColor);

			// A crossed axis moves its line to the cross pixel, but only for a cross strictly
			// inside the paired range.
			if (!this.autoCross && this.GetAxesArea().GetPlotArea().view3D.Depth == 0)
			{
				ChartAxis paired = this.GetPairedAxis();

				if (this.crossValue > paired.minimum && this.crossValue < paired.maximum)
				{
					switch (this.m_compass)
					{
						case BaseCompassEnum.North:
						case BaseCompassEnum.South:
							axisY = ChartMath.RoundToPixel(this.crossValue * paired.GetScale() + paired.GetOffset());
							break;
						case BaseCompassEnum.East:
						case BaseCompassEnum.West:
							axisX = ChartMath.RoundToPixel(this.crossValue * paired.GetScale() + paired.GetOffset());
							break;
					}
				}
			}

			this.DrawScrollBar(g, axisX, axisY, axisWidth, axisHeight);
			// plotRect now holds the line rectangle; the ticks and value label markers are placed
			// against it.
			this.plotRect = new Rectangle(axisX, axisY, axisWidth, axisHeight);

			if (this.lineWidth > 0 && !isEmpty)
			{
				// A near scroll bar sits next to the line, so the line moves outward past it.
				if (this.scrollBar.Visible && this.scrollBar.Alignment == StringAlignment.Near)
				{
					switch (this.m_compass)
					{
						case BaseCompassEnum.West:
							this.plotRect.Offset(-this.scrollBar.Size, 0);
							break;
						case BaseCompassEnum.East:
							this.plotRect.Offset(this.scrollBar.Size, 0);
							break;
						case BaseCompassEnum.South:
							this.plotRect.Offset(0, this.scrollBar.Size);
							break;
						case BaseCompassEnum.North:
							this.plotRect.Offset(0, -this.scrollBar.Size);
							break;
					}
				}

				g.FillRectangle(brush, this.plotRect);
			}

			Rectangle majorTick = this.GetTickRect(true, false, this.plotRect);
			Rectangle minorTick = this.GetTickRect(false, false, this.plotRect);
			// DrawRectAxis learns the moving coordinate from the -1 that GetTickRect leaves in
			// tick rectangles of top and bottom axes.
			bool horizontal = majorTick.X == -1;
			double[] majorValues = this.GetLabelValues();
			double[] minorValues = this.GetTickValues();
			double halfWidth = 0;

			if (majorValues != null)
				this.majorTickCount = majorValues.Length;
			else
				this.majorTickCount = 0;

			int[] majorPositions = null;
			int index = 0;
			double value = 0;
			int position = 0;
			PlotRect plot = this.GetAxesArea().GetPlotArea();
			Point lineStart = Point.Empty;
			Point lineEnd = Point.Empty;
			bool inside = true;
			Pen pen = null;

			if (this.majorGrid.Visible || this.minorGrid.Visible)
			{
				if (this.IsHorizontalCompass())
				{
					lineStart.X = plot._left;
					lineEnd.X = plot._right;
				}
				else
				{
					lineStart.Y = plot._top;
					lineEnd.Y = plot._bottom;
				}
			}

			double[] gridValues = null;
			int[] gridPositions = null;
			int border = plot.Style.Border.Thickness;
			int top = plot._top;
			int bottom = plot._bottom - border;
			int left = plot._left;
			int right = plot._right - border;
			bool hasBorder = true;

			// With a border, grid lines stop at the border, and values exactly on the bounds are
			// skipped because the border is drawn there; without one the limits reach one border
			// width further.
			if (plot.Style.Border.BorderStyle.Equals(C1ChartBase.BorderStyleEnum.None))
			{
				top -= border;
				left -= border;
				bottom += border;
				right += border;
				hasBorder = false;
			}

			if (this.majorGrid.Visible)
			{
				if (this.majorGrid.AutoSpace && majorValues != null)
				{
					this.majorGrid.spacingValue = this.majorUnit;
					gridValues = majorValues;
				}
				else if (!this.majorGrid.AutoSpace && this.majorGrid.Spacing > 0)
				{
					gridValues = this.GetTickValuesAt(this.majorGrid.Spacing, true);
				}

				if (gridValues != null)
				{
					// Half the grid thickness in value units: thickness 2 at 4 pixels per unit is
					// 0.25. The pixel of value minus that half, plus half the thickness, centres
					// the line on its value.
					halfWidth = 0.5f * this.majorGrid.Thickness / this.GetScale();

					if (double.IsInfinity(halfWidth) || double.IsNaN(halfWidth))
					{
						gridValues = null;
					}
					else
					{
						gridPositions = new int[gridValues.Length];

						for (index = 0; index < gridValues.Length; index++)
						{
							if (this.isLogScale)
							{
								value = gridValues[index];
								position = this.ValueToPixelOffset(value, halfWidth) + base.Half(this.majorGrid.Thickness);
							}
							else
							{
								value = gridValues[index] - halfWidth;
								position = this.ValueToPixel(value) + base.Half(this.majorGrid.Thickness);
							}

							gridPositions[index] = position;
						}
					}
				}
			}

			double[] minorGridValues = null;

			if (this.minorGrid.Visible && !isEmpty)
			{
				if (this.minorGrid.AutoSpace && minorValues != null)
				{
					this.minorGrid.spacingValue = this.minorUnit;
					minorGridValues = minorValues;
				}
				else if (!this.minorGrid.AutoSpace && this.minorGrid.Spacing > 0)
				{
					minorGridValues = this.GetTickValuesAt(this.minorGrid.Spacing, false);
				}

				if (minorGridValues != null)
				{
					halfWidth = 0.5f * this.minorGrid.Thickness / this.GetScale();

					if (double.IsInfinity(halfWidth) || double.IsNaN(halfWidth))
					{
						minorGridValues = null;
					}
					else
					{
						pen = this.minorGrid._createPen();

						if (pen != null)
						{
							for (index = 0; index < minorGridValues.Length; index++)
							{
								value = minorGridValues[index];

								if (hasBorder)
									inside = value > this.minimum && value < this.maximum;
								else
									inside = value >= this.minimum && value <= this.maximum;

								// A minor grid line is skipped where a major grid value or pixel
								// matches.
								if (inside && (gridValues == null || Array.BinarySearch<double>(gridValues, value) < 0))
								{
									if (this.isLogScale)
									{
										position = this.ValueToPixelOffset(value, halfWidth) + base.Half(this.minorGrid.Thickness);
									}
									else
									{
										value -= halfWidth;
										position = this.ValueToPixel(value) + base.Half(this.minorGrid.Thickness);
									}

									if (this.IsHorizontalCompass())
									{
										inside = position >= top && !(position > bottom);
										lineStart.Y = position;
										lineEnd.Y = position;
									}
									else
									{
										inside = position >= left && !(position > right);
										lineStart.X = position;
										lineEnd.X = position;
									}

									if (inside && (gridPositions == null || Array.BinarySearch<int>(gridPositions, position) < 0))
									{
										if (is3D)
											this.DrawShiftedLine(g, pen, lineStart, lineEnd, deltaX, deltaY);
										else
											g.DrawLine(pen, lineStart, lineEnd);
									}
								}
							}

							pen.Dispose();
						}
					}
				}
			}

			if (gridPositions != null && !isEmpty)
			{
				pen = this.majorGrid._createPen();

				if (pen != null)
				{
					for (index = 0; index < gridPositions.Length; index++)
					{
						value = gridValues[index];

						if (hasBorder)
							inside = value > this.minimum && value < this.maximum;
						else
							inside = value >= this.minimum && value <= this.maximum;

						if (inside)
						{
							position = gridPositions[index];

							if (this.IsHorizontalCompass())
							{
								inside = position >= top && !(position > bottom);
								lineStart.Y = position;
								lineEnd.Y = position;
							}
							else
							{
								inside = position >= left && !(position > right);
								lineStart.X = position;
								lineEnd.X = position;
							}

							if (inside)
							{
								if (is3D)
									this.DrawShiftedLine(g, pen, lineStart, lineEnd, deltaX, deltaY);
								else
									g.DrawLine(pen, lineStart, lineEnd);
							}
						}
					}

					pen.Dispose();
				}
			}

			// Ticks are centred the same way with the axis line width; an unusable scale clears
			// both value lists, so no ticks are drawn.
			halfWidth = 0.5f * this.lineWidth / this.GetScale();

			if (double.IsInfinity(halfWidth) || double.IsNaN(halfWidth))
			{
				majorValues = null;
				minorValues = null;
			}

			if (majorValues != null)
			{
				majorPositions = new int[majorValues.Length];

				for (index = 0; index < majorValues.Length; index++)
				{
					if (this.isLogScale)
					{
						value = majorValues[index];
						position = this.ValueToPixelOffset(value, halfWidth) + base.Half(this.lineWidth);
					}
					else
					{
						value = majorValues[index] - halfWidth;
						position = this.ValueToPixel(value) + base.Half(this.lineWidth);
					}

					// On a shifted 3D axis the depth delta moves ticks back onto the shifted line.
					if (is3D && this.isThreeDShifted)
					{
						if (this.IsHorizontalCompass())
							position += deltaY;
						else
							position += deltaX;
					}

					majorPositions[index] = position;
				}
			}

			if (minorValues != null)
			{
				for (index = 0; index < minorValues.Length; index++)
				{
					value = minorValues[index];

					if (value >= this.minimum && value <= this.maximum)
					{
						if (majorValues == null || Array.BinarySearch<double>(majorValues, value) < 0)
						{
							if (this.isLogScale)
							{
								position = this.ValueToPixelOffset(value, halfWidth);
							}
							else
							{
								value -= halfWidth;
								position = this.ValueToPixel(value);
							}

							if (is3D && this.isThreeDShifted)
							{
								if (this.IsHorizontalCompass())
									position += deltaY;
								else
									position += deltaX;
							}

							if (horizontal)
								minorTick.X = position;
							else
								minorTick.Y = position;

							// The minor position gets the same half-width offset as the major
							// positions before the match test, so a minor tick never covers a
							// major one.
							position += base.Half(this.GetLineWidth());

							if (majorPositions == null || Array.BinarySearch<int>(majorPositions, position) < 0)
							{
								if (!isEmpty)
									g.FillRectangle(brush, minorTick);
							}
						}
					}
				}
			}

			bool labelled = this.UsesValueLabels();

			if (majorPositions != null && !isEmpty)
			{
				bool percent = this.IsPercentStacked();

				for (index = 0; index < majorPositions.Length; index++)
				{
					position = majorPositions[index] - base.Half(this.lineWidth);

					if (horizontal)
						majorTick.X = position;
					else
						majorTick.Y = position;

					value = majorValues[index];

					if (value >= this.minimum && value <= this.maximum)
					{
						if (majorTick.Width != 0 && majorTick.Height != 0)
							g.FillRectangle(brush, majorTick);

						// Axes that use value labels draw them in DrawValueLabels instead of
						// numeric text.
						if (!labelled)
						{
							if (percent && this.GetAnnotationFormat() == FormatEnum.NumericGeneral)
								this.DrawLabelText(g, bounds, brush, this.FormatPercent(value), majorTick);
							else
								this.DrawLabelText(g, bounds, brush, this.annotation.getAnnoFormatString(value, this.isLogScale ? this.logBase : -1), majorTick);
						}
					}
				}
			}

			// Value labels are drawn for ValueLabels and Mixed annotation, and for Gantt axes that
			// use them.
			if (this.annotationMethod != AnnotationMethodEnum.Values || labelled)
				this.DrawValueLabels(g, brush, bounds, majorTick, horizontal, is3D, deltaX, deltaY);

			brush.Dispose();
		}

		private PointF[] GetMarkerPoints(ValueLabel label, float pixel)
		{
			switch (label.Appearance)
			{
				case ValueLabelAppearanceEnum.ArrowMarker:
					return this.GetArrowMarker(label, pixel);
				case ValueLabelAppearanceEnum.TriangleMarker:
					return this.GetTriangleMarker(label, pixel);
				default:
					return null;
			}
		}

		/// <summary>
		/// Custom markers get a MarkerSize square centred on the pixel just outside the line;
		/// integer halving of the size places odd sizes one pixel off centre.
		/// </summary>
		private void SetCustomMarkerRect(ValueLabel label, float pixel)
		{
			Point location = default(Point);
			int markerSize = label.MarkerSize;
			Size size = new Size(label.MarkerSize, label.MarkerSize);
			switch (GetCompass())
			{
				case CompassEnum.South:
					location.X = (int)(pixel - markerSize / 2);
					location.Y = plotRect.Bottom;
					break;
				case CompassEnum.North:
					location.X = (int)(pixel - markerSize / 2);
					location.Y = plotRect.Top - markerSize;
					break;
				case CompassEnum.West:
					location.X = plotRect.Left - markerSize;
					location.Y = (int)(pixel - markerSize / 2);
					break;
				case CompassEnum.East:
					location.X = plotRect.Right;
					location.Y = (int)(pixel - markerSize / 2);
					break;
			}
			label.m_rectMarker = new Rectangle(location, size);
		}

		/// <summary>
		/// The triangle's tip sits on the outer edge of the line and its base lies MarkerSize
		/// further out, twice as wide. South, pixel 100, bottom 50, size 6 gives (100,50),
		/// (106,56), (94,56) and a 12x6 hit rectangle at (94,50). The first point is repeated to
		/// close the shape.
		/// </summary>
		private PointF[] GetTriangleMarker(ValueLabel label, float pixel)
		{
			PointF[] array = new PointF[4];
			int markerSize = label.MarkerSize;
			switch (GetCompass())
			{
				case CompassEnum.South:
					array[0].X = pixel;
					array[0].Y = (float)plotRect.Bottom;
					array[1].X = pixel + (float)markerSize;
					array[1].Y = array[0].Y + (float)markerSize;
					array[2].X = pixel - (float)markerSize;
					array[2].Y = array[1].Y;
					label.m_rectMarker = new Rectangle((int)array[2].X, (int)array[0].Y, 2 * markerSize, markerSize);
					break;
				case CompassEnum.North:
					array[0].X = pixel;
					array[0].Y = (float)plotRect.Top;
					array[1].X = pixel + (float)markerSize;
					array[1].Y = array[0].Y - (float)markerSize;
					array[2].X = pixel - (float)markerSize;
					array[2].Y = array[1].Y;
					label.m_rectMarker = new Rectangle((int)array[2].X, (int)array[2].Y, 2 * markerSize, markerSize);
					break;
				case CompassEnum.West:
					array[0].X = (float)plotRect.Left;
					array[0].Y = pixel;
					array[1].X = array[0].X - (float)markerSize;
					array[1].Y = pixel + (float)markerSize;
					array[2].X = array[1].X;
					array[2].Y = pixel - (float)markerSize;
					label.m_rectMarker = new Rectangle((int)array[2].X, (int)array[2].Y, markerSize, 2 * markerSize);
					break;
				case CompassEnum.East:
					array[0].X = (float)plotRect.Right;
					array[0].Y = pixel;
					array[1].X = array[0].X + (float)markerSize;
					array[1].Y = pixel + (float)markerSize;
					array[2].X = array[1].X;
					array[2].Y = pixel - (float)markerSize;
					label.m_rectMarker = new Rectangle((int)array[0].X, (int)array[2].Y, markerSize, 2 * markerSize);
					break;
			}
			array[3] = array[0];
			return array;
		}

		/// <summary>
		/// An arrow of height MarkerSize: a head half the size deep and the full size wide, then a
		/// shaft half the size wide. South with size 8 gives (p,b), (p+4,b+4), (p+2,b+4),
		/// (p+2,b+8), (p-2,b+8), (p-2,b+4), (p-4,b+4), back to the tip. The hit rectangle is stored
		/// for dragging.
		/// </summary>
		private PointF[] GetArrowMarker(ValueLabel label, float pixel)
		{
			PointF[] array = new PointF[8];
			int markerSize = label.MarkerSize;
			float half = (float)markerSize * 0.5f;
			float quarter = half * 0.5f;
			switch (GetCompass())
			{
				case CompassEnum.South:
					array[0].X = pixel;
					array[0].Y = (float)plotRect.Bottom;
					array[1].X = pixel + half;
					array[1].Y = array[0].Y + half;
					array[2].X = array[1].X - quarter;
					array[2].Y = array[1].Y;
					array[3].X = array[2].X;
					array[3].Y = array[2].Y + half;
					array[4].X = array[3].X - half;
					array[4].Y = array[3].Y;
					array[5].X = array[4].X;
					array[5].Y = array[4].Y - half;
					array[6].X = array[5].X - quarter;
					array[6].Y = array[5].Y;
					array[7] = array[0];
					label.m_rectMarker = new Rectangle((int)array[6].X, (int)array[0].Y, markerSize, markerSize);
					break;
				case CompassEnum.North:
					array[0].X = pixel;
					array[0].Y = (float)plotRect.Top;
					array[1].X = pixel + half;
					array[1].Y = array[0].Y - half;
					array[2].X = array[1].X - quarter;
					array[2].Y = array[1].Y;
					array[3].X = array[2].X;
					array[3].Y = array[2].Y - half;
					array[4].X = array[3].X - half;
					array[4].Y = array[3].Y;
					array[5].X = array[4].X;
					array[5].Y = array[4].Y + half;
					array[6].X = array[5].X - quarter;
					array[6].Y = array[5].Y;
					array[7] = array[0];
					label.m_rectMarker = new Rectangle((int)(array[0].X - half), (int)array[0].Y - markerSize, markerSize, markerSize);
					break;
				case CompassEnum.West:
					array[0].X = (float)plotRect.Left;
					array[0].Y = pixel;
					array[1].X = array[0].X - half;
					array[1].Y = pixel + half;
					array[2].X = array[1].X;
					array[2].Y = array[1].Y - quarter;
					array[3].X = array[2].X - half;
					array[3].Y = array[2].Y;
					array[4].X = array[3].X;
					array[4].Y = array[3].Y - half;
					array[5].X = array[4].X + half;
					array[5].Y = array[4].Y;
					array[6].X = array[5].X;
					array[6].Y = array[5].Y - quarter;
					array[7] = array[0];
					label.m_rectMarker = new Rectangle((int)(array[0].X - (float)markerSize), (int)(array[0].Y - half), markerSize, markerSize);
					break;
				case CompassEnum.East:
					array[0].X = (float)plotRect.Right;
					array[0].Y = pixel;
					array[1].X = array[0].X + half;
					array[1].Y = pixel + half;
					array[2].X = array[1].X;
					array[2].Y = array[1].Y - quarter;
					array[3].X = array[2].X + half;
					array[3].Y = array[2].Y;
					array[4].X = array[3].X;
					array[4].Y = array[3].Y - half;
					array[5].X = array[4].X - half;
					array[5].Y = array[4].Y;
					array[6].X = array[5].X;
					array[6].Y = array[5].Y - quarter;
					array[7] = array[0];
					label.m_rectMarker = new Rectangle((int)array[0].X, (int)(array[0].Y - half), markerSize, markerSize);
					break;
			}
			return array;
		}

		private void DrawMarker(Graphics g, SolidBrush brush, ValueLabel label, float pixel)
		{
			// Custom markers are drawn by the label's event handler inside the rectangle just
			// computed.
			if (label.Appearance == ValueLabelAppearanceEnum.CustomMarker)
			{
				this.SetCustomMarkerRect(label, pixel);
				PaintEventArgs e = new PaintEventArgs(g, label.MarkerRectangle);
				label.OnDrawMarker(this, e);
				return;
			}
			PointF[] array = this.GetMarkerPoints(label, pixel);
			if (array != null)
			{
				g.FillPolygon(brush, array);
			}
		}

		/// <summary>
		/// Fills the same triangle as GetTriangleMarker and stores the same hit rectangle, but
		/// draws right away; an unknown compass draws nothing.
		/// </summary>
		private void DrawTriangleMarker(Graphics g, SolidBrush brush, ValueLabel label, float pixel)
		{
			PointF[] array = new PointF[4];
			int markerSize = label.MarkerSize;
			switch (GetCompass())
			{
				case CompassEnum.South:
					array[0].X = pixel;
					array[0].Y = (float)plotRect.Bottom;
					array[1].X = pixel + (float)markerSize;
					array[1].Y = array[0].Y + (float)markerSize;
					array[2].X = pixel - (float)markerSize;
					array[2].Y = array[1].Y;
					array[3] = array[0];
					label.m_rectMarker = new Rectangle((int)array[2].X, (int)array[0].Y, 2 * markerSize, markerSize);
					break;
				case CompassEnum.North:
					array[0].X = pixel;
					array[0].Y = (float)plotRect.Top;
					array[1].X = pixel + (float)markerSize;
					array[1].Y = array[0].Y - (float)markerSize;
					array[2].X = pixel - (float)markerSize;
					array[2].Y = array[1].Y;
					array[3] = array[0];
					label.m_rectMarker = new Rectangle((int)array[2].X, (int)array[2].Y, 2 * markerSize, markerSize);
					break;
				case CompassEnum.West:
					array[0].X = (float)plotRect.Left;
					array[0].Y = pixel;
					array[1].X = array[0].X - (float)markerSize;
					array[1].Y = pixel + (float)markerSize;
					array[2].X = array[1].X;
					array[2].Y = pixel - (float)markerSize;
					array[3] = array[0];
					label.m_rectMarker = new Rectangle((int)array[2].X, (int)array[2].Y, markerSize, 2 * markerSize);
					break;
				case CompassEnum.East:
					array[0].X = (float)plotRect.Right;
					array[0].Y = pixel;
					array[1].X = array[0].X + (float)markerSize;
					array[1].Y = pixel + (float)markerSize;
					array[2].X = array[1].X;
					array[2].Y = pixel - (float)markerSize;
					array[3] = array[0];
					label.m_rectMarker = new Rectangle((int)array[0].X, (int)array[2].Y, markerSize, 2 * markerSize);
					break;
				default:
					return;
			}
			g.FillPolygon(brush, array);
		}

		/// <summary>
		/// Only in-range labels with a marker count; Values annotation has no markers and gives 0.
		/// </summary>
		private int GetMaxMarkerSize()
		{
			int size = 0;
			if (this.annotationMethod != AnnotationMethodEnum.Values)
			{
				foreach (ValueLabel current in this.valueLabels)
				{
					if (current.Value >= this.minimum && current.Value <= this.maximum && !current.Appearance.Equals(ValueLabelAppearanceEnum.None) && current.MarkerSize > size)
					{
						size = current.MarkerSize;
					}
				}
			}
			return size;
		}

		private void DrawValueLabels(Graphics g, SolidBrush brush, Rectangle bounds, Rectangle tickRect, bool horizontal, bool is3D, int deltaX, int deltaY)
		{
			// For each label in range, its tick, marker, text and optional grid line are drawn at
			// its position, in that order; a label colour temporarily replaces the brush colour.
			foreach (ValueLabel current in this.valueLabels)
			{
				if (current.Value >= this.minimum && current.Value <= this.maximum)
				{
					int position = this.ValueToPixel(current.Value) - base.Half(this.lineWidth);
					if (is3D && this.isThreeDShifted)
					{
						if (this.IsHorizontalCompass())
						{
							position += deltaY;
						}
						else
						{
							position += deltaX;
						}
					}
					if (horizontal)
					{
						tickRect.X = position;
					}
					else
					{
						tickRect.Y = position;
					}
					// Mixed annotation draws a tick for labels without a marker.
					if (this.annotationMethod == AnnotationMethodEnum.Mixed && current.Appearance.Equals(ValueLabelAppearanceEnum.None) && tickRect.Width != 0 && tickRect.Height != 0)
					{
						g.FillRectangle(brush, tickRect);
					}
					Color color = current.Color;
					if (!color.IsEmpty)
					{
						brush.Color = current.Color;
					}
					float pixel = this.ValueToPixelF(current.Value);
					if (is3D && this.isThreeDShifted)
					{
						if (this.IsHorizontalCompass())
						{
							pixel += (float)deltaY;
						}
						else
						{
							pixel += (float)deltaX;
						}
					}
					if (!current.Appearance.Equals(ValueLabelAppearanceEnum.None))
					{
						this.DrawMarker(g, brush, current, pixel);
					}
					this.DrawValueLabel(g, bounds, brush, current, tickRect);
					// The label's grid line uses the major grid's thickness and pattern, with the
					// pattern's value used directly as a DashStyle, across the whole plot area.
					if (current.GridLine)
					{
						Pen pen = new Pen(brush);
						pen.Width = (float)this.GetMajorGrid().Thickness;
						if (!this.GetMajorGrid().Pattern.Equals(LinePatternEnum.None))
						{
							pen.DashStyle = (DashStyle)this.GetMajorGrid().Pattern;
						}
						if (is3D)
						{
							if (horizontal)
							{
								this.DrawShiftedLine(g, pen, new Point(position, this.GetOwnerArea().GetPlotArea()._top), new Point(position, this.GetOwnerArea().GetPlotArea()._bottom), deltaX, deltaY);
							}
							else
							{
								this.DrawShiftedLine(g, pen, new Point(this.GetOwnerArea().GetPlotArea()._left, position), new Point(this.GetOwnerArea().GetPlotArea()._right, position), deltaX, deltaY);
							}
						}
						else if (horizontal)
						{
							g.DrawLine(pen, pixel, (float)this.GetOwnerArea().GetPlotArea()._top, pixel, (float)this.GetOwnerArea().GetPlotArea()._bottom);
						}
						else
						{
							g.DrawLine(pen, (float)this.GetOwnerArea().GetPlotArea()._left, pixel, (float)this.GetOwnerArea().GetPlotArea()._right, pixel);
						}
						pen.Dispose();
					}
					if (!current.Color.IsEmpty)
					{
						brush.Color = this.Style.ForeColor;
					}
				}
			}
		}

		#endregion

		#region dragging of value labels

		internal int GetMouseState()
		{
			return this.movableLabelCount;
		}

		/// <summary>
		/// Handlers are attached when the count goes from 0 to positive and removed when it drops
		/// back to 0, so moving between positive counts never attaches them twice.
		/// </summary>
		internal void SetMouseState(int count)
		{
			if (this.movableLabelCount == 0 && count > 0)
			{
				this.GetChart().MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseMove);
				this.GetChart().MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseDown);
				this.GetChart().MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseUp);
			}
			else if (this.movableLabelCount > 0 && count == 0)
			{
				this.GetChart().MouseMove -= new System.Windows.Forms.MouseEventHandler(this.OnChartMouseMove);
				this.GetChart().MouseDown -= new System.Windows.Forms.MouseEventHandler(this.OnChartMouseDown);
				this.GetChart().MouseUp -= new System.Windows.Forms.MouseEventHandler(this.OnChartMouseUp);
			}
			this.movableLabelCount = count;
		}

		private void OnChartMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only presses inside the axis rectangle are tested, and the first movable label whose
			// marker or text contains the point is taken.
			if (this._rect.Contains(e.X, e.Y))
			{
				foreach (ValueLabel vl in this.GetValueLabels())
				{
					if (!vl.Moveable)
						continue;

					Rectangle markerRect = vl.MarkerRectangle;
					Rectangle textRect = vl.Rectangle;
					bool onMarker = markerRect.Contains(e.X, e.Y);
					bool onText = textRect.Contains(e.X, e.Y);

					if (onMarker || onText)
					{
						Rectangle hit = onMarker ? markerRect : textRect;
						// The cursor jumps to the middle of the hit rectangle across the axis, so
						// the drag starts on the label's line. BeginUpdate holds repaints until
						// mouse up.
						Point p = this.GetChart().PointToClient(System.Windows.Forms.Cursor.Position);

						if (this.IsHorizontalCompass())
						{
							p.Y = hit.Y + hit.Height / 2;
						}
						else
						{
							p.X = hit.X + hit.Width / 2;
						}

						System.Windows.Forms.Cursor.Position = this.GetChart().PointToScreen(p);
						this.draggedLabel = vl;
						this.GetChart().BeginUpdate();
						break;
					}
				}
			}
		}

		private void OnChartMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.draggedLabel != null)
			{
				double value = 0;
				int deltaX = 0;
				int deltaY = 0;

				var is3D = this.GetAxesArea().GetPlotArea().Is3D();
				if (is3D && this.isThreeDShifted)
				{
					deltaX = (int)(this.GetAxesArea().GetPlotArea().view3D.DeltaX);
					deltaY = (int)(this.GetAxesArea().GetPlotArea().view3D.DeltaY);
				}

				if (this.IsHorizontalCompass())
				{
					// Inverts the value-to-pixel mapping: with offset 250 and scale -2, a release
					// at y=150 gives 50. The depth delta is removed only on a shifted axis, and
					// log axes convert back from log units.
					value = (e.Y - deltaY - this.GetOffset()) / this.GetScale();
				}
				else
				{
					value = (e.X - deltaX - this.GetOffset()) / this.GetScale();
				}

				if (this.isLogScale)
				{
					value = this.ComputeExpValue(value);
				}

				// The value is clamped to the axis range.
				if (value < this.minimum)
				{
					value = this.minimum;
				}
				else if (value > this.maximum)
				{
					value = this.maximum;
				}

				this.dragLineStart = Point.Empty;
				this.dragLineEnd = Point.Empty;

				// Drag state is cleared before EndUpdate and the value set last, so the repaint
				// caused by the new value sees no drag in progress.
				ValueLabel vl = this.draggedLabel;
				this.draggedLabel = null;
				this.GetChart().EndUpdate();
				vl.Value = value;
			}
		}

		private void OnChartMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.draggedLabel != null)
			{
				int deltaX = 0;
				int deltaY = 0;
				bool is3D = this.GetAxesArea().GetPlotArea().Is3D();

				if (is3D)
				{
					deltaX = (int)(this.GetAxesArea().GetPlotArea().view3D.DeltaX);
					deltaY = (int)(this.GetAxesArea().GetPlotArea().view3D.DeltaY);
				}

				C1Chart chart = this.GetChart();
				PointF[] marker = null;
				Point point = Point.Empty;
				Point point2 = Point.Empty;
				PlotRect plot = this.GetAxesArea().GetPlotArea();
				int left = plot._left;
				int right = plot._right;
				int top = plot._top;
				int bottom = plot._bottom;

				// The drag line follows the pointer clamped to the plot area, or to the axis line
				// in 3D, across the plot.
				if (this.IsHorizontalCompass())
				{
					if (is3D)
					{
						top = this.plotRect.Top;
						bottom = this.plotRect.Bottom;
					}

					int y = e.Y;
					if (y < top)
						y = top;
					if (y > bottom)
						y = bottom;

					point.Y = (point2.Y = y);
					point.X = left;
					point2.X = right;
				}
				else
				{
					if (is3D)
					{
						left = this.plotRect.Left;
						right = this.plotRect.Right;
					}

					int x = e.X;
					if (x < left)
						x = left;
					if (x > right)
						x = right;

					point.X = (point2.X = x);
					point.Y = top;
					point2.Y = bottom;
				}

				int position = this.IsHorizontalCompass() ? point.Y : point.X;
				// Nothing changes while the pointer stays on the same pixel.
				if (position == this.lastDragPosition)
				{
					return;
				}

				// The previous line and marker outline are drawn again to erase them, since
				// reversible lines cancel out. In 3D the stored screen points are turned back into
				// client points first.
				if (!this.dragLineStart.IsEmpty && !this.dragLineEnd.IsEmpty)
				{
					if (is3D)
					{
						this.dragLineStart = chart.PointToClient(this.dragLineStart);
						this.dragLineEnd = chart.PointToClient(this.dragLineEnd);
						DrawReversibleShiftedLine(this.dragLineStart, this.dragLineEnd, deltaX, deltaY);
					}
					else
					{
						ControlPaint.DrawReversibleLine(this.dragLineStart, this.dragLineEnd, plot.Style.BackColor);
					}

					// The old marker is drawn at the old position, before lastDragPosition moves
					// to the new one.
					marker = this.GetMarkerPoints(this.draggedLabel, this.lastDragPosition);
					if (marker != null)
					{
						// The outline joins consecutive marker points, starting from the last
						// point back to the first.
						for (int i = 0; i < marker.Length; i++)
						{
							if (i == 0)
							{
								this.dragLineStart = chart.PointToScreen(Point.Round(marker[marker.Length - 1]));
							}
							else
							{
								this.dragLineStart = chart.PointToScreen(Point.Round(marker[i - 1]));
							}
							this.dragLineEnd = chart.PointToScreen(Point.Round(marker[i]));
							ControlPaint.DrawReversibleLine(this.dragLineStart, this.dragLineEnd, this.GetAxesArea().Style.BackColor);
						}
					}
				}

				this.lastDragPosition = position;

				if (is3D)
				{
					DrawReversibleShiftedLine(point, point2, deltaX, deltaY);
					point = chart.PointToScreen(point);
					point2 = chart.PointToScreen(point2);
				}
				else
				{
					point = chart.PointToScreen(point);
					point2 = chart.PointToScreen(point2);
					ControlPaint.DrawReversibleLine(point, point2, plot.Style.BackColor);
				}

				// The new line is kept in screen coordinates so the next move can erase it.
				this.dragLineStart = point;
				this.dragLineEnd = point2;
				marker = this.GetMarkerPoints(this.draggedLabel, this.lastDragPosition);
				if (marker != null)
				{
					for (int i = 0; i < marker.Length; i++)
					{
						if (i == 0)
						{
							point = chart.PointToScreen(Point.Round(marker[marker.Length - 1]));
						}
						else
						{
							point = chart.PointToScreen(Point.Round(marker[i - 1]));
						}

						point2 = chart.PointToScreen(Point.Round(marker[i]));
						ControlPaint.DrawReversibleLine(point, point2, this.GetAxesArea().Style.BackColor);
					}
				}
			}
		}

		/// <summary>
		/// Reversible counterpart of DrawShiftedLine, in screen coordinates. The depth delta is
		/// added to the line only when the axis is not already shifted; otherwise it is taken off
		/// the connector's original end instead.
		/// </summary>
		private void DrawReversibleShiftedLine(Point start, Point end, int deltaX, int deltaY)
		{
			PlotRect plot = this.GetAxesArea().GetPlotArea();
			Color backColor = plot.Style.BackColor;
			C1Chart chart = this.GetChart();
			if (this.IsHorizontalCompass())
			{
				int startX = start.X + deltaX;
				if (startX < plot._left || startX > plot._right)
				{
					startX = start.X;
				}
				int endX = end.X + deltaX;
				if (endX < plot._left || endX > plot._right)
				{
					endX = end.X;
				}
				int lineY = start.Y;
				if (!this.isThreeDShifted)
				{
					lineY += deltaY;
				}
				if (lineY > plot._top && lineY < plot._bottom)
				{
					Point pt = new Point(startX, lineY);
					Point pt2 = new Point(endX, lineY);
					pt = chart.PointToScreen(pt);
					pt2 = chart.PointToScreen(pt2);
					ControlPaint.DrawReversibleLine(pt, pt2, backColor);
					if (deltaX < 0)
					{
						pt2 = new Point(endX, lineY);
						if (this.isThreeDShifted)
						{
							end.Y -= deltaY;
						}
						pt = chart.PointToScreen(end);
						pt2 = chart.PointToScreen(pt2);
						ControlPaint.DrawReversibleLine(pt, pt2, backColor);
						return;
					}
					pt2 = new Point(startX, lineY);
					if (this.isThreeDShifted)
					{
						start.Y -= deltaY;
					}
					pt = chart.PointToScreen(start);
					pt2 = chart.PointToScreen(pt2);
					ControlPaint.DrawReversibleLine(pt, pt2, backColor);
					return;
				}
			}
			else
			{
				int startY = start.Y + deltaY;
				if (startY < plot._top || startY > plot._bottom)
				{
					startY = start.Y;
				}
				int endY = end.Y + deltaY;
				if (endY < plot._top || endY > plot._bottom)
				{
					endY = end.Y;
				}
				int lineX = start.X;
				if (!this.isThreeDShifted)
				{
					lineX += deltaX;
				}
				if (lineX > plot._left && lineX < plot._right)
				{
					Point pt3 = new Point(lineX, startY);
					Point pt4 = new Point(lineX, endY);
					pt3 = chart.PointToScreen(pt3);
					pt4 = chart.PointToScreen(pt4);
					ControlPaint.DrawReversibleLine(pt3, pt4, backColor);
					if (deltaY < 0)
					{
						pt4 = new Point(lineX, endY);
						if (this.isThreeDShifted)
						{
							end.X -= deltaX;
						}
						pt3 = chart.PointToScreen(end);
						pt4 = chart.PointToScreen(pt4);
						ControlPaint.DrawReversibleLine(pt3, pt4, backColor);
						return;
					}
					pt4 = new Point(lineX, startY);
					if (this.isThreeDShifted)
					{
						start.X -= deltaX;
					}
					pt3 = chart.PointToScreen(start);
					pt4 = chart.PointToScreen(pt4);
					ControlPaint.DrawReversibleLine(pt3, pt4, backColor);
				}
			}
		}

		#endregion

		#region scroll bar

		public AxisScrollBar GetScrollBar()
		{
			return this.scrollBar;
		}

		/// <summary>
		/// Stores the bar without pointing it at this axis; DrawScrollBar sets the parent and axis
		/// on the next draw.
		/// </summary>
		public void SetScrollBar(AxisScrollBar axisScrollBar)
		{
			this.scrollBar = axisScrollBar;
		}

		private void DrawScrollBar(Graphics g, int x, int y, int width, int height)
		{
			// Log axes never show the scroll bar.
			if (!this.scrollBar.Visible || this.GetLogScale())
				return;

			this.scrollBar.Parent = this.GetChart();
			this.scrollBar.Axis = this;

			Rectangle rect = Rectangle.Empty;

			if (this.IsHorizontalCompass())
			{
				rect.Y = y;
				rect.Height = height;
				rect.Width = this.scrollBar.Size;

				// Near puts the bar next to the line, Far at the outer edge of the axis box, and
				// Center between the labels and the title, using the title size recorded at
				// layout.
				switch (this.m_compass)
				{
					case BaseCompassEnum.East:
						switch (this.scrollBar.Alignment)
						{
							case StringAlignment.Near:
								rect.X = m_location.X;
								break;
							case StringAlignment.Center:
								rect.X = (m_location.X + m_size.Width - titleSize.Width - scrollBar.Size);
								break;
							case StringAlignment.Far:
								rect.X = (m_location.X + m_size.Width - scrollBar.Size);
								break;
						}

						break;
					case BaseCompassEnum.West:
						switch (this.scrollBar.Alignment)
						{
							case StringAlignment.Near:
								rect.X = (m_location.X + m_size.Width - scrollBar.Size);
								break;
							case StringAlignment.Center:
								rect.X = (m_location.X + titleSize.Width);
								break;
							case StringAlignment.Far:
								rect.X = m_location.X;
								break;
						}

						break;
				}
			}
			else
			{
				rect.X = x;
				rect.Width = width;
				rect.Height = this.scrollBar.Size;

				switch (this.m_compass)
				{
					case BaseCompassEnum.North:
						switch (this.scrollBar.Alignment)
						{
							case StringAlignment.Near:
								rect.Y = (m_location.Y + m_size.Height - scrollBar.Size);
								break;
							case StringAlignment.Center:
								rect.Y = (m_location.Y + titleSize.Height);
								break;
							case StringAlignment.Far:
								rect.Y = m_location.Y;
								break;
						}
						break;
					case BaseCompassEnum.South:
						switch (this.scrollBar.Alignment)
						{
							case StringAlignment.Near:
								rect.Y = m_location.Y;
								break;
							case StringAlignment.Center:
								rect.Y = (m_location.Y + m_size.Height - scrollBar.Size - titleSize.Height);
								break;
							case StringAlignment.Far:
								rect.Y = (m_location.Y + m_size.Height - scrollBar.Size);
								break;
						}

						break;
				}
			}

			// Side axes scroll vertically.
			this.scrollBar.isVertical = this.IsHorizontalCompass();
			this.scrollBar.SetBounds(rect);
			this.scrollBar.Draw(g);
		}

		internal bool HasScrollKeys()
		{
			// Keyboard scrolling applies only to a visible bar with scroll keys set.
			return !(this.scrollBar == null) && !(this.scrollBar.ScrollKeys == ScrollKeyEnum.None) && this.scrollBar.IsVisible;
		}
		#endregion

	}
}
