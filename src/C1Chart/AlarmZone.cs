/*
 * Defines chart alarm zones: regions of a plot area drawn as a rectangle or ellipse bounded by
 * four data extents, or as a polygon whose vertices come from a PolygonData object. Empty colors
 * fall back to the owning plot area's style, and every setter that calls NotifyChanges passes the
 * change up to the owning PlotRect. Hit testing does not use the data extents; it uses geometry
 * stored through SetShapeData. PolygonData extends ChartCoordHolder, which keeps X and Y
 * coordinate arrays; its vertices come either from those arrays or from a series of the zone's
 * chart group. PolygonCoordHolder and PolygonState turn coordinates into ';'-joined strings for
 * persistence. A PolygonState snapshot taken by PolygonInfo is applied once by CopyFrom and then
 * cleared.
 */
namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using C1.Util.Localization;
	using C1.Win.C1ChartBase;


    /// <summary>
    /// Determines whether the <see cref="AlarmZone"/> type is rectangular or elliptic.
    /// </summary>
    public enum AlarmZoneShapeEnum
    {
        /// <summary>Determines that AlarmZone shape is a rectangle.</summary>
        Rectangle = 0,
        /// <summary>Determines that AlarmZone shape is an ellipse.</summary>
        Ellipse = 1,
        /// <summary>Determines that AlarmZone shape is a Polygon.</summary>
        Polygon = 2
    }

    /// <summary>
    /// Defines and represents the PolygonData source.
    /// </summary>
    public enum PolygonSourceEnum
    {
        /// <summary>
        /// Determines that the polygon vertices are defined by the points of the DataSeries object.
        /// </summary>
        Chart = 0,
        /// <summary>
        /// Determines that the polygon vertices are defined by the points of the ChartDataSeries object indexed by the Series Index Property.
        /// </summary>
        DataSeries = 1
    }

    /// <summary>
    /// Represents an alarm zone in a <see cref="PlotArea"/> object.
    /// </summary>   
    [TypeConverter(typeof(HiddenPropsTypeConverter))]
    public class AlarmZone : iNotifyChanges
    {
        #region Member Variables

        /// <summary>
        /// Owning plot area; null until the internal constructor or Attach sets it. While it is
        /// null, colors use fixed defaults, NotifyChanges does nothing and every name counts as
        /// unique.
        /// </summary>
        private PlotRect m_plotarea;
        private string m_name;
        /// <summary>
        /// Defaults to Rectangle (0), which matches the DefaultValue on Shape.
        /// </summary>
        private AlarmZoneShapeEnum m_shape;
        /// <summary>
        /// Only 0 and 1 resolve to a chart group in _group; any other value makes _group null and
        /// IsInsideZone return false.
        /// </summary>
        private int m_groupIndex;
        /// <summary>
        /// Kept within 0..1000 by the MinWidth setter; MinHeight below uses the same rule.
        /// </summary>
        private int m_minWidth;
        private int m_minHeight;
        private PolygonData m_polygonData;
        private bool m_patternVisible;
        private bool m_visible;
        /// <summary>
        /// Pending polygon snapshot, set by the PolygonInfo getter or setter and used up by
        /// CopyFrom on the zone that holds it.
        /// </summary>
        internal PolygonState polygonInfo;
        /// <summary>
        /// Geometry used for hit testing: a PointF[] for polygons, or a CandleBox or RectangleF for
        /// the other shapes. Any other value makes IsInsideZone return false.
        /// </summary>
        private object m_shapeInfo;
        /// <summary>
        /// Color.Empty means the color is inherited; evalBackColor and evalForeColor resolve it
        /// when the color is read.
        /// </summary>
        private Color m_backColor = Color.Empty;
        private Color m_foreColor = Color.Empty;
        private HatchStyle m_patternStyle = HatchStyle.BackwardDiagonal;
        /// <summary>
        /// Raw extent storage as the extent properties map it: Left is the near X extent, Width the
        /// far X extent, Top the lower Y extent and Height the upper Y extent.
        /// </summary>
        private CandleBox m_extents = CandleBox.CreateEmpty();

        #endregion Member Variables

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmZone"/> class.   
        /// </summary>
        public AlarmZone()
        {
            // Polygon data is created up front, so the PolygonData property of a constructed zone
            // is not null.
            this.m_polygonData = new PolygonData(this);
        }

        /// <summary>
        /// Binds the zone to a plot area but leaves the name null; Attach later replaces a null
        /// name with a default.
        /// </summary>
        internal AlarmZone(PlotRect plotarea)
        {
            m_plotarea = plotarea;
            this.m_polygonData = new PolygonData(this);
        }

        #endregion Constructors

        #region private methods

        /// <summary>
        /// Each read builds a new PolygonState from the current polygon data and also stores it in
        /// polygonInfo. The serializer can therefore persist the polygon through this property,
        /// while PolygonData itself is hidden from serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal PolygonState PolygonInfo
        {
            get
            {
                // Drops any earlier snapshot so that only the one built on this read is kept.
                if (polygonInfo != null)
                    polygonInfo = null;
                if (m_polygonData != null)
                    polygonInfo = new PolygonState(m_polygonData);

                return polygonInfo;

            }
            set
            {
                // Stores a supplied snapshot, for example one read back during deserialization,
                // until CopyFrom applies it.
                polygonInfo = value;
            }
        }

        /// <summary>
        /// Copies settings field by field from another zone. The owning plot area is not copied;
        /// Attach sets it. A null source leaves this zone unchanged.
        /// </summary>
        internal void CopyFrom(AlarmZone az)
        {
            if (az == null)
                return;

            this.m_name = az.m_name;
            this.m_backColor = az.m_backColor;
            this.m_foreColor = az.m_foreColor;
            this.m_patternStyle = az.m_patternStyle;
            this.m_extents = az._extents;

            this.m_patternVisible = az.m_patternVisible;
            this.m_visible = az.m_visible;
            this.m_shape = az.m_shape;
            this.m_groupIndex = az.m_groupIndex;
            this.m_minWidth = az.m_minWidth;
            this.m_minHeight = az.m_minHeight;
            // Makes sure a target without polygon data has an object for the snapshot to be
            // applied to.
            if (m_polygonData == null)
                m_polygonData = new PolygonData(this);
            // Polygon coordinates move only through the source's pending snapshot. The snapshot is
            // applied and then cleared, so a second CopyFrom from the same source leaves this
            // zone's polygon data as it is.
            if (az.polygonInfo != null)
            {
                az.polygonInfo.ApplyTo(m_polygonData);
                az.polygonInfo = null;
            }
        }


        /// <summary>
        /// Keeps the current name only if it is non-null and no zone in the plot area already has
        /// it; otherwise nameDefault is used. The uniqueness check runs after m_plotarea is set, so
        /// it checks against the new owner's zones.
        /// </summary>
        internal void Attach(PlotRect plotarea, string nameDefault)
        {
            this.m_plotarea = plotarea;
            if (this.m_name == null || !this.nameIsUnique(this.m_name))
                this.m_name = nameDefault;
        }

        internal PlotRect _plotarea
        {
            get { return m_plotarea; }
        }

        /// <summary>
        /// Resolves the chart group this zone belongs to. PolygonData.ChartGroup relies on this, so
        /// a detached zone or a group index outside 0..1 leaves the polygon with no group, no hole
        /// value and no series source.
        /// </summary>
        internal ChartGroup _group
        {
            get
            {
                if (m_plotarea != null && this.m_groupIndex >= 0 && this.m_groupIndex <= 1)
                    return m_plotarea.GetChart().ChartGroups[this.m_groupIndex];
                return null;
            }
        }

        /// <summary>
        /// Notifies owner for changes to this object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void NotifyChanges()
        {
            // Changes to a detached zone are not reported to anyone.
            if (m_plotarea != null)
                m_plotarea.NotifyChanges();
        }

        /// <summary>
        /// Returns null when the zone is hidden. When PatternVisible is set, the hatch is drawn in
        /// the resolved ForeColor over the resolved BackColor; otherwise the brush is a solid fill
        /// of the resolved BackColor.
        /// </summary>
        internal Brush CreateBrush()
        {
            Brush brush = null;
            if (this.m_visible)
            {
                if (this.m_patternVisible)
                    brush = new HatchBrush(m_patternStyle, this.ForeColor, this.BackColor);
                else
                    brush = new SolidBrush(this.BackColor);
            }
            return brush;
        }
        /// <summary>
        /// Outline pen in the resolved ForeColor, or null when the zone is hidden.
        /// </summary>
        internal Pen CreatePen()
        {
            Pen pen = null;
            if (this.m_visible)
            {
                pen = new Pen(this.ForeColor);
            }
            return pen;
        }

        internal CandleBox _extents
        {
            get { return m_extents; }
        }

        #endregion Private Methods

        #region public properties

        /// <summary>
        /// Gets or sets the name of the <see cref="AlarmZone"/>.  The name can be used for indexing or simple identification.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocalizationText("Gets or sets the name of the AlarmZone.  The name can be used for indexing or simple identification")]
        public string Name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                // Setting the current name again skips the uniqueness check, so it does not throw.
                // Any other name must not match a zone in the plot area; for example, with zones
                // "A" and "B", renaming "A" to "B" throws ArgumentException.
                if (!string.Equals(this.m_name, value))
                {
                    if (!this.nameIsUnique(value))
                        throw new ArgumentException(ControlLocalizer.GetString("Alarm zones must have unique names."));

                    this.m_name = value;
                }
            }
        }

        /// <summary>
        /// Compares with string.Equals, which is ordinal and case-sensitive, so "Zone" and "zone"
        /// are both allowed. A zone with no plot area, or a plot area with no zone list, accepts
        /// any name.
        /// </summary>
        private bool nameIsUnique(string name)
        {
            if (this._plotarea != null)
            {
                if (this._plotarea.AlarmZones() != null)
                {
                    foreach (AlarmZone az in this._plotarea.AlarmZones())
                    {
                        if (string.Equals(az.Name, name))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// An empty color resolves to the plot area style's BackColor, or to defaultColor when the
        /// zone is detached. A color that was set explicitly is returned unchanged.
        /// </summary>
        private Color evalBackColor(Color color, Color defaultColor)
        {
            if (color.IsEmpty)
            {
                if (m_plotarea == null)
                    color = defaultColor;
                else
                    color = m_plotarea.Style.BackColor;
            }
            return color;
        }

        /// <summary>
        /// Same resolution as evalBackColor, but the inherited value comes from the plot area
        /// style's ForeColor.
        /// </summary>
        private Color evalForeColor(Color color, Color defaultColor)
        {
            if (color.IsEmpty)
            {
                if (m_plotarea == null)
                    color = defaultColor;
                else
                    color = m_plotarea.Style.ForeColor;
            }
            return color;
        }

        /// <summary>
        /// Returns the polygon vertices left after removing points with a hole in X or Y, keeping
        /// their order, or null when fewer than 3 such points would remain. For example, 5 vertices
        /// with 2 holes keep 3 points; with 3 holes, 3 &gt;= 5-2, so the result is null.
        /// </summary>
        internal DataPoint[] GetValidVertices(ChartData chartData)
        {
            DataPoint[] vertices = m_polygonData.GetSourceVertices();
            if (vertices == null || vertices.Length < 3)
                return null;

            int holes = 0;
            for (int i = 0; i < vertices.Length; i++)
            {
                if (chartData.IsHole(vertices[i].X) || chartData.IsHole(vertices[i].Y))
                    holes++;
            }

            // holes >= length - 2 is the same as fewer than 3 valid vertices being left.
            if (holes >= vertices.Length - 2)
                return null;

            if (holes > 0)
            {
                DataPoint[] valid = new DataPoint[vertices.Length - holes];
                int count = 0;
                for (int i = 0; i < vertices.Length; i++)
                {
                    if (!chartData.IsHole(vertices[i].X) && !chartData.IsHole(vertices[i].Y))
                        valid[count++] = vertices[i];
                }
                vertices = valid;
            }
            return vertices;
        }

        /// <summary>
        /// Gets or sets the background color of the <see cref="AlarmZone"/>.  Inherits from PlotArea.
        /// </summary>
        [LocalizationText("Gets or sets the background color of the AlarmZone.  Inherits from PlotArea")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [XmlAttribute]
        public Color BackColor
        {
            get
            {
                // Returns the resolved color, while the setter stores the raw value; assigning
                // Color.Empty therefore restores inheritance from the plot area.
                return this.evalBackColor(m_backColor, Color.LightGray);
            }
            set
            {
                m_backColor = value;
                this.NotifyChanges();
            }
        }

        /// <summary>
        /// Gets or sets the foreground color of the <see cref="AlarmZone"/>.   Inherits from PlotArea.
        /// </summary>
        [LocalizationText("Gets or sets the foreground color of the AlarmZone.  Inherits from PlotArea")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [XmlAttribute]
        public Color ForeColor
        {
            get
            {
                return this.evalForeColor(m_foreColor, Color.Black);
            }
            set
            {
                m_foreColor = value;
                this.NotifyChanges();
            }
        }

        /// <summary>
        /// Gets or sets whether the specified <see cref="System.Drawing.Drawing2D.HatchStyle"/> should be used to brush the background of the <see cref="AlarmZone"/>.
        /// </summary>
        [LocalizationText("Gets or sets whether the specified PatternStyle should be used to brush the background of the AlarmZone")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [XmlAttribute]
		[DefaultValue(false)]
		public bool PatternVisible
        {
            get { return this.m_patternVisible; }
            set
            {
                this.m_patternVisible = value;
                this.NotifyChanges();
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="System.Drawing.Drawing2D.HatchStyle"/> to be used if <see cref="PatternVisible"/> is true.  The PatternStyle is penned in the <see cref="AlarmZone"/> ForeColor.
        /// </summary>
        [LocalizationText("Gets or sets the pattern style to be used if PatternVisible is true.  The PatternStyle is penned in the AlarmZone ForeColor")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [XmlAttribute]
        [Editor(typeof(PatternEditor), typeof(UITypeEditor))]
        [DefaultValue(HatchStyle.BackwardDiagonal)]
        public HatchStyle PatternStyle
        {
            get { return m_patternStyle; }
            set
            {
                this.m_patternStyle = value;
                this.NotifyChanges();
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the <see cref="AlarmZone"/>.
        /// </summary>
        [LocalizationText("Gets or sets the visibility of the AlarmZone")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [XmlAttribute]
        [DefaultValue(false)]
        public bool Visible
        {
            get { return this.m_visible; }
            set
            {
                this.m_visible = value;
                this.NotifyChanges();
            }
        }

        /// <summary>
        /// Gets or sets the near extent of the <see cref="AlarmZone"/> in X axis data coordinates.
        /// </summary>
        [LocalizationText("Gets or sets the near extent of the AlarmZone in X axis data coordinates.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [XmlAttribute]
        public double NearExtent
        {
            get
            {
                // Extents are stored in data coordinates. Changing them does not update
                // m_shapeInfo, so hit tests keep the old geometry until SetShapeData is called
                // again.
                return m_extents.Left;
            }
            set
            {
                m_extents.Left = value;
                this.NotifyChanges();
            }
        }
        /// <summary>
        /// Gets or sets the far extent of the <see cref="AlarmZone"/> in X axis data coordinates.
        /// </summary>
        [LocalizationText("Gets or sets the far extent of the AlarmZone in X axis data coordinates.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [XmlAttribute]
        public double FarExtent
        {
            get
            {
                return m_extents.Width;
            }
            set
            {
                m_extents.Width = value;
                this.NotifyChanges();
            }
        }
        /// <summary>
        /// Gets or sets the lower extent of the <see cref="AlarmZone"/> in Y axis data coordinates.
        /// </summary>
        [LocalizationText("Gets or sets the lower extent of the AlarmZone in Y axis data coordinates.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [XmlAttribute]
        public double LowerExtent
        {
            get
            {
                return m_extents.Top;
            }
            set
            {
                m_extents.Top = value;
                this.NotifyChanges();
            }
        }
        /// <summary>
        /// Gets or sets the upper extent of the <see cref="AlarmZone"/> in Y axis data coordinates.
        /// </summary>
        [LocalizationText("Gets or sets the upper extent of the AlarmZone in Y axis data coordinates.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [XmlAttribute]
        public double UpperExtent
        {
            get
            {
                return m_extents.Height;
            }
            set
            {
                m_extents.Height = value;
                this.NotifyChanges();
            }
        }

        /// <summary>
        /// Gets or sets the shape of the <see cref="AlarmZone"/>.
        /// </summary>
        [LocalizationText("Gets or sets the shape of the AlarmZone.")]
        [RefreshProperties(RefreshProperties.All)]
        [XmlAttribute]
        [DefaultValue(AlarmZoneShapeEnum.Rectangle)]
        public AlarmZoneShapeEnum Shape
        {
            get { return m_shape; }
            set
            {
                this.m_shape = value;
                this.NotifyChanges();
            }
        }

        /// <summary>
        /// Gets or sets the index of the data group of the <see cref="AlarmZone"/>.
        /// </summary>
        [LocalizationText("Gets or sets the index of the data group of the AlarmZone.")]
        [RefreshProperties(RefreshProperties.All)]
        [XmlAttribute]
        [DefaultValue(0)]
        public int GroupIndex
        {
            get { return m_groupIndex; }
            set
            {
                this.m_groupIndex = value;
                this.NotifyChanges();
            }
        }
        /// <summary>
        /// Gets or sets the <see cref="AlarmZone"/> minimum pixel width.
        /// </summary>
        [LocalizationText("Gets or sets the AlarmZone minimum pixel width.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [XmlAttribute]
        [DefaultValue(0)]
        public int MinWidth
        {
            get { return m_minWidth; }
            set
            {
                // Values outside 0..1000 are ignored, but NotifyChanges still runs. For example,
                // setting 1500 keeps the old width and still raises a notification.
                if (value != this.MinWidth)
                {
                    if (value >= 0 & value <= 1000)
                        this.m_minWidth = value;
                    this.NotifyChanges();
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="AlarmZone"/> minimum pixel height.
        /// </summary>
        [LocalizationText("Gets or sets the AlarmZone minimum pixel height.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [XmlAttribute]
        [DefaultValue(0)]
        public int MinHeight
        {
            get { return m_minHeight; }
            set
            {
                if (value != this.m_minHeight)
                {
                    if (value >= 0 & value <= 1000)
                        this.m_minHeight = value;
                    this.NotifyChanges();
                }
            }
        }

        /// <summary>
        /// Gets <see cref="PolygonData"/> object.
        /// </summary>
        [LocalizationText("Gets PolygonData object.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PolygonData PolygonData
        {
            // Hidden from designer serialization; the polygon is persisted through the internal
            // PolygonInfo snapshot instead.
            get { return m_polygonData; }
        }

        #endregion public properties


        /// <summary>
        /// Stores the geometry that IsInsideZone tests against. Until a value is stored, every hit
        /// test returns false.
        /// </summary>
        internal void SetShapeData(object val)
        {
            this.m_shapeInfo = val;
        }
        /// <summary>
        /// Indicates whether a specified X and Y coordinates are inside the <see cref="AlarmZone"/>.
        /// </summary>
        public bool IsInsideZone(int XCoord, int YCoord)
        {
            // Hidden zones, and zones whose group index is outside 0..1, never report a hit.
            if (!this.m_visible || this.m_groupIndex < 0 || this.m_groupIndex > 1)
                return false;

            if (this.m_shape == AlarmZoneShapeEnum.Polygon)
            {
                // A polygon needs at least 3 stored points before ChartMath.PointInPolygon is
                // used; with fewer, the result is false.
                PointF[] points = this.m_shapeInfo as PointF[];
                if (points != null && points.Length > 2)
                    return ChartMath.PointInPolygon(points.Length, points, (float)XCoord, (float)YCoord);
            }
            else
            {
                // Rectangles and ellipses are tested against a bounding rectangle taken from a
                // CandleBox or RectangleF. Any other stored value leaves the rectangle empty, so
                // the result is false.
                RectangleF rectF = RectangleF.Empty;
                if (this.m_shapeInfo is CandleBox)
                    rectF = ((CandleBox)this.m_shapeInfo).ToRectangleF();
                else if (this.m_shapeInfo is RectangleF)
                    rectF = (RectangleF)this.m_shapeInfo;

                // The bounding-rectangle test comes first: it settles Rectangle shapes outright
                // and rejects points outside an ellipse's bounds cheaply.
                if (!rectF.IsEmpty && rectF.Contains(XCoord, YCoord))
                {
                    if (this.m_shape == AlarmZoneShapeEnum.Rectangle)
                        return true;

                    if (this.m_shape == AlarmZoneShapeEnum.Ellipse)
                    {
                        double x = XCoord;
                        double y = YCoord;

                        // Normalizes the point to the ellipse's semi-axes and tests x²+y² <= 1.
                        // For the rectangle 0,0,100,50, a=50 and b=25 with the center at (50,25).
                        // Point (90,25) gives 0.64, which is inside. Point (95,45) gives
                        // 0.81+0.64=1.45, which is outside even though it lies in the rectangle.
                        double a = 0.5 * rectF.Width;
                        double b = 0.5 * rectF.Height;
                        double xo = rectF.X + a;
                        double yo = rectF.Y + b;
                        x = (x - xo) / a;
                        y = (y - yo) / b;
                        return x * x + y * y <= 1;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Hides PolygonData unless the shape is Polygon; returning null means no property is
        /// hidden.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string[] GetHiddenProperties()
        {
            string[] hiddenProps = null;
            if (this.m_shape != AlarmZoneShapeEnum.Polygon)
                hiddenProps = new string[] { "PolygonData" };
            return hiddenProps;
        }
    }

    /// <summary>
    /// Contains polygon XY coordinates holders.
    /// </summary>
    [TypeConverter(typeof(c1ChartTypeConverter))]
    public class ChartCoordHolder : IChartCoordHolder
    {
        #region Class Variables

        private ChartCoordData m_coordData;      // data object, contains X and Y values
        private ChartCoordArray m_pointData;// data object, contains PointF = X,Y values
        private ChartCoordArray m_dataX;    // data object, contains X values
        private ChartCoordArray m_dataY;    // data object, contains Y values
        /// <summary>
        /// Group set through the constructor or the base ChartGroup setter. PolygonData overrides
        /// the getter to use its zone's group instead.
        /// </summary>
        private ChartGroup m_chartGroup;

        /// <summary>
        /// Creates the coordinate store and three array views (points, X, Y). Each view receives
        /// this holder and its coordinate type.
        /// </summary>
        private void Init(ChartGroup cg)
        {
            this.m_chartGroup = cg;
            m_coordData = new ChartCoordData(this);
            m_pointData = new ChartCoordArray(this, ChartCoordData.ChartCoordType.PointData);
            m_dataX = new ChartCoordArray(this, ChartCoordData.ChartCoordType.DataX);
            m_dataY = new ChartCoordArray(this, ChartCoordData.ChartCoordType.DataY);

        }
        #endregion Class Variables

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartCoordHolder"/> class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ChartCoordHolder()
        {
            this.Init(null);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartCoordHolder"/> class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ChartCoordHolder(ChartGroup group)
        {
            this.Init(group);
        }
        #endregion

        /// <summary>
        /// Does nothing here; PolygonData overrides it so that property changes reach the owning
        /// zone.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void Refresh() { }

        #region Public Properties
        private ChartData _chartData
        {
            get
            {
                ChartGroup cg = ChartGroup;
                if (cg == null)
                    return null;

                return cg.ChartData;
            }
        }

        /// <summary>
        /// Is NaN when there is no group or chart data, and the chart's hole value otherwise.
        /// </summary>
        private double _hole
        {
            get
            {
                ChartGroup cg = ChartGroup;
                if (cg == null || cg.ChartData == null)
                    return double.NaN;

                return cg.ChartData.Hole;
            }
        }

        /// <summary>
        /// Gets or sets the object's ChartGroup.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual ChartGroup ChartGroup
        {
            get { return this.m_chartGroup; }
            set { this.m_chartGroup = value; }
        }

        /// <summary>
        /// Gets the coordinate data object.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object CoordData
        {
            get
            {
                return m_coordData;
            }
        }

        /// <summary>
        /// Gets the number of points in the ChartCoordArray.
        /// </summary>
        [LocalizedCategory("Data")]
        [LocalizationText("Gets the number of points in the ChartCoordArray.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Length
        {
            get
            {
                return m_coordData.VertexCount();
            }
        }

        /// <summary>
        /// Gets the <see cref="ChartCoordArray"/> object for the PointF data values.
        /// </summary>
        [LocalizedCategory("Data")]
        [LocalizationText("Gets the ChartCoordArray object for the PointF data values.")]
        public ChartCoordArray PointData
        {
            get { return m_pointData; }
        }

        /// <summary>
        /// Gets the <see cref="ChartCoordArray"/> object for the X data values.
        /// </summary>
        [LocalizedCategory("Data")]
        [LocalizationText("Gets the ChartCoordArray object for the X data values.")]
        public ChartCoordArray X
        {
            get { return m_dataX; }
        }

        /// <summary>
        /// Gets the <see cref="ChartCoordArray"/> object for the Y data values.
        /// </summary>
        [LocalizedCategory("Data")]
        [LocalizationText("Gets the ChartCoordArray object for the Y data values.")]
        public ChartCoordArray Y
        {
            get { return m_dataY; }
        }

        /// <summary>
        /// Gets the current data hole value as a double
        /// </summary>
        [LocalizedCategory("Data")]
        [LocalizationText("Gets the current data hole value as a double")]
        [Browsable(false)]
        public double Hole
        {
            get { return _hole; }
        }

        /// <summary>
        /// A value is a hole if it is NaN, infinite or equal to the chart's hole value. With no
        /// group the hole is NaN, and x == NaN is never true, so only NaN and infinity count.
        /// </summary>
        public bool IsHole(double x)
        {
            return (
                double.IsNaN(x) || double.IsInfinity(x) || x == _hole
                );
        }
        /// <summary>
        /// Explicit interface implementation that forwards to the public IsHole.
        /// </summary>
        bool IChartCoordHolder.IsHole(double x)
        {
            return IsHole(x);
        }

        /// <summary>
        /// Gets the polygon label.
        /// </summary>
        [Browsable(false)]
        public virtual string Label
        {
            // Empty in the base class; PolygonData returns its zone's name instead.
            get { return ""; }
        }
        #endregion Public Properties

        #region CoordHolder Designer UIHandler

        /// <summary>
        /// Builds a Chart2dDataEditor and loads this holder's values through EditValue3. The caller
        /// shows the form and then passes it to ApplyDataEditor.
        /// </summary>
        internal Form CreateDataEditor()
        {
            DataEditor.Chart2dDataEditor dlg = new C1.Win.C1Chart.DataEditor.Chart2dDataEditor();
            DataEditor.ChartCoordTypeEditor.EditValue3(this, dlg);
            return dlg;
        }
        /// <summary>
        /// Writes the dialog's values back through EditValue0 only if the form is a
        /// Chart2dDataEditor. It then marks the chart wizard as changed when there is a chart and a
        /// wizard.
        /// </summary>
        internal void ApplyDataEditor(Form obj)
        {
            DataEditor.Chart2dDataEditor dlg = obj as DataEditor.Chart2dDataEditor;
            if (dlg != null)
                DataEditor.ChartCoordTypeEditor.EditValue0(this, dlg);

            ChartGroup cg = ChartGroup;
            C1Chart chart = cg != null ? cg._chart : null;
            if (chart != null && chart.chartWizard != null)
                chart.chartWizard.changed = true;
        }

        #endregion CoordHolder Designer UIHandler
    }

    /// <summary>
    /// Represents a polygon data assigned to alarm zone.
    /// </summary>
    [TypeConverter(typeof(HiddenPropsTypeConverter))]
    public class PolygonData : ChartCoordHolder
    {
        #region Member Variables

        /// <summary>
        /// Owning zone. The group, the label and change notifications are all taken from it.
        /// </summary>
        private AlarmZone m_alarmZone;
        /// <summary>
        /// Read and written directly by PolygonState, which bypasses the property setters and
        /// therefore triggers no notification.
        /// </summary>
        internal PolygonSourceEnum source = PolygonSourceEnum.Chart;
        /// <summary>
        /// -1 means no series is selected; GetSourceVertices returns null for any negative index.
        /// </summary>
        internal int seriesIndex = -1;

        #endregion Member Variables
        #region Constructors
        /// <summary>
        /// Private parameterless constructor, so outside code cannot create polygon data without a
        /// zone.
        /// </summary>
        private PolygonData() { }
        internal PolygonData(AlarmZone az)
        {
            m_alarmZone = az;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the current polygon data.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(true)]
        [TypeConverter(typeof(TypeConverter))]
        [Editor(typeof(C1.Win.C1Chart.DataEditor.ChartCoordTypeEditor), typeof(UITypeEditor))]
        [LocalizationText("Gets the current polygon data.")]
        public PolygonData PolygonCoords
        {
            // Returns this object so that the coordinate editor has a property to attach to.
            get { return this; }
        }

        /// <summary>
        /// Gets or sets the source of the polygon coordinates.  Series Index applies to PolygonSource.DataSeries.
        /// </summary>
        [LocalizationText("Gets or sets the source of the polygon coordinates.")]
        [DefaultValue(PolygonSourceEnum.Chart)]
        [RefreshProperties(RefreshProperties.All)]
        public PolygonSourceEnum PolygonSource
        {
            get { return this.source; }
            // Setters call Refresh, which passes the change through the zone to the plot area.
            set
            {
                this.source = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the series index of the data series polygon source.
        /// </summary>
        [LocalizationText("Gets or sets the series index of the data series polygon source.")]
        [DefaultValue(-1)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int SeriesIndex
        {
            get { return this.seriesIndex; }
            set
            {
                this.seriesIndex = value;
                this.Refresh();
            }
        }

        #endregion Public Properties   

        /// <summary>
        /// Gets the polygon <see cref="AlarmZone"/> name.
        /// </summary>
        public override string Label
        {
            get
            {
                if (m_alarmZone != null)
                    return m_alarmZone.Name;
                return base.Label;
            }
        }

        /// <summary>
        /// Gets the object's ChartGroup.
        /// </summary>
        public override ChartGroup ChartGroup
        {
            // Follows the zone's group on every read. The base field and setter are not used by
            // this getter.
            get
            {
                if (m_alarmZone != null)
                    return m_alarmZone._group;
                return null;
            }
        }

        /// <summary>
        /// Notifies owner for changes to this object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void NotifyChanges()
        {
            if (m_alarmZone != null)
                m_alarmZone.NotifyChanges();
        }

        /// <summary>
        /// Notifies owner for changes to this object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Refresh()
        {
            this.NotifyChanges();
        }

        #region internal methods
        /// <summary>
        /// For the Chart source, returns this holder's own points. For the DataSeries source,
        /// returns the points of series seriesIndex in the zone's group. Returns null for a
        /// negative or out-of-range index, or when there is no group.
        /// </summary>
        internal DataPoint[] GetSourceVertices()
        {
            if (this.source == PolygonSourceEnum.Chart)
            {
                return this.PointData.ToDataPoints();
            }
            else if (this.source == PolygonSourceEnum.DataSeries)
            {
                if (this.seriesIndex >= 0)
                {
                    ChartGroup cg = this.ChartGroup;
                    if (cg != null)
                    {
                        ChartDataSeriesCollection cdsc = cg.ChartData.SeriesList;
                        if (cdsc != null && this.seriesIndex < cdsc.Count)
                        {
                            C1.Win.C1Chart.ChartDataSeries cds = cdsc[this.seriesIndex];
                            return cds.GetPoints();
                        }
                    }
                }
            }
            return null;
        }

        #endregion internal methods


        /// <summary>
        /// Gets eventual hidden properties.
        /// </summary>
        /// <returns>Array of strings contains names of eventual hidden properties.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string[] GetHiddenProperties()
        {
            // Chart source hides SeriesIndex; DataSeries source hides the coordinate properties,
            // which are not used in that mode.
            string[] hiddenProps = null;
            if (this.source == PolygonSourceEnum.Chart)
                hiddenProps = new string[] { "SeriesIndex" };
            else if (this.source == PolygonSourceEnum.DataSeries)
                hiddenProps = new string[] { "X", "Y", "PointData", "PolygonCoords", "Length" };
            return hiddenProps;
        }
    }

    /// <summary>
    /// Persistable snapshot of a coordinate holder. X and Y values are stored as ';'-joined
    /// strings, and element types as a "type;type" string.
    /// </summary>
    [TypeConverter(typeof(c1ChartTypeConverter))]
    internal class PolygonCoordHolder
    {
        private const string SystemPart = "System.";

        private string strTypes = string.Empty;
        private string dataX = string.Empty;
        private string dataY = string.Empty;

        #region constructors

        public PolygonCoordHolder() { }

        /// <summary>
        /// Requires obj.CoordData to be a ChartCoordData, otherwise the cast throws. The ArrayDataX
        /// and ArrayDataY setters join the arrays into strings.
        /// </summary>
        public PolygonCoordHolder(IChartCoordHolder obj)
        {
            if (obj == null)
                return;

            ChartCoordData cd = (ChartCoordData)obj.CoordData;
            if (cd != null)
            {
                ArrayDataX = cd.xValues;
                ArrayDataY = cd.yValues;
                this.StoreCoordTypes(cd);
            }
        }
        #endregion

        /// <summary>
        /// Reverse of the constructor: splits the strings back into arrays and restores the stored
        /// element types on the target's coordinate data.
        /// </summary>
        public void AssignTo(IChartCoordHolder obj)
        {
            if (obj == null)
                return;

            ChartCoordData cd = (ChartCoordData)obj.CoordData;
            if (cd != null)
            {
                cd.xValues = ArrayDataX;
                cd.yValues = ArrayDataY;
                this.ApplyCoordTypes(cd);
            }
        }

        /// <summary>
        /// Drops a leading "System." so that, for example, System.Double is stored as "Double".
        /// </summary>
        private string SystemTypeString(System.Type stype)
        {
            string s = stype.ToString();
            if (s.StartsWith("System."))
                s = s.Substring(SystemPart.Length);

            return s;
        }

        private System.Type SystemTypeFromString(string stype)
        {
            string str = stype;
            if (str.IndexOf('.') < 0)   // This must be a System type. If it doesn't have the full namespace, just add System. to it.
                str = "System." + stype;

            // Type.GetType without an assembly-qualified name searches only the calling assembly
            // and mscorlib, and returns null if the type is not found.
            System.Type t = System.Type.GetType(str);
            return t;
        }

        /// <summary>
        /// Assigns one type per slot in order. Extra entries beyond elementTypes are ignored, and
        /// an empty string leaves the types unchanged.
        /// </summary>
        private void ApplyCoordTypes(ChartCoordData cd)
        {
            if (strTypes != null && !strTypes.Equals(string.Empty))
            {
                string[] ss = strTypes.Split(';');
                for (int i = 0; i < ss.Length; i++)
                {
                    if (i < cd.elementTypes.Length)
                        cd.elementTypes[i] = this.SystemTypeFromString(ss[i]);
                }
            }
        }

        /// <summary>
        /// Records only the first two element types; elementTypes must have at least two entries.
        /// </summary>
        private void StoreCoordTypes(ChartCoordData cd)
        {
            System.Type[] atypes = cd.elementTypes;
            strTypes = SystemTypeString(atypes[0]) + ";" + SystemTypeString(atypes[1]);
        }


        ///////////////////////////////////////////////////////////////////////////////////////////////////
        //
        // The properties are strings instead of arrays, so that design time serialization can
        // display the arrays of doubles. The destination polygon data object handles the assignments
        // and all the conversions that need to be done.
        //
        #region public properties
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string DataX
        {
            get { return dataX; }
            set { dataX = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string DataY
        {
            get { return dataY; }
            set { dataY = value; }
        }
        #endregion public properties

        /// <summary>
        /// Both overloads use ';' as the delimiter: arrays are joined into strings for storage and
        /// split back into arrays for use.
        /// </summary>
        private string AssignDoubleArray(double[] adata)
        {
            return ChartMath.JoinValues(adata, ';'); // Same delimiter as the coordinate types string
        }
        private double[] AssignDoubleArray(string sdata)
        {
            return ChartMath.SplitValues(sdata, ';');
        }

        internal double[] ArrayDataX
        {
            // Parses the string again on every read, so callers get a new array each time.
            get { return this.AssignDoubleArray(this.dataX); }
            set { this.dataX = this.AssignDoubleArray(value); }
        }

        internal double[] ArrayDataY
        {
            get { return this.AssignDoubleArray(this.dataY); }
            set { this.dataY = this.AssignDoubleArray(value); }
        }
    }

    /// <summary>
    /// Adds the polygon source and series index to the coordinate snapshot, so a whole PolygonData
    /// configuration can be stored and restored.
    /// </summary>
    [TypeConverter(typeof(c1ChartTypeConverter))]
    internal class PolygonState : PolygonCoordHolder
    {
        #region member variables
        private PolygonSourceEnum m_polySource;
        private int m_polySeriesIndex = -1;
        #endregion

        #region constructors
        public PolygonState() { }

        public PolygonState(PolygonData pData) : base(pData)
        {
            this.m_polySeriesIndex = pData.seriesIndex;
            this.m_polySource = pData.source;
        }

        /// <summary>
        /// Restores the coordinates first, then writes source and seriesIndex directly. Setting the
        /// fields directly skips Refresh, so applying the snapshot raises no change notification.
        /// </summary>
        public void ApplyTo(PolygonData pData)
        {
            base.AssignTo(pData);
            pData.source = this.m_polySource;
            pData.seriesIndex = this.m_polySeriesIndex;
        }

        #endregion

        #region internal methods
        public PolygonSourceEnum GetSource()
        {
            return this.m_polySource;
        }

        public void SetSource(PolygonSourceEnum value)
        {
            this.m_polySource = value;
        }

        public int GetSeriesIndex()
        {
            return this.m_polySeriesIndex;
        }

        public void SetSeriesIndex(int value)
        {
            this.m_polySeriesIndex = value;
        }
        #endregion internal methods
    }
}
