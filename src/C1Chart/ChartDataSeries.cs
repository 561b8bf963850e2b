/*
 * Holds one chart series and turns it into what is drawn: its X, Y, Y1–Y3 and point data arrays,
 * its styles, data labels and histogram settings. Each notified change runs OnDataSeriesChanged.
 * That clears the cached extents, the calculator, the arrays' double caches, the projected point
 * caches and the histogram intervals, then raises DataSeriesChanged and notifies the parent
 * ChartData. Extents come from SeriesCalculator, or from histogram intervals in a histogram group,
 * and stay cached until the next change. RenderSeries thins the visible points by pixel distance
 * or by per-pixel-column ranges, then draws the polyline itself or returns data points to its
 * caller.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
    /// <summary>
    /// The series is bound to a ChartData through Data, which stays null when the parameterless
    /// constructor is used. Members that go through _group need a parent with a group: RaiseDraw,
    /// RaisePostDraw, ApplyDataEditor and the body of ApplyDefaultLabelStyle. Styles, data arrays,
    /// fill and histogram objects are each created with this series passed in.
    /// </summary>
    [TypeConverter(typeof(ChartDataSeriesTypeConverter))]
    public class ChartDataSeries : iNotifyChanges, ICloneable, global::ChartElement
    {
        /// <summary>
        /// Parent data collection. Its Hole value and its group feed _hole, IsHole and _group, and
        /// OnDataSeriesChanged forwards every change to it.
        /// </summary>
        internal ChartData Data;
        internal ChartLineStyle LineStyleValue;
        internal ChartSymbolStyle SymbolStyleValue;
        /// <summary>
        /// Computes the count, value arrays, sort flags and extents; InvalidateCache sets its
        /// IsValid flag to false on every change.
        /// </summary>
        internal SeriesCalculator Calculator;
        /// <summary>
        /// One ChartDataArray per data kind, each told its kind at construction; ResetArrays clears
        /// the double cache of all six on every change.
        /// </summary>
        internal ChartDataArray PointDataArray;
        internal ChartDataArray XDataArray;
        internal ChartDataArray YDataArray;
        internal ChartDataArray Y1DataArray;
        internal ChartDataArray Y2DataArray;
        internal ChartDataArray Y3DataArray;
        internal FitTypeEnum FitTypeValue;
        internal SeriesDisplayEnum DisplayValue;
        /// <summary>
        /// Kept between 0 and 120 by the Offset setter.
        /// </summary>
        internal int OffsetValue;
        internal object TagValue;
        internal bool AutoEnumerateValue;
        internal FillStyle FillStyleValue;
        internal PlotFilterMethodEnum PlotFilterMethodValue;
        /// <summary>
        /// Created on the first DrawLabels call and cleared at the start of each later one, so
        /// tokens from a previous call do not carry over.
        /// </summary>
        private NamedFormatter labelFormatter;
        internal ChartHistogram HistogramValue;
        /// <summary>
        /// Interval counts for a histogram series. _isHistogram builds them on demand and
        /// OnDataSeriesChanged drops them, so a data change rebuilds them on the next read.
        /// </summary>
        internal global::HistogramCalculator HistogramIntervals;
        /// <summary>
        /// Marks the four cached extents below as current; UpdateCache sets it and InvalidateCache
        /// clears it.
        /// </summary>
        internal bool CacheValid;
        internal double CachedMaxX;
        internal double CachedMinX;
        internal double CachedMaxY;
        internal double CachedMinY;
        /// <summary>
        /// Invocation lists behind the DataSeriesChanged, Draw and PostDraw events.
        /// </summary>
        private ChartDataSeriesEventHandler dataSeriesChanged;
        private DrawSeriesEventHandler drawHandler;
        private PostDrawSeriesEventHandler postDrawHandler;
        /// <summary>
        /// Scratch list shared by DrawFiltered, GetFilteredPoints, DrawAlternative and
        /// GetAlternativePoints. It is created once with room for 1000 entries and cleared before
        /// each rebuild, so those methods must not run interleaved.
        /// </summary>
        private ArrayList pointBuffer;
        /// <summary>
        /// Thinned pixel polyline built by DrawFiltered or DrawAlternative; reused on later draws
        /// until ResetPointCache clears it.
        /// </summary>
        private Point[] cachedPixelPoints;
        /// <summary>
        /// Thinned data points built by GetFilteredPoints or GetAlternativePoints, reused the same
        /// way.
        /// </summary>
        private DataPoint[] cachedDataPoints;
        /// <summary>
        /// The four values the two point caches were built with, in order: horizontal scale,
        /// horizontal offset, vertical scale and vertical offset. RenderSeries compares the current
        /// mapping against it.
        /// </summary>
        private double[] cachedMapping;

        internal string LabelValue = "";
        internal bool LegendEntryValue = true;
        /// <summary>
        /// Minimum pixel step between kept points in DrawFiltered and GetFilteredPoints; with 1, a
        /// move of one pixel on either axis keeps a point.
        /// </summary>
        internal int PlotFilterValue = 1;
        internal DataLabel DataLabelValue = new DataLabel();
        internal Rectangle LabelBounds = Rectangle.Empty;
        internal string TooltipTextValue = string.Empty;
        internal string TooltipTextLegendValue = string.Empty;

        /// <summary>
        /// Creates a series with no parent; until a parent is set or a DataSeriesChanged handler is
        /// added, NotifyChanges does nothing.
        /// </summary>
        public ChartDataSeries()
        {
            this.Initialize(null);
        }

        public ChartDataSeries(ChartData parent)
        {
            this.Initialize(parent);
        }

        /// <summary>
        /// Builds the calculator, both styles, the six data arrays, the fill style and the
        /// histogram, each given this series. Both constructors go through here, so a new
        /// sub-object belongs here too.
        /// </summary>
        private void Initialize(ChartData parent)
        {
            Data = parent;
            Calculator = new SeriesCalculator(this);
            LineStyleValue = new ChartLineStyle(this);
            SymbolStyleValue = new ChartSymbolStyle(this);
            PointDataArray = new ChartDataArray(this, SeriesCalculator.DataArrayKind.PointData);
            XDataArray = new ChartDataArray(this, SeriesCalculator.DataArrayKind.X);
            YDataArray = new ChartDataArray(this, SeriesCalculator.DataArrayKind.Y);
            Y1DataArray = new ChartDataArray(this, SeriesCalculator.DataArrayKind.Y1);
            Y2DataArray = new ChartDataArray(this, SeriesCalculator.DataArrayKind.Y2);
            Y3DataArray = new ChartDataArray(this, SeriesCalculator.DataArrayKind.Y3);
            FillStyleValue = new FillStyle(this);
            HistogramValue = new ChartHistogram(this);
        }

        /// <summary>
        /// Attaches the data label to the chart and gives it a style. When DataLabel.StyleName is
        /// set, that style is used; otherwise it takes the one GetOrAddChild returns for a null
        /// name and writes that style's name back to the label. Without a parent nothing happens;
        /// with one, the parent must have a group.
        /// </summary>
        internal void ApplyDefaultLabelStyle()
        {
            if (Data != null)
            {
                C1Chart chart = _group._chart;
                DataLabelValue._label._chart = chart;
                DataLabelValue._label.AttachMethodData.SetLabel((ChartLabel)null);
                C1.Win.C1ChartBase.baseChartStyle style;
                if (DataLabelValue.StyleName.Length > 0)
                {
                    style = chart.ChartLabels._defaultLabelStyle.GetOrAddChild(DataLabelValue.StyleName);
                    DataLabelValue._label.setStyle(style);
                    // The early return leaves the label's StyleName as it is, since it already
                    // names the chosen style.
                    return;
                }
                C1.Win.C1ChartBase.baseChartStyle defaultStyle = chart.ChartLabels._defaultLabelStyle.GetOrAddChild(null);
                DataLabelValue._label.StyleName = defaultStyle.GetName();
                DataLabelValue._label.setStyle(defaultStyle);
            }
        }

        /// <summary>
        /// Places a data label at every Filter-th point, filling the DataLabel template per point.
        /// Auto-compass labels go into autoLabels as ArrangedLabel entries for the caller to
        /// arrange. Other auto-positioned labels are drawn now, with their rectangles added to
        /// placedRects. Labels whose m_autoPosn is false after AutoPosition are neither drawn nor
        /// collected. Nothing happens when the text is empty or the label is hidden.
        /// </summary>
        internal void DrawLabels(Graphics g, Rectangle bounds, int groupIndex, int seriesIndex, ArrayList autoLabels, ArrayList placedRects)
        {
            if (DataLabelValue.Text.Length > 0 && DataLabelValue.Visible)
            {
                // One ChartLabel is reused for every point, so each ArrangedLabel must capture
                // rectangle, size and text when it is built; later points overwrite the label's
                // own fields.
                ChartLabel label = DataLabelValue._label;
                // Attaching by data index, with group, series and then per-point index, ties the
                // label's position to a point of this series.
                label.m_attachMethod = AttachMethodEnum.DataIndex;
                label.AttachMethodData.GroupIndex = groupIndex;
                label.AttachMethodData.SeriesIndex = seriesIndex;
                if (labelFormatter == null)
                {
                    labelFormatter = new NamedFormatter();
                }
                else
                {
                    labelFormatter.Clear();
                }
                // #TEXT and #ISERIES stay the same for every point; the per-point tokens are set
                // inside the loop.
                labelFormatter["#TEXT"] = this.Label;
                labelFormatter["#ISERIES"] = seriesIndex;
                for (int i = 0; i < Length; i++)
                {
                    // Only every Filter-th point gets a label, counted from index 0; with Filter 3
                    // and Length 7 the labelled points are 0, 3 and 6.
                    if (i % DataLabelValue.Filter == 0)
                    {
                        labelFormatter["#IPOINT"] = i;
                        // The index is checked against each array's own length, because the arrays
                        // can differ in size from the point count. A token whose array is too short
                        // keeps the value it had for an earlier point.
                        if (i < X.Length)
                        {
                            labelFormatter["#XVAL"] = X[i];
                        }
                        if (i < Y.Length)
                        {
                            labelFormatter["#YVAL"] = Y[i];
                        }
                        if (i < Y1.Length)
                        {
                            labelFormatter["#Y1VAL"] = Y1[i];
                        }
                        if (i < Y2.Length)
                        {
                            labelFormatter["#Y2VAL"] = Y2[i];
                        }
                        if (i < Y3.Length)
                        {
                            labelFormatter["#Y3VAL"] = Y3[i];
                        }
                        // FormatTemplate fills the DataLabel text from the tokens set so far for
                        // this point.
                        label.m_text = labelFormatter.FormatTemplate(DataLabelValue.Text);
                        label.AttachMethodData.PointIndex = i;
                        // AutoPosition computes the label's rectangles for this point; m_autoPosn
                        // and m_rects are read right after it.
                        label.AutoPosition(g, bounds);
                        if (label.m_autoPosn)
                        {
                            if (label.Compass == LabelCompassEnum.Auto)
                            {
                                // Built from m_rects[1], the label size and this point's formatted
                                // text, all taken before the next point changes them.
                                C1.Win.C1ChartBase.ArrangedLabel arranged = new C1.Win.C1ChartBase.ArrangedLabel(label.m_rects[1], label.Size, label.m_text);
                                arranged.SetLabel(label);
                                autoLabels.Add(arranged);
                            }
                            else
                            {
                                placedRects.Add(label._rect);
                                label.Draw(g, bounds);
                            }
                        }
                    }
                }
            }
        }

        public DataLabel DataLabel
        {
            get { return DataLabelValue; }
        }

        /// <summary>
        /// Values outside 1 to 10 are ignored without an error, so setting 0 or 11 keeps the old
        /// value. The value is the pixel step of the standard filter; the alternative method does
        /// not read it.
        /// </summary>
        [DefaultValue(1)]
        [LocalizationText("Gets or sets the plot filter value.")]
        public int PlotFilter
        {
            get { return PlotFilterValue; }
            set
            {
                if (value < 1 || value > 10)
                {
                    return;
                }
                if (PlotFilterValue != value)
                {
                    PlotFilterValue = value;
                    NotifyChanges();
                }
            }
        }

        /// <summary>
        /// Alternative takes effect only when the calculator reports the X values as sorted;
        /// otherwise RenderSeries uses the standard filter.
        /// </summary>
        [LocalizationText("Gets or sets the plot filter method.")]
        [DefaultValue(PlotFilterMethodEnum.Standard)]
        public PlotFilterMethodEnum PlotFilterMethod
        {
            get { return PlotFilterMethodValue; }
            set
            {
                if (PlotFilterMethodValue != value)
                {
                    PlotFilterMethodValue = value;
                    NotifyChanges();
                }
            }
        }

        /// <summary>
        /// Each cached extent calls UpdateCache when stale, which computes all four at once.
        /// </summary>
        internal double cacheMaxX
        {
            get
            {
                if (!CacheValid)
                {
                    UpdateCache();
                }
                return CachedMaxX;
            }
        }

        internal double cacheMinX
        {
            get
            {
                if (!CacheValid)
                {
                    UpdateCache();
                }
                return CachedMinX;
            }
        }

        internal double cacheMaxY
        {
            get
            {
                if (!CacheValid)
                {
                    UpdateCache();
                }
                return CachedMaxY;
            }
        }

        internal double cacheMinY
        {
            get
            {
                if (!CacheValid)
                {
                    UpdateCache();
                }
                return CachedMinY;
            }
        }

        /// <summary>
        /// Reads the four public extent properties, which in a histogram group may first build
        /// HistogramIntervals. CacheValid is set only after all four are stored.
        /// </summary>
        internal void UpdateCache()
        {
            CachedMaxX = MaxX;
            CachedMinX = MinX;
            CachedMaxY = MaxY;
            CachedMinY = MinY;
            CacheValid = true;
        }

        /// <summary>
        /// The setter compares references through object casts, so no overloaded equality runs. It
        /// clears the old fill style's changeNotifier and points the new one at this series; null
        /// is accepted.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocalizationText("Gets or sets the fill style.")]
        public FillStyle FillStyle
        {
            get { return FillStyleValue; }
            set
            {
                if ((object)FillStyleValue != (object)value)
                {
                    if (FillStyleValue != null)
                    {
                        FillStyleValue.changeNotifier = null;
                    }
                    FillStyleValue = value;
                    if (FillStyleValue != null)
                    {
                        FillStyleValue.changeNotifier = this;
                    }
                    NotifyChanges();
                }
            }
        }

        /// <summary>
        /// Null is stored as an empty string; this setter raises no change notification.
        /// </summary>
        [LocalizationText("Gets or sets the tooltip text.")]
        public string TooltipText
        {
            get { return TooltipTextValue; }
            set
            {
                if (TooltipTextValue != value)
                {
                    if (value == null)
                    {
                        TooltipTextValue = string.Empty;
                        return;
                    }
                    TooltipTextValue = value;
                }
            }
        }

        /// <summary>
        /// Same rules as TooltipText.
        /// </summary>
        [LocalizationText("Gets or sets the legend tooltip text.")]
        public string TooltipTextLegend
        {
            get { return TooltipTextLegendValue; }
            set
            {
                if (TooltipTextLegendValue != value)
                {
                    if (value == null)
                    {
                        TooltipTextLegendValue = string.Empty;
                        return;
                    }
                    TooltipTextLegendValue = value;
                }
            }
        }

        /// <summary>
        /// NaN when the series has no parent, else the parent's Hole value.
        /// </summary>
        internal double _hole
        {
            get
            {
                if (Data == null)
                {
                    return double.NaN;
                }
                return Data.Hole;
            }
        }

        /// <summary>
        /// True when the group is a histogram group and the interval method is recognised. The
        /// first true read after a change builds HistogramIntervals, which later reads reuse. An
        /// unrecognised method returns false and leaves them null, so the next read tries again.
        /// GetPoints, MaxX, MinX, MaxY and MinY read HistogramIntervals only after this returns
        /// true.
        /// </summary>
        internal bool _isHistogram
        {
            get
            {
                if (_group == null)
                {
                    return false;
                }
                bool isHistogram = _group._isHistogram;
                if (isHistogram && HistogramIntervals == null)
                {
                    // -1 is passed when the group histogram is not normalized; otherwise its
                    // normalization interval is passed.
                    double normalization = _group.Histogram.Normalized ? _group.Histogram.NormalizationInterval : -1d;
                    ChartHistogram histogram = this.Histogram;
                    switch (histogram.IntervalCreationMethod)
                    {
                        // Start and width come from GetAutomaticIntervals, the number of intervals
                        // from IntervalNumber.
                        case IntervalMethodEnum.Automatic:
                            double intervalStart, intervalWidth;
                            histogram.GetAutomaticIntervals(out intervalStart, out intervalWidth);
                            HistogramIntervals = new global::HistogramCalculator(Calculator.Array_Y, intervalStart, intervalWidth, histogram.IntervalNumber, normalization);
                            break;
                        // The user-set start, width and number are passed on unchanged.
                        case IntervalMethodEnum.SemiAutomatic:
                            HistogramIntervals = new global::HistogramCalculator(Calculator.Array_Y, histogram.IntervalStart, histogram.IntervalWidth, histogram.IntervalNumber, normalization);
                            break;
                        case IntervalMethodEnum.XDataBoundaries:
                            // The X values are the interval edges, usually fewer than the Y values,
                            // so both arrays are taken whole rather than cut to the shorter one.
                            HistogramIntervals = new global::HistogramCalculator((double[])YDataArray.CopyDataOut(typeof(double)), (double[])XDataArray.CopyDataOut(typeof(double)), normalization);
                            break;
                        default:
                            isHistogram = false;
                            break;
                    }
                }
                return isHistogram;
            }
        }

        /// <summary>
        /// The setter sets the histogram's Series back-reference and always notifies, even when the
        /// same object is assigned again.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartHistogram Histogram
        {
            get { return HistogramValue; }
            set
            {
                HistogramValue = value;
                HistogramValue.Series = this;
                NotifyChanges();
            }
        }

        /// <summary>
        /// The synchronized accessors lock this instance while the handler list changes; the same
        /// holds for Draw and PostDraw.
        /// </summary>
        public event ChartDataSeriesEventHandler DataSeriesChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { dataSeriesChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { dataSeriesChanged -= value; }
        }

        /// <summary>
        /// Marks the cached extents stale and the calculator invalid; the next cacheMaxX-style read
        /// recomputes the extents.
        /// </summary>
        internal void InvalidateCache()
        {
            CacheValid = false;
            if (Calculator != null)
            {
                Calculator.IsValid = false;
            }
        }

        /// <summary>
        /// The caches are cleared before handlers run, so a DataSeriesChanged handler that reads
        /// MaxX or the arrays sees the new data. The parent is notified last.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDataSeriesChanged(ChartDataSeriesEventArgs e)
        {
            InvalidateCache();
            ResetPointCache();
            ResetArrays();
            if (HistogramIntervals != null)
            {
                HistogramIntervals = null;
            }
            if (dataSeriesChanged != null)
            {
                dataSeriesChanged(this, e);
            }
            if (Data != null)
            {
                Data.NotifyChanges();
            }
        }

        /// <summary>
        /// With no handler and no parent nothing runs, so no cache is cleared either; otherwise a
        /// new event args object goes to OnDataSeriesChanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void NotifyChanges()
        {
            if (dataSeriesChanged != null || Data != null)
            {
                ChartDataSeriesEventArgs args = new ChartDataSeriesEventArgs();
                OnDataSeriesChanged(args);
            }
        }

        /// <summary>
        /// Clears the double cache of every data array, the point data array included.
        /// </summary>
        private void ResetArrays()
        {
            XDataArray.ClearDoubleCache();
            YDataArray.ClearDoubleCache();
            Y1DataArray.ClearDoubleCache();
            Y2DataArray.ClearDoubleCache();
            Y3DataArray.ClearDoubleCache();
            PointDataArray.ClearDoubleCache();
        }

        internal ChartData _parent
        {
            get { return Data; }
            set { Data = value; }
        }

        /// <summary>
        /// Null when there is no parent; otherwise the parent's group.
        /// </summary>
        internal ChartGroup _group
        {
            get
            {
                if (Data == null)
                {
                    return null;
                }
                return Data._group;
            }
        }

        [LocalizationText("Occurs when the series is drawing.")]
        public event DrawSeriesEventHandler Draw
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { drawHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { drawHandler -= value; }
        }

        [LocalizationText("Occurs after the series was drawn.")]
        public event PostDrawSeriesEventHandler PostDraw
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { postDrawHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { postDrawHandler -= value; }
        }

        internal bool HasDraw
        {
            get { return drawHandler != null; }
        }

        internal bool HasPostDraw
        {
            get { return postDrawHandler != null; }
        }

        /// <summary>
        /// A level on the chart is raised by BeginUpdate() before the handler runs and lowered
        /// afterward. An exception thrown by the handler skips the decrement. The caller must check
        /// HasDraw first, because the handler is invoked without a null check.
        /// </summary>
        internal bool RaiseDraw(DrawSeriesEventArgs e)
        {
            C1Chart chart = _group._chart;
            chart.BeginUpdate();
            drawHandler(this, e);
            ((C1.Win.C1ChartBase.baseChart)chart).UpdateDepth--;
            return e.Cancel;
        }

        /// <summary>
        /// Same update bracket as RaiseDraw but with no cancel result; the caller checks
        /// HasPostDraw first.
        /// </summary>
        internal void RaisePostDraw(PostDrawSeriesEventArgs e)
        {
            C1Chart chart = _group._chart;
            chart.BeginUpdate();
            postDrawHandler(this, e);
            ((C1.Win.C1ChartBase.baseChart)chart).UpdateDepth--;
        }

        /// <summary>
        /// Null for a series without a parent.
        /// </summary>
        [Browsable(false)]
        [LocalizationText("Gets the chart group.")]
        public ChartGroup Group
        {
            get { return _group; }
        }

        /// <summary>
        /// A changed label makes the parent's series list reset its numbering before the change is
        /// notified; setting the same text does nothing.
        /// </summary>
        [LocalizationText("Gets or sets the series label.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Label
        {
            get { return LabelValue; }
            set
            {
                if (LabelValue != value)
                {
                    LabelValue = value;
                    if (Data != null)
                    {
                        Data.SeriesList.ResetSeriesNumbering();
                    }
                    NotifyChanges();
                }
            }
        }

        /// <summary>
        /// Values are clamped before the comparison: -5 becomes 0 and 200 becomes 120. A clamped
        /// value equal to the current one raises no change.
        /// </summary>
        [LocalizationText("Gets or sets the series offset for appropriate charts")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Offset
        {
            get { return OffsetValue; }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                else if (value > 120)
                {
                    value = 120;
                }
                if (value != OffsetValue)
                {
                    OffsetValue = value;
                    NotifyChanges();
                }
            }
        }

        internal DataPoint[] GetPoints()
        {
            // A histogram series is drawn from its interval counts, not from its values.
            if (_isHistogram)
            {
                return HistogramIntervals.GetPoints();
            }
            // Otherwise the calculator supplies the points.
            return Calculator.GetPoints();
        }

        internal double[,] GetValues2D()
        {
            return Calculator.GetValues2D();
        }

        /// <summary>
        /// Converts the calculator's value array at index to a double array through the data
        /// converter.
        /// </summary>
        internal double[] GetDoubleValues(int index)
        {
            return new C1ChartDataConverter(Calculator.GetValues(index)).DoubleValArray;
        }

        /// <summary>
        /// Delegates to the calculator; DrawLabels loops over this count.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocalizationText("Gets the number of points in the series")]
        [LocalizedCategory("Data")]
        public int Length
        {
            get { return Calculator.GetCount(); }
        }

        /// <summary>
        /// Returns the series itself so the property grid can open the data type editor on the
        /// whole series.
        /// </summary>
        [LocalizedCategory("Data")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Editor(typeof(C1.Win.C1Chart.DataEditor.Chart2dDataTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [TypeConverter(typeof(TypeConverter))]
        [LocalizationText("Gets the current series")]
        public ChartDataSeries SeriesData
        {
            get { return this; }
        }

        [LocalizedCategory("Data")]
        [RefreshProperties(RefreshProperties.All)]
        [LocalizationText("Gets the ChartDataArray object for the PointF data")]
        public ChartDataArray PointData
        {
            get { return PointDataArray; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [LocalizedCategory("Data")]
        [LocalizationText("Gets the ChartDataArray object for the X data")]
        public ChartDataArray X
        {
            get { return XDataArray; }
        }

        [LocalizedCategory("Data")]
        [LocalizationText("Gets the ChartDataArray object for the Y data")]
        [RefreshProperties(RefreshProperties.All)]
        public ChartDataArray Y
        {
            get { return YDataArray; }
        }

        [LocalizationText("Gets the ChartDataArray object for the Y1 data")]
        [LocalizedCategory("Data")]
        [RefreshProperties(RefreshProperties.All)]
        public ChartDataArray Y1
        {
            get { return Y1DataArray; }
        }

        [LocalizationText("Gets the ChartDataArray object for the Y2 data")]
        [LocalizedCategory("Data")]
        [RefreshProperties(RefreshProperties.All)]
        public ChartDataArray Y2
        {
            get { return Y2DataArray; }
        }

        [LocalizationText("Gets the ChartDataArray object for the Y3 data")]
        [LocalizedCategory("Data")]
        [RefreshProperties(RefreshProperties.All)]
        public ChartDataArray Y3
        {
            get { return Y3DataArray; }
        }

        /// <summary>
        /// A value is a hole when it is NaN, either infinity, or equal to the parent's Hole; with
        /// Hole -1, both -1 and NaN count. The parent must be set, since Data is read without a
        /// check.
        /// </summary>
        public bool IsHole(double x)
        {
            return double.IsNaN(x) || double.IsInfinity(x) || x == Data.Hole;
        }

        /// <summary>
        /// NaN when there is no calculator; otherwise the calculator's GetMax over values, with the
        /// hole value passed along.
        /// </summary>
        internal double ComputeMax(double[] values, object hole)
        {
            if (Calculator == null)
            {
                return double.NaN;
            }
            return Calculator.GetMax(values, hole);
        }

        /// <summary>
        /// Same as ComputeMax, for the minimum.
        /// </summary>
        internal double ComputeMin(double[] values, object hole)
        {
            if (Calculator == null)
            {
                return double.NaN;
            }
            return Calculator.GetMin(values, hole);
        }

        /// <summary>
        /// A histogram group uses the interval extents; otherwise this is the maximum of the
        /// calculator's X array with the X array's hole value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategory("Data")]
        [LocalizationText("Returns the maximum X value of the series point data array")]
        public double MaxX
        {
            get
            {
                if (_isHistogram)
                {
                    return HistogramIntervals.GetMaxX();
                }
                return ComputeMax(Calculator.Array_X, XDataArray.Hole);
            }
        }

        /// <summary>
        /// Mirror of MaxX, for the minimum.
        /// </summary>
        [LocalizedCategory("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizationText("Returns the minimum X value of the series point data array")]
        public double MinX
        {
            get
            {
                if (_isHistogram)
                {
                    return HistogramIntervals.GetMinX();
                }
                return ComputeMin(Calculator.Array_X, XDataArray.Hole);
            }
        }

        /// <summary>
        /// Starts from the maximum of Y and, with a parent, folds in Y1, Y2 and Y3 according to
        /// GetValueAxisArrayCount. With a count of 3 it checks Y, Y1 and Y2 and skips Y3. A NaN
        /// from Y1 to Y3 never replaces max, because comparisons with NaN are false, while a NaN
        /// from Y is kept.
        /// </summary>
        [LocalizedCategory("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizationText("Returns the maximum Y value of the series point data array")]
        public double MaxY
        {
            get
            {
                if (_isHistogram)
                {
                    return HistogramIntervals.GetMaxY();
                }
                double max = ComputeMax(Calculator.Array_Y, YDataArray.Hole);
                if (Data != null)
                {
                    int valueCount = Calculator.GetValueAxisArrayCount();
                    if (valueCount > 1)
                    {
                        double value = ComputeMax(Calculator.GetY1Array(), Y1DataArray.Hole);
                        if (value > max)
                        {
                            max = value;
                        }
                        if (valueCount > 2)
                        {
                            value = ComputeMax(Calculator.GetY2Array(), Y2DataArray.Hole);
                            if (value > max)
                            {
                                max = value;
                            }
                            if (valueCount > 3)
                            {
                                value = ComputeMax(Calculator.GetY3Array(), Y3DataArray.Hole);
                                if (value > max)
                                {
                                    max = value;
                                }
                            }
                        }
                    }
                }
                return max;
            }
        }

        /// <summary>
        /// Mirror of MaxY with minimums and the same array count rule.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategory("Data")]
        [LocalizationText("Returns the minimum Y value of the series point data array")]
        public double MinY
        {
            get
            {
                if (_isHistogram)
                {
                    return HistogramIntervals.GetMinY();
                }
                double min = ComputeMin(Calculator.Array_Y, YDataArray.Hole);
                if (Data != null)
                {
                    int valueCount = Calculator.GetValueAxisArrayCount();
                    if (valueCount > 1)
                    {
                        double value = ComputeMin(Calculator.GetY1Array(), Y1DataArray.Hole);
                        if (value < min)
                        {
                            min = value;
                        }
                        if (valueCount > 2)
                        {
                            value = ComputeMin(Calculator.GetY2Array(), Y2DataArray.Hole);
                            if (value < min)
                            {
                                min = value;
                            }
                            if (valueCount > 3)
                            {
                                value = ComputeMin(Calculator.GetY3Array(), Y3DataArray.Hole);
                                if (value < min)
                                {
                                    min = value;
                                }
                            }
                        }
                    }
                }
                return min;
            }
        }

        /// <summary>
        /// Same hand-over as FillStyle, done through SetNotifier on the old and new objects.
        /// </summary>
        [LocalizationText("Gets or sets the line style")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public ChartLineStyle LineStyle
        {
            get { return LineStyleValue; }
            set
            {
                if ((object)LineStyleValue != (object)value)
                {
                    if (LineStyleValue != null)
                    {
                        LineStyleValue.SetNotifier(null);
                    }
                    LineStyleValue = value;
                    if (LineStyleValue != null)
                    {
                        LineStyleValue.SetNotifier(this);
                    }
                    NotifyChanges();
                }
            }
        }

        /// <summary>
        /// Same as LineStyle, for the symbol style.
        /// </summary>
        [LocalizationText("Gets or sets the symbol style")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public ChartSymbolStyle SymbolStyle
        {
            get { return SymbolStyleValue; }
            set
            {
                if ((object)SymbolStyleValue != (object)value)
                {
                    if (SymbolStyleValue != null)
                    {
                        SymbolStyleValue.SetNotifier(null);
                    }
                    SymbolStyleValue = value;
                    if (SymbolStyleValue != null)
                    {
                        SymbolStyleValue.SetNotifier(this);
                    }
                    NotifyChanges();
                }
            }
        }

        /// <summary>
        /// Notifies on every set, even when the value is unchanged.
        /// </summary>
        [DefaultValue(FitTypeEnum.Line)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocalizationText("Gets or sets the curve fit type")]
        public FitTypeEnum FitType
        {
            get { return FitTypeValue; }
            set
            {
                FitTypeValue = value;
                NotifyChanges();
            }
        }

        /// <summary>
        /// Same as FitType: every set notifies.
        /// </summary>
        [LocalizationText("Get or sets the display of the series")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(SeriesDisplayEnum.Show)]
        public SeriesDisplayEnum Display
        {
            get { return DisplayValue; }
            set
            {
                DisplayValue = value;
                NotifyChanges();
            }
        }

        [LocalizationText("Gets or sets whether the series appears in the legend")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool LegendEntry
        {
            get { return LegendEntryValue; }
            set
            {
                if (LegendEntryValue != value)
                {
                    LegendEntryValue = value;
                    NotifyChanges();
                }
            }
        }

        /// <summary>
        /// Free user data; setting it raises no change notification.
        /// </summary>
        [LocalizedCategory("Data")]
        [TypeConverter(typeof(StringConverter))]
        [LocalizationText("Gets or sets user data for the series.")]
        public object Tag
        {
            get { return TagValue; }
            set { TagValue = value; }
        }

        /// <summary>
        /// Returns the series label, empty by default.
        /// </summary>
        public override string ToString()
        {
            return LabelValue;
        }

        /// <summary>
        /// Creates an unparented series. It copies the line and symbol style values, fit type,
        /// label, legend flag, offset, display, auto-enumeration and fill style. Data arrays, tag,
        /// tooltips, plot filter settings, data label and histogram settings keep the new series'
        /// defaults. The clone's line style is marked as not default.
        /// </summary>
        public virtual object Clone()
        {
            ChartDataSeries clone = new ChartDataSeries();
            clone.LineStyleValue.Color = LineStyleValue.Color;
            clone.LineStyleValue.Pattern = LineStyleValue.Pattern;
            clone.LineStyleValue.Thickness = LineStyleValue.Thickness;
            clone.LineStyleValue.IsDefault = false;
            clone.SymbolStyleValue.Color = SymbolStyleValue.Color;
            clone.SymbolStyleValue.Shape = SymbolStyleValue.Shape;
            clone.SymbolStyleValue.Size = SymbolStyleValue.Size;
            clone.SymbolStyleValue.OutlineColor = SymbolStyleValue.OutlineColor;
            clone.SymbolStyleValue.OutlineWidth = SymbolStyleValue.OutlineWidth;
            clone.FitTypeValue = FitTypeValue;
            clone.LabelValue = LabelValue;
            clone.LegendEntryValue = LegendEntryValue;
            clone.OffsetValue = OffsetValue;
            clone.DisplayValue = DisplayValue;
            clone.AutoEnumerateValue = AutoEnumerateValue;
            clone.FillStyleValue.CopyFrom(FillStyleValue);
            return clone;
        }

        /// <summary>
        /// The setter notifies only when the flag actually changes.
        /// </summary>
        [DefaultValue(false)]
        [LocalizationText("Gets or sets whether the X values of the series are automatically set to their index value")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool AutoEnumerate
        {
            get { return AutoEnumerateValue; }
            set
            {
                if (AutoEnumerateValue != value)
                {
                    AutoEnumerateValue = value;
                    NotifyChanges();
                }
            }
        }

        /// <summary>
        /// Builds a data editor form loaded with this series' data; ApplyDataEditor writes the
        /// edits back.
        /// </summary>
        internal System.Windows.Forms.Form CreateDataEditor()
        {
            C1.Win.C1Chart.DataEditor.Chart2dDataEditor editor = new C1.Win.C1Chart.DataEditor.Chart2dDataEditor();
            C1.Win.C1Chart.DataEditor.Chart2dDataTypeEditor.LoadSeriesData(this, editor);
            return editor;
        }

        /// <summary>
        /// Data is saved only when the form is a Chart2dDataEditor; the chart wizard, if present,
        /// is marked changed either way. The series needs a parent with a group, since _group is
        /// read without a check.
        /// </summary>
        internal void ApplyDataEditor(System.Windows.Forms.Form form)
        {
            C1.Win.C1Chart.DataEditor.Chart2dDataEditor editor = form as C1.Win.C1Chart.DataEditor.Chart2dDataEditor;
            if (editor != null)
            {
                C1.Win.C1Chart.DataEditor.Chart2dDataTypeEditor.SaveSeriesData(this, editor);
            }
            C1Chart chart = _group._chart;
            if (chart != null && chart.chartWizard != null)
            {
                chart.chartWizard.changed = true;
            }
        }

        /// <summary>
        /// Writes the series through DataSeriesSerializer into a memory stream, rewinds it and
        /// reads it all back as the XML string.
        /// </summary>
        internal string SerializeData()
        {
            DataSeriesSerializer seriesSerializer = new DataSeriesSerializer(this);
            MemoryStream stream = new MemoryStream();
            C1.Win.C1ChartBase.Serializer serializer = new C1.Win.C1ChartBase.Serializer();
            string result = "";
            XmlTextWriter writer;
            // The serializer hands back the writer it used; it is closed only after the stream has
            // been read.
            serializer.Serialize(stream, seriesSerializer, (System.Xml.Serialization.XmlSerializerNamespaces)null, out writer);
            stream.Seek(0L, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(stream);
            result = reader.ReadToEnd();
            reader.Close();
            writer.Close();
            return result;
        }

        /// <summary>
        /// Parses XML such as SerializeData produces into a DataSeriesSerializer and applies it to
        /// this series. Null or empty input does nothing, and a null parse result applies nothing.
        /// </summary>
        internal void DeserializeData(string xml)
        {
            if (xml != null && xml.Length > 0)
            {
                MemoryStream stream = new MemoryStream();
                StreamWriter writer = new StreamWriter(stream);
                writer.Write(xml);
                // The flush moves the buffered text into the stream before it is rewound; without
                // it the parser could read an empty or partial stream.
                writer.Flush();
                stream.Seek(0L, SeekOrigin.Begin);
                C1.Win.C1ChartBase.Serializer serializer = new C1.Win.C1ChartBase.Serializer();
                DataSeriesSerializer seriesSerializer = (DataSeriesSerializer)serializer.Deserialize(stream, typeof(DataSeriesSerializer));
                writer.Close();
                stream.Close();
                if (seriesSerializer != null)
                {
                    seriesSerializer.ApplyTo(this);
                }
            }
        }

        internal void ResetPointCache()
        {
            // Both projected caches depend on the axis scale as well as on the data, so they must
            // be cleared when either one changes. OnDataSeriesChanged does this for data and style
            // changes, RenderSeries for scale changes.
            cachedPixelPoints = null;
            cachedDataPoints = null;
        }

        /// <summary>
        /// Standard thinning for plain line drawing. Each visible point is mapped to pixels and
        /// kept only if it lies at least PlotFilter pixels from the last kept point on either axis.
        /// With PlotFilter 2 and last kept (10, 50), a point at (11, 51) is dropped and (12, 50) is
        /// kept. The distance is measured to the last kept point, not the previous one, so slow
        /// drift still adds points.
        /// </summary>
        private void DrawFiltered(Graphics g, Pen pen, ChartPlotContext context)
        {
            if (cachedPixelPoints == null)
            {
                if (pointBuffer == null)
                {
                    pointBuffer = new ArrayList(1000);
                }
                pointBuffer.Clear();
                double scaleX = context.HorizontalScale;
                double offsetX = context.HorizontalOffset;
                double scaleY = context.VerticalScale;
                double offsetY = context.VerticalOffset;
                float filter = PlotFilterValue;
                double[] xValues = Calculator.Array_X;
                double[] yValues = Calculator.Array_Y;
                // Values beyond the shorter of the two arrays are ignored.
                int count = Math.Min(xValues.Length, yValues.Length);
                if (count == 0)
                {
                    return;
                }
                int first = 0;
                int last = count - 1;
                // With sorted X values, only the index range inside the X axis minimum and maximum
                // is walked; with sorted Y values, the Y axis range; otherwise every point. A -1
                // or inverted range means nothing is visible, and the method returns without
                // caching.
                if (Calculator.IsXSorted)
                {
                    first = C1.Win.C1ChartBase.ChartMath.FirstVisibleIndex(xValues, context.XAxis.GetMinimum());
                    last = C1.Win.C1ChartBase.ChartMath.LastVisibleIndex(xValues, context.XAxis.GetMaximum());
                    if (first == -1 || last == -1 || last < first)
                    {
                        return;
                    }
                }
                else if (Calculator.IsYSorted)
                {
                    first = C1.Win.C1ChartBase.ChartMath.FirstVisibleIndex(yValues, context.YAxis.GetMinimum());
                    last = C1.Win.C1ChartBase.ChartMath.LastVisibleIndex(yValues, context.YAxis.GetMaximum());
                    if (first == -1 || last == -1 || last < first)
                    {
                        return;
                    }
                }
                // Transposed plots put Y values on the horizontal pixel axis and X values on the
                // vertical one.
                if (context.IsTransposed)
                {
                    int px = (int)Math.Round(scaleX * yValues[first] + offsetX);
                    int py = (int)Math.Round(scaleY * xValues[first] + offsetY);
                    Point previous = new Point(px, py);
                    pointBuffer.Add(previous);
                    for (int i = first + 1; i <= last; i++)
                    {
                        px = (int)Math.Round(scaleX * yValues[i] + offsetX);
                        py = (int)Math.Round(scaleY * xValues[i] + offsetY);
                        int dx = px - previous.X;
                        if (dx < 0)
                        {
                            dx = -dx;
                        }
                        int dy = py - previous.Y;
                        if (dy < 0)
                        {
                            dy = -dy;
                        }
                        if (dx >= filter || dy >= filter)
                        {
                            previous = new Point(px, py);
                            pointBuffer.Add(previous);
                        }
                    }
                }
                else
                {
                    int px = (int)Math.Round(scaleX * xValues[first] + offsetX);
                    int py = (int)Math.Round(scaleY * yValues[first] + offsetY);
                    Point previous = new Point(px, py);
                    pointBuffer.Add(previous);
                    for (int i = first + 1; i <= last; i++)
                    {
                        px = (int)Math.Round(scaleX * xValues[i] + offsetX);
                        py = (int)Math.Round(scaleY * yValues[i] + offsetY);
                        int dx = px - previous.X;
                        if (dx < 0)
                        {
                            dx = -dx;
                        }
                        int dy = py - previous.Y;
                        if (dy < 0)
                        {
                            dy = -dy;
                        }
                        if (dx >= filter || dy >= filter)
                        {
                            previous = new Point(px, py);
                            pointBuffer.Add(previous);
                        }
                    }
                }
                // A single kept point is not cached, and DrawLines needs at least two points, so
                // nothing is drawn then.
                if (pointBuffer.Count > 1)
                {
                    cachedPixelPoints = new Point[pointBuffer.Count];
                    pointBuffer.CopyTo(cachedPixelPoints);
                }
            }
            if (cachedPixelPoints != null && cachedPixelPoints.Length > 1)
            {
                g.DrawLines(pen, cachedPixelPoints);
            }
        }

        /// <summary>
        /// Same selection as DrawFiltered, but it keeps each kept point's original data values
        /// instead of pixels, for RenderSeries to return. An empty or invisible range returns a new
        /// empty array without caching; a single kept point is cached.
        /// </summary>
        private DataPoint[] GetFilteredPoints(ChartPlotContext context)
        {
            if (cachedDataPoints == null)
            {
                if (pointBuffer == null)
                {
                    pointBuffer = new ArrayList(1000);
                }
                pointBuffer.Clear();
                double scaleX = context.HorizontalScale;
                double offsetX = context.HorizontalOffset;
                double scaleY = context.VerticalScale;
                double offsetY = context.VerticalOffset;
                float filter = PlotFilterValue;
                double[] xValues = Calculator.Array_X;
                double[] yValues = Calculator.Array_Y;
                int count = Math.Min(xValues.Length, yValues.Length);
                if (count == 0)
                {
                    return new DataPoint[0];
                }
                int first = 0;
                int last = count - 1;
                if (Calculator.IsXSorted)
                {
                    first = C1.Win.C1ChartBase.ChartMath.FirstVisibleIndex(xValues, context.XAxis.GetMinimum());
                    last = C1.Win.C1ChartBase.ChartMath.LastVisibleIndex(xValues, context.XAxis.GetMaximum());
                    if (first == -1 || last == -1 || last < first)
                    {
                        return new DataPoint[0];
                    }
                }
                else if (Calculator.IsYSorted)
                {
                    first = C1.Win.C1ChartBase.ChartMath.FirstVisibleIndex(yValues, context.YAxis.GetMinimum());
                    last = C1.Win.C1ChartBase.ChartMath.LastVisibleIndex(yValues, context.YAxis.GetMaximum());
                    if (first == -1 || last == -1 || last < first)
                    {
                        return new DataPoint[0];
                    }
                }
                if (context.IsTransposed)
                {
                    int px = (int)Math.Round(scaleX * yValues[first] + offsetX);
                    int py = (int)Math.Round(scaleY * xValues[first] + offsetY);
                    Point previous = new Point(px, py);
                    // The distance test still runs in pixels, but the stored entry is the data
                    // pair.
                    pointBuffer.Add(new DataPoint(xValues[first], yValues[first]));
                    for (int i = first + 1; i <= last; i++)
                    {
                        px = (int)Math.Round(scaleX * yValues[i] + offsetX);
                        py = (int)Math.Round(scaleY * xValues[i] + offsetY);
                        int dx = px - previous.X;
                        if (dx < 0)
                        {
                            dx = -dx;
                        }
                        int dy = py - previous.Y;
                        if (dy < 0)
                        {
                            dy = -dy;
                        }
                        if (dx >= filter || dy >= filter)
                        {
                            previous = new Point(px, py);
                            pointBuffer.Add(new DataPoint(xValues[i], yValues[i]));
                        }
                    }
                }
                else
                {
                    int px = (int)Math.Round(scaleX * xValues[first] + offsetX);
                    int py = (int)Math.Round(scaleY * yValues[first] + offsetY);
                    Point previous = new Point(px, py);
                    pointBuffer.Add(new DataPoint(xValues[first], yValues[first]));
                    for (int i = first + 1; i <= last; i++)
                    {
                        px = (int)Math.Round(scaleX * xValues[i] + offsetX);
                        py = (int)Math.Round(scaleY * yValues[i] + offsetY);
                        int dx = px - previous.X;
                        if (dx < 0)
                        {
                            dx = -dx;
                        }
                        int dy = py - previous.Y;
                        if (dy < 0)
                        {
                            dy = -dy;
                        }
                        if (dx >= filter || dy >= filter)
                        {
                            previous = new Point(px, py);
                            pointBuffer.Add(new DataPoint(xValues[i], yValues[i]));
                        }
                    }
                }
                cachedDataPoints = new DataPoint[pointBuffer.Count];
                pointBuffer.CopyTo(cachedDataPoints);
            }
            return cachedDataPoints;
        }

        /// <summary>
        /// Alternative thinning that keeps spikes. Points are grouped while their position along
        /// the series axis stays within one pixel of the group's first point, and their low and
        /// high on the other axis are tracked. When a point leaves the group, the group column is
        /// emitted at low, at high and at the previous point's value, then the new point. Example
        /// along X with pixels (10,5), (10.4,9), (10.8,2), (12,7): output is (10,5), (10,2),
        /// (10,9), (10,2), (12,7).
        /// </summary>
        private void DrawAlternative(Graphics g, Pen pen, ChartPlotContext context)
        {
            if (cachedPixelPoints == null)
            {
                if (pointBuffer == null)
                {
                    pointBuffer = new ArrayList(1000);
                }
                else
                {
                    pointBuffer.Clear();
                }
                // True when the series advances along the horizontal pixel axis: sorted X in a
                // normal plot, or unsorted X in a transposed one.
                bool alongX = Calculator.IsXSorted && !context.IsTransposed || !Calculator.IsXSorted && context.IsTransposed;
                double scaleX = context.HorizontalScale;
                double offsetX = context.HorizontalOffset;
                double scaleY = context.VerticalScale;
                double offsetY = context.VerticalOffset;
                double[] xValues = Calculator.Array_X;
                double[] yValues = Calculator.Array_Y;
                int count = Math.Min(xValues.Length, yValues.Length);
                if (count == 0)
                {
                    return;
                }
                int first = 0;
                int last = count - 1;
                // The visible range comes from the X axis when X is sorted and from the Y axis
                // otherwise, using the data arrays before any swap.
                if (Calculator.IsXSorted)
                {
                    first = C1.Win.C1ChartBase.ChartMath.FirstVisibleIndex(xValues, context.XAxis.GetMinimum());
                    last = C1.Win.C1ChartBase.ChartMath.LastVisibleIndex(xValues, context.XAxis.GetMaximum());
                    if (first == -1 || last == -1 || last < first)
                    {
                        return;
                    }
                }
                else
                {
                    first = C1.Win.C1ChartBase.ChartMath.FirstVisibleIndex(yValues, context.YAxis.GetMinimum());
                    last = C1.Win.C1ChartBase.ChartMath.LastVisibleIndex(yValues, context.YAxis.GetMaximum());
                    if (first == -1 || last == -1 || last < first)
                    {
                        return;
                    }
                }
                // Once the range is fixed, the arrays are swapped so xValues always feeds the
                // horizontal pixels.
                if (context.IsTransposed)
                {
                    double[] swap = xValues;
                    xValues = yValues;
                    yValues = swap;
                }
                double px = scaleX * xValues[first] + offsetX;
                double py = scaleY * yValues[first] + offsetY;
                pointBuffer.Add(new Point((int)Math.Round(px), (int)Math.Round(py)));
                double lastX = px;
                double lastY = py;
                double low, high;
                if (alongX)
                {
                    low = py;
                    high = py;
                }
                else
                {
                    low = px;
                    high = px;
                }
                double prevX = px;
                double prevY = py;
                // Group width of one pixel; PlotFilter is not used here.
                float step = 1f;
                for (int i = first + 1; i <= last; i++)
                {
                    px = scaleX * xValues[i] + offsetX;
                    py = scaleY * yValues[i] + offsetY;
                    if (alongX)
                    {
                        if (Math.Abs(px - lastX) > step)
                        {
                            int column = (int)Math.Round(lastX);
                            pointBuffer.Add(new Point(column, (int)Math.Round(low)));
                            pointBuffer.Add(new Point(column, (int)Math.Round(high)));
                            pointBuffer.Add(new Point(column, (int)Math.Round(prevY)));
                            pointBuffer.Add(new Point((int)Math.Round(px), (int)Math.Round(py)));
                            lastX = px;
                            lastY = py;
                            low = py;
                            high = py;
                        }
                        else if (py > high)
                        {
                            high = py;
                        }
                        else if (py < low)
                        {
                            low = py;
                        }
                    }
                    else if (Math.Abs(py - lastY) > step)
                    {
                        int row = (int)Math.Round(lastY);
                        pointBuffer.Add(new Point((int)Math.Round(low), row));
                        pointBuffer.Add(new Point((int)Math.Round(high), row));
                        pointBuffer.Add(new Point((int)Math.Round(prevX), row));
                        pointBuffer.Add(new Point((int)Math.Round(px), (int)Math.Round(py)));
                        lastX = px;
                        lastY = py;
                        low = px;
                        high = px;
                    }
                    else if (px > high)
                    {
                        high = px;
                    }
                    else if (px < low)
                    {
                        low = px;
                    }
                    // prevX and prevY hold the last point seen, which becomes the third point
                    // emitted for its group.
                    prevX = px;
                    prevY = py;
                }
                if (pointBuffer.Count > 1)
                {
                    cachedPixelPoints = new Point[pointBuffer.Count];
                    pointBuffer.CopyTo(cachedPixelPoints);
                }
            }
            if (cachedPixelPoints != null && cachedPixelPoints.Length > 1)
            {
                g.DrawLines(pen, cachedPixelPoints);
            }
        }

        /// <summary>
        /// Same grouping as DrawAlternative, decided in pixels but emitting data points, with low
        /// and high tracked in data values. In transposed plots the arrays are not swapped; only
        /// the pixel calculation exchanges them, so each DataPoint stays (X, Y). When only the
        /// first point is buffered, nothing is cached and null is returned.
        /// </summary>
        private DataPoint[] GetAlternativePoints(ChartPlotContext context)
        {
            if (cachedDataPoints == null)
            {
                if (pointBuffer == null)
                {
                    pointBuffer = new ArrayList(1000);
                }
                else
                {
                    pointBuffer.Clear();
                }
                bool alongX = Calculator.IsXSorted && !context.IsTransposed || !Calculator.IsXSorted && context.IsTransposed;
                double scaleX = context.HorizontalScale;
                double offsetX = context.HorizontalOffset;
                double scaleY = context.VerticalScale;
                double offsetY = context.VerticalOffset;
                double[] xValues = Calculator.Array_X;
                double[] yValues = Calculator.Array_Y;
                int count = Math.Min(xValues.Length, yValues.Length);
                if (count == 0)
                {
                    return new DataPoint[0];
                }
                int first = 0;
                int last = count - 1;
                if (Calculator.IsXSorted)
                {
                    first = C1.Win.C1ChartBase.ChartMath.FirstVisibleIndex(xValues, context.XAxis.GetMinimum());
                    last = C1.Win.C1ChartBase.ChartMath.LastVisibleIndex(xValues, context.XAxis.GetMaximum());
                    if (first == -1 || last == -1 || last < first)
                    {
                        return new DataPoint[0];
                    }
                }
                else
                {
                    first = C1.Win.C1ChartBase.ChartMath.FirstVisibleIndex(yValues, context.YAxis.GetMinimum());
                    last = C1.Win.C1ChartBase.ChartMath.LastVisibleIndex(yValues, context.YAxis.GetMaximum());
                    if (first == -1 || last == -1 || last < first)
                    {
                        return new DataPoint[0];
                    }
                }
                double px, py;
                if (context.IsTransposed)
                {
                    px = scaleX * yValues[first] + offsetX;
                    py = scaleY * xValues[first] + offsetY;
                }
                else
                {
                    px = scaleX * xValues[first] + offsetX;
                    py = scaleY * yValues[first] + offsetY;
                }
                pointBuffer.Add(new DataPoint(xValues[first], yValues[first]));
                double lastX = px;
                double lastY = py;
                double lastDataX = xValues[first];
                double lastDataY = yValues[first];
                double low, high;
                if (alongX)
                {
                    low = yValues[first];
                    high = yValues[first];
                }
                else
                {
                    low = xValues[first];
                    high = xValues[first];
                }
                double prevDataX = xValues[first];
                double prevDataY = yValues[first];
                float step = 1f;
                for (int i = first + 1; i <= last; i++)
                {
                    if (context.IsTransposed)
                    {
                        px = scaleX * yValues[i] + offsetX;
                        py = scaleY * xValues[i] + offsetY;
                    }
                    else
                    {
                        px = scaleX * xValues[i] + offsetX;
                        py = scaleY * yValues[i] + offsetY;
                    }
                    // Along X the group keeps its starting X and spans the Y values seen; the
                    // other branch mirrors this with the roles of the two arrays exchanged.
                    if (alongX)
                    {
                        if (Math.Abs(px - lastX) > step)
                        {
                            pointBuffer.Add(new DataPoint(lastDataX, low));
                            pointBuffer.Add(new DataPoint(lastDataX, high));
                            pointBuffer.Add(new DataPoint(lastDataX, prevDataY));
                            pointBuffer.Add(new DataPoint(xValues[i], yValues[i]));
                            lastX = px;
                            lastY = py;
                            lastDataX = xValues[i];
                            lastDataY = yValues[i];
                            low = yValues[i];
                            high = yValues[i];
                        }
                        else if (yValues[i] > high)
                        {
                            high = yValues[i];
                        }
                        else if (yValues[i] < low)
                        {
                            low = yValues[i];
                        }
                    }
                    else if (Math.Abs(py - lastY) > step)
                    {
                        pointBuffer.Add(new DataPoint(low, lastDataY));
                        pointBuffer.Add(new DataPoint(high, lastDataY));
                        pointBuffer.Add(new DataPoint(prevDataX, lastDataY));
                        pointBuffer.Add(new DataPoint(xValues[i], yValues[i]));
                        lastX = px;
                        lastY = py;
                        lastDataX = xValues[i];
                        lastDataY = yValues[i];
                        low = xValues[i];
                        high = xValues[i];
                    }
                    else if (xValues[i] > high)
                    {
                        high = xValues[i];
                    }
                    else if (xValues[i] < low)
                    {
                        low = xValues[i];
                    }
                    prevDataX = xValues[i];
                    prevDataY = yValues[i];
                }
                if (pointBuffer.Count > 1)
                {
                    cachedDataPoints = new DataPoint[pointBuffer.Count];
                    pointBuffer.CopyTo(cachedDataPoints);
                }
            }
            return cachedDataPoints;
        }

        /// <summary>
        /// Projects the series for one draw with the current axis mapping, returning an empty array
        /// when the calculator or the X or Y data is missing.
        /// </summary>
        internal DataPoint[] RenderSeries(Graphics g, Pen pen, ChartPlotContext context)
        {
            if (Calculator == null || Calculator.Array_X == null || Calculator.Array_Y == null || XDataArray == null || YDataArray == null)
            {
                return new DataPoint[0];
            }
            // The hole values are passed to the calculator before Array_X and Array_Y are read by
            // the drawing helpers below.
            Calculator.CheckHoles(XDataArray.Hole, YDataArray.Hole);
            // The cached points hold pixels, so a new scale or offset of the axes (a zoom or a
            // scroll) drops them.
            double[] mapping = { context.HorizontalScale, context.HorizontalOffset, context.VerticalScale, context.VerticalOffset };
            if (cachedMapping == null || cachedMapping[0] != mapping[0] || cachedMapping[1] != mapping[1] ||
                cachedMapping[2] != mapping[2] || cachedMapping[3] != mapping[3])
            {
                ResetPointCache();
                cachedMapping = mapping;
            }
            // Plain line drawing, used when there are no symbols, draws here and returns an empty
            // array. When symbols are shown, or when Calculator.MustReturnPoints is set, the thinned data
            // points are returned for the caller to render.
            if (SymbolStyle.Shape == SymbolShapeEnum.None && !Calculator.MustReturnPoints)
            {
                // Alternative is used only for sorted X; otherwise the standard filter runs,
                // whatever the method setting.
                if (PlotFilterMethodValue == PlotFilterMethodEnum.Alternative && Calculator.IsXSorted)
                {
                    DrawAlternative(g, pen, context);
                }
                else
                {
                    DrawFiltered(g, pen, context);
                }
                return new DataPoint[0];
            }
            // The same choice as above applies when data points are returned instead of drawn.
            if (PlotFilterMethodValue == PlotFilterMethodEnum.Alternative && Calculator.IsXSorted)
            {
                return GetAlternativePoints(context);
            }
            return GetFilteredPoints(context);
        }
    }
}
