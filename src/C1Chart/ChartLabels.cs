using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using C1.Util.Localization;
using C1.Win.C1ChartBase;
using C1.Util.Styles;

namespace C1.Win.C1Chart
{
    using C1.Win.C1ChartBase;

    /// <summary>
    /// Represent the text label inside the chart.  Use this exposed object to control
    /// label properties.
    /// </summary>
    [TypeConverter(typeof(c1ChartTypeConverter))]
    public class Label
    {
        private ChartLabel m_label;
        private Style m_Style;
        internal bool sizeAssigned;

        /// <summary>
        /// Create a new Label object.
        /// </summary>
        public Label()
        {
            m_label = new ChartLabel();
        }

        internal Label(ChartLabel label)
        {
            m_label = label;
        }

        #region Internal properties

        internal ChartLabel _label
        {
            get { return m_label; }
        }

        #endregion

        #region methods
		/// <summary>
		/// Disposes the control
		/// </summary>
        public void Dispose()
        {
            if(m_label != null)
            {
                m_label.Dispose();
            }
        }

        /// <summary>
        /// Internal method to notify the firing of changed events when a label has
        /// been modified.
        /// </summary>
        internal void NotifyChanges()
        {
            if (m_label != null)
            {
                m_label.NotifyChanges();
            }
        }
        #endregion

        #region public properties

        /// <summary>
        /// Set the way that the label positions around a data point.
        /// </summary>
        [
        LocalizationText("Gets or sets the attachment data for the label"),
        RefreshProperties(RefreshProperties.Repaint),
        ]
        public AttachMethodData AttachMethodData
        {
            get { return m_label.AttachMethodData; }
            set
            {
                m_label.AttachMethodData = value;
            }
        }

        /// <summary>
        /// Set the attachment method used to position the label.
        /// </summary>
        [
        LocalizationText("Gets or sets the label attachment method"),
        RefreshProperties(RefreshProperties.Repaint),
        XmlAttribute()
        ]
        public AttachMethodEnum AttachMethod
        {
            get { return m_label.AttachMethod; }
            set
            {
                m_label.AttachMethod = value;
            }
        }
        /// <summary>
        /// Get or set whether a connecting line is drawn from the attachment point to the label.
        /// </summary>
        [
        LocalizationText("Gets or sets whether a connecting line is drawn to an associated data point"),
        RefreshProperties(RefreshProperties.Repaint),
        XmlAttribute()
        ]
        public bool Connected
        {
            get { return m_label.Connected; }
            set
            {
                m_label.Connected = value;
            }
        }

        /// <summary>
        /// Get or set the offset distance between the attachment point and the 
        /// attached label.
        /// </summary>
        [
        LocalizationText("Gets or sets the offset distance from an associated data point"),
        RefreshProperties(RefreshProperties.Repaint),
        XmlAttribute()
        ]
        public int Offset
        {
            get { return m_label.Offset; }
            set
            {
                m_label.Offset = value;
            }
        }
        /// <summary>
        /// Used when the label attachment method is a data attachment, this property 
        /// specifies the position of the label relative to it's attachment point.  The
        /// directions are relative to the screen, not the direction of the data.  This 
        /// property may be overidden with a Collision property to obtain the best label compass
        /// direction.
        /// </summary>
        /// <example>
        /// In order to have a label that is off the label opens to the right, you may 
        /// use the LabelCompass.NorthEast option.
        /// </example>
        [XmlAttribute()]
        [
        LocalizationText("Gets or sets the position of the label relative it's specified location"),
        RefreshProperties(RefreshProperties.Repaint),
        ]
        public LabelCompassEnum Compass
        {
            get { return m_label.Compass; }
            set { m_label.Compass = value; }
        }

        internal C1ChartBase.baseChartStyle _style
        {
            get
            {
                return m_label.Style;
            }
        }

        /// <summary>
        /// The style object used to define the appearance of the Label object.
        /// </summary>
        [
        LocalizationText("Gets the Style object of the label.  Inherits from the ChartLabels.DefaultLabelStyle property"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        RefreshProperties(RefreshProperties.Repaint),
        ]
        public Style Style
        {
            get
            {
                // The Style wrapper is created on first access and then reused.
                if (m_Style == null)
                {
                    m_Style = Style.FromChartStyle(m_label.Style);
                }
                return m_Style;
            }
        }

		/// <summary>
		/// Determines whether the control should serialize its style property
		/// </summary>
        public bool ShouldSerializeStyle()
        {
            return Style._style.ShouldSerialize();
        }

		/// <summary>
		/// Resets the style property to default remote parent control
		/// </summary>
        public void ResetStyle()
        {
            Style._style.Reset();
        }

        /// <summary>
        /// Internal element for the XML style to use for the style of the chart label.
        /// </summary>
        [XmlAttribute()]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal string StyleName
        {
            get { return m_label.StyleName; }
            set
            {
                m_label.StyleName = value;
            }
        }
        /// <summary>
        /// The location of the text label.
        /// </summary>
        [
        RefreshProperties(RefreshProperties.Repaint),
        XmlAttribute(),
        LocalizationText("Gets the location of the label in chart control client coordinates."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public System.Drawing.Point Location
        {

            get { return m_label.Location; }
            set
            {
                if (m_label != null)
                {
                    m_label._setLocation (value);
                }
            }
        }
        /// <summary>
        /// The size of the text label.  Note that changing this property setting will set
        /// AutoSize to false.
        /// </summary>
        [
        RefreshProperties(RefreshProperties.Repaint),
        XmlAttribute(),
        LocalizationText("Gets or sets the size of the label in chart control client coordinates.  Modifying this value will change SizeDefault."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public System.Drawing.Size Size
        {
            get { return m_label.Size; }
            // sizeAssigned records an explicit Size so that the next final draw positions the
            // label again.
            set { m_label.Size = value; sizeAssigned = true; }
        }

        /// <summary>
        /// Get or set the default size of the text label.  Negative values imply auto-sizing.
        /// </summary>
        [
        RefreshProperties(RefreshProperties.Repaint),
        XmlAttribute(),
        LocalizationText("Gets or sets the default size of the object.  Negative values will allow autopositioning.")
        ]
        public System.Drawing.Size SizeDefault
        {
            get { return m_label.SizeDefault; }
            set { m_label.SizeDefault = value; }
        }

		/// <summary>
		/// Determines whether control should serialize its SizeDefault 
		/// </summary>
        public bool ShouldSerializeSizeDefault()
        {
            System.Drawing.Size sz = m_label.SizeDefault;
            // A SizeDefault of (-1,-1) is the reset value and is not serialized; any other value
            // is.
            return (sz.Width != -1 || m_label.SizeDefault.Height != -1);
        }
		/// <summary>
		/// Resets the SizeDefault propery of the control
		/// </summary>
        public void ResetSizeDefault()
        {
            m_label.SizeDefault = new Size(-1, -1);
        }

        /// <summary>
        /// The text of the text label.
        /// </summary>
        [
        RefreshProperties(RefreshProperties.Repaint),
        LocalizationText("Get or sets the text of the label.")
        ]
        public string Text
        {
            get { return m_label.Text; }
            set { m_label.Text = value; }
        }
        /// <summary>
        /// The name object which is used in the LabelsCollection and is displayed
        /// in Visual Studio.NET's Windows Forms designer.
        /// </summary>
        [
        XmlAttribute(),
        LocalizationText("Gets or sets the label name"),
        RefreshProperties(RefreshProperties.Repaint),
        ]
        public string Name
        {
            get
            {
                if (m_label == null)
                    return null;
                return m_label.Name;
            }
            set
            {
                m_label.Name = value;
            }
        }
        /// <summary>
        /// Indicate if label is visible on chart.
        /// </summary>
        [
        LocalizationText("Gets or sets the label visibility"),
        XmlAttribute(),
        RefreshProperties(RefreshProperties.Repaint),
        ]
        public bool Visible
        {
            get { return m_label.Visible; }
            set { m_label.Visible = value; }
        }

        /// <summary>
        /// The text string that is displayed in a small pop-up window 
        /// when the pointer (mouse) hovers over the area represented
        /// by the label.
        /// </summary>
        [
        LocalizationText("Gets or sets the tooltip text."),
        ]
        public string TooltipText
        {
            get { return m_label.TooltipText; }
            set { m_label.TooltipText = value; }
        }

        [
            DefaultValue(null),
            Editor(typeof(ChartImageEditor), typeof(System.Drawing.Design.UITypeEditor)),
                DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public Image Image
        {
            set { m_label.m_ChartStyle.Image = value; }
            get { return m_label.m_ChartStyle.Image; }
        }

        #endregion

    }

    internal class ChartImageEditor: System.Drawing.Design.ImageEditor
    {
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
 	        return base.EditValue (context, provider, value);
        }
    }

    /// <summary>
    /// A collection of text labels to be displayed in the chart.  The
    /// Text labels may have a style are positioned based on the
    /// attachment method used.
    /// </summary>
	[Editor(typeof(LabelsCollection.c1CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class LabelsCollection : CollectionBase
	{
		/// <summary>
		/// Represents a type editor for the label collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class c1CollectionEditor : C1.Win.C1ChartBase.c1CollectionEditor
		{
            private System.Drawing.Image[] m_OriginalImages;

            public c1CollectionEditor(Type type):
				base(type)
			{
                // This setting on the base editor is always turned on for the labels collection.
                m_removeOldItems = true;
			}

            /// <summary>
            /// The removal goes through Remove, which disposes the label again after the base class
            /// has destroyed it.
            /// </summary>
            protected override void DestroyInstance(object inst)
            {
                base.DestroyInstance(inst);
                Label label = (Label)inst;

                if (label != null)
                {
                    if (m_value != null)
                    {
                        LabelsCollection lblClx = m_value as LabelsCollection;
                        if (lblClx != null)
                        {
                            lblClx.Remove(label);
                        }
                    }

                }
            }

            protected override object CreateInstance(Type type)
            {
                if (type.Equals(typeof(Label)))
                {
                    if (m_value != null)
                    {
                        LabelsCollection lblClx = m_value as LabelsCollection;
                        if (lblClx != null)
                        {
                            return lblClx.AddNewLabel();
                        }
                    }
                }
                return base.CreateInstance(type);
            }

            public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                if (value is LabelsCollection)
                {
                    LabelsCollection labels=value as LabelsCollection;
                    m_chart = labels._chart;
                    // The chart's images are saved when editing starts so that Cancel can restore
                    // them.
                    m_OriginalImages = Designer.ChartDesignHelper.GetChartImages(m_chart);
                }

                return base.EditValue (context, provider, value);
            }

            protected override void OnEditObjectChanged(object value)
            {
                if (value != null && value is LabelsCollection)
                {
                    LabelsCollection labels = value as LabelsCollection;

                    labels.RefreshOwner();
                }
            }

            protected override void OnCancelButtonClick(object sender, EventArgs e)
            {
                base.OnCancelButtonClick (sender, e);
                // restore images
                if (m_OriginalImages != null && m_chart != null)
                {
                    Designer.ChartDesignHelper.SetChartImages(m_chart, m_OriginalImages);
                }
            }

		}

        private C1.Win.C1Chart.ChartLabels m_Labels;

        /// <summary>
        /// Creates a new LabelsCollection object.
        /// </summary>
        public LabelsCollection()
        {}

        /// <summary>
        /// Use this method to handle the CopyFrom implementation.
        /// </summary>
        /// <param name="src"></param>
        internal void CopyFrom(C1.Win.C1Chart.LabelsCollection src)
        {
            // Clear goes through OnClearComplete, which refreshes the owner before the copies are
            // added.
            this.Clear();
            foreach (Label lblClx in src)
            {
                // Each source label is cloned against this collection's chart and default style,
                // so the copies do not share state with the source labels.
                ChartLabel label = lblClx._label.Clone(m_Labels._chart, m_Labels._defaultLabelStyle);
                label.CopyFrom(lblClx._label);
                Label newLabel = new Label(label);
                this.AddLabel(newLabel);
            }
        }

        /// <summary>
        /// Initializes a new instance of the LabelsCollection class.
        /// </summary>
        public LabelsCollection(C1.Win.C1Chart.ChartLabels labels)
        {
            m_Labels = labels;
        }

        internal void SetOwner(ChartLabels labels)
        {
            m_Labels = labels;
        }

        internal void RefreshOwner()
        {
            if (m_Labels != null)
            {
                m_Labels.InvalidateLabels();
            }
        }

        /// <summary>
        /// Get the Label (via its collection index) from the LabelsCollection object.
        /// </summary>
        [
        LocalizationText("Gets the specified label from the collection by numeric index"),
        RefreshProperties(RefreshProperties.Repaint),
        ]
        public Label this[int index] 
        {
            get
            {
                return (Label)this.InnerList[index];
            }

        }

        /// <summary>
        /// Get the Label (via its name) from the LabelsCollection object.
        /// </summary>
        [
        LocalizationText("Gets the specified label from the collection by name"),
        ]
        public Label this[string name]
        {
            get
            {
                int n=Count;
                for(int i= 0; i<n; i++)
                {
                    Label label = this[i];
                    if (label.Name == name)
                        return label;
                }
                return null;
            }
        }

        internal C1Chart _chart
        {
            get 
            { 
                if (m_Labels == null) 
                    return null;
                else
                    return m_Labels._chart;
            }
        }

        internal void ApplyDefaults(ChartLabel label)
        {
            // Defaults are applied only when the collection belongs to a chart; otherwise the
            // label is left unchanged.
            if (_chart != null)
            {
                if (label._chart == null)
                {
                    label._chart = _chart;
                }
                // A label without a style gets its own copy of the collection's default label
                // style.
                if (label.Style == null)
                {
                    baseChartStyle style = m_Labels._defaultLabelStyle.GetOrAddChild(null);
                    label.StyleName = style.GetName();
                    label.setStyle(style);
                }
                if (label.m_name == null || label.m_name.Length == 0)
                {
                    // Picks the first unused name of the form LabelN, so with Label0 and Label1
                    // taken a new label becomes Label2.
                    int index = 0;

                    for (;;)
                    {
                        string name = "Label" + index.ToString();
                        long name_code = name.GetHashCode();
                        bool bNo = true;

                        foreach (Label c1label in this)
                        {
                            // Names are matched by hash code only, so a different name whose hash
                            // collides also counts as taken and only causes a higher index to be
                            // tried.
                            if (name_code == c1label.Name.GetHashCode())
                            {
                                bNo = false;
                                break;
                            }
                        }

                        if (bNo)
                        {
                            label.m_name = name;
                            break;
                        }

                        index++;
                    }
                }
            }
        }

        internal int AddLabel(Label label)
        {
            return this.List.Add(label);
        }

        internal void InsertLabel(int index, Label label)
        {
            this.List.Insert(index, label);
        }

        /// <summary>
        /// Add a new label to the labels collection at the end of the collection.
        /// </summary>
        public Label AddNewLabel()
        {
            // InnerList is used directly, so OnInsert and OnInsertComplete do not run; defaults
            // are therefore applied here and the owner is not refreshed.
            Label label = new Label(new ChartLabel());
            ApplyDefaults(label._label);
            InnerList.Add(label);
            return label;
        }

        /// <summary>
        /// Add a new label to the labels collection at the specified index.
        /// </summary>
        public Label InsertNewLabel(int index)
        {
            Label label = new Label(new ChartLabel());
            ApplyDefaults(label._label);
            InnerList.Insert(index, label);
            return label;
        }

        /// <summary>
        /// Removes a label from the collection. 
        /// </summary>
        public void Remove(Label label)
        {
            this.List.Remove(label);
        }
        /// <summary>
        /// Remove all of the labels from the collection.
        /// </summary>
        public void RemoveAll()
        {

            // dispose of the label styles
            int j = Count - 1;
            while (j >= 0)
            {
                this[j].Dispose();
                j--;
            }

            this.Clear();
            RefreshOwner();
        }

        /// <summary>
        /// The index of a label, that is specified as a parameter, in the labels collection.
        /// </summary>
        /// <param name="lbl">The label being retrieved</param>
        /// <returns></returns>
        public int IndexOf(Label lbl)
        {
            return this.List.IndexOf(lbl);
        }

		/// <summary>
		/// Performs additional custom processes after inserting a new element into the label collection.
		/// </summary>
		protected override void OnInsert(int index, object value) 
        {
            // Defaults are applied before the item is stored, so every label added through List
            // has a chart, a style and a name.
            ApplyDefaults(((Label)value)._label);
            base.OnInsert (index, value);
        }

		/// <summary>
		/// Performs additional custom processes after inserting a new element into the label collection.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete (index, value);
            RefreshOwner();
        }

		/// <summary>
		/// Performs additional custom processes when removing a value from the collection.
		/// </summary>
		protected override void OnRemove(int index, object value) 
        {
            Label lbl = (Label)value;
            // Removing a label also disposes it, so a removed label must not be reused.
            lbl.Dispose();
            RefreshOwner();
        }

		/// <summary>
		/// Performs additional custom processes after clearing the contents of the collection.
		/// </summary>
		protected override void OnClearComplete()
        {
            base.OnClearComplete();
            RefreshOwner();
        }
    }

    /// <summary>
    /// This class holds the collection of text labels which are to be displayed in the chart.
    /// </summary>
    [TypeConverter(typeof(c1ChartTypeConverter))]
    public class ChartLabels
    {
        private C1Chart m_pChart;
        private baseChartStyle m_defaultStyle;

        private LabelsCollection m_labels;
        internal AutoLabelArrangement autoArrangement = new AutoLabelArrangement();
        private int m_LabelIndex;
        private ArrangedLabel[] m_output_array;

        #region Construction

        /// <summary>
        /// Create a labels collection not attached to a chart.
        /// Note that in this case the styles may not inherit properly.
        /// </summary>
        public ChartLabels()
        {
            m_labels = new LabelsCollection(this);
            autoArrangement.labelsOwner = this;
        }

        /// <summary>
        /// Create a labels collection attached to a chart.
        /// </summary>
        public ChartLabels(C1Chart chart)
        {
            m_pChart = chart;
            // Default label style inherits from the chart style and starts with a transparent
            // background.
            m_defaultStyle = new baseChartStyle(m_pChart.AddStyleFromChartStyle("LabelStyleDefault", m_pChart.Style._style));
            m_defaultStyle.BackColor = Color.Transparent;
            m_defaultStyle.setAsDefaultStyle();
            m_defaultStyle.StyleChanged += new baseChartStyleEventHandler(styleChanged);
            m_labels = new LabelsCollection(this);
            autoArrangement.labelsOwner = this;
        }
		#endregion
		#region Internal properties
		internal int NextId()
        {
            int result = m_LabelIndex;
            m_LabelIndex++;
            return result;
        }

        /// <summary>
        /// Control the chart that this collection is attached to.
        /// </summary>
        internal void SetChart(C1Chart chart)
        {
            m_pChart = chart;
        }

        internal void ApplyStyle(C1.Util.Styles.Style style)
        {
            // The handler is removed during the copy so that copying does not invalidate the
            // labels for each change, and is added again afterwards.
            m_defaultStyle.StyleChanged -= new baseChartStyleEventHandler(this.styleChanged);
            m_defaultStyle.CopyFrom(style);
            m_defaultStyle.StyleChanged += new baseChartStyleEventHandler(this.styleChanged);
        }

        internal void MergeStyle(C1.Win.C1ChartBase.baseChartStyle newStyle)
        {
            m_defaultStyle.MergeFrom(newStyle.utilStyle());
        }

        internal C1Chart _chart
        {
            get { return m_pChart; }
        }

        internal int Count
        {
            get
            {
                return m_labels.Count;
            }
        }
        #endregion
        /// <summary>
        /// Return whether a specific point falls within a label, and return its index if so.
        /// </summary>
        /// <param name="XCoord"></param>
        /// <param name="YCoord"></param>
        /// <param name="LabelIndex"></param>
        /// <returns>True if within a label.</returns>
        public bool LabelFromCoord(int XCoord, int YCoord, ref int LabelIndex)
        {
            int region;
            // The region code from the hit test is discarded here; only the index matters to
            // callers of this public method.
            LabelIndex = HitTestRegion(XCoord, YCoord, out region);
            return (LabelIndex >= 0);
        }
        internal int HitTestRegion(int XCoord, int YCoord, out int region)
        {
            int n = Count;
            while (n > 0)
            {
                n--;
                ChartLabel label = this[n]._label;
                if (label == null || !label.Visible)
                    continue;

                int reg = label.getRegionCode(XCoord, YCoord);
                if (reg != 0)
                {
                    region = reg;
                    return n;
                }
            }
            region = 0;
            return -1;
        }

        /// <summary>
        /// Returns the region code, not the label index, despite the name; zero means no label was
        /// hit.
        /// </summary>
        internal int HitTestIndex(int XCoord, int YCoord)
        {
            int region;
            HitTestRegion(XCoord, YCoord, out region);
            return region;
        }

        internal void SetLabels(C1.Win.C1Chart.LabelsCollection labels)
        {
            m_labels = labels;
        }

        internal void DrawLabels (System.Drawing.Graphics g, System.Drawing.Rectangle rect)
        {
            // Layout runs even with no chart labels when extra labels are queued, though only
            // chart labels are drawn by the loop below.
            int n = m_labels.Count;
            if (n > 0 || extraArranged.Count > 0)
            {
               
                // layout
                ArrangeLabels(g, rect, true);

                // auto-compass
                AutoPositionLabels(g, rect);

                // draw labels
                for (int i = 0; i < n; i++)
                {
                    Label label = this[i];
                    ChartLabel chartlabel = label._label;

                    if (chartlabel.Visible)
                    {
                        chartlabel.Draw(g, rect);
                    }
                }
            }
        }

        internal void AutoPositionLabels(System.Drawing.Graphics g, System.Drawing.Rectangle rect)
        {
            for (int i = 0, n = m_labels.Count; i < n; i++)
            {
                Label label = this[i];
                ChartLabel chartlabel = label._label;

                // Fixed-compass labels are positioned here after arrangement; Auto-compass labels
                // keep the place the arranger gave them.
                if (chartlabel.Visible && chartlabel.Compass != LabelCompassEnum.Auto)
                {
                    chartlabel.AutoPosition(g, rect);
                    // Clearing sizeAssigned means DrawLabelsFinal will not position this label a
                    // second time until Size is set again.
                    label.sizeAssigned = false;
                }
            }
        }

        internal void DrawLabelsFinal(System.Drawing.Graphics g, System.Drawing.Rectangle rect)
        {
            int n = m_labels.Count;
            if (n > 0)
            {
                // layout
                ArrangeLabels(g, rect, false);

                // draw labels
                for (int i = 0; i < n; i++)
                {
                    Label label = this[i];
                    ChartLabel chartlabel = label._label;

                    if (chartlabel.Visible)
                    {
                        // A Size set since the last dynamic pass has not been applied to placement
                        // yet, so the label is positioned again before its background is drawn.
                        if (label.sizeAssigned)
                        {
                            chartlabel.AutoPosition(g, rect);
                        }
                        chartlabel.DrawBack(g, rect);
                    }
                }
            }
        }

        internal void InvalidateLabels()
        {
            ResetArrangement();
            if (m_pChart != null)
            {
                m_pChart.Invalidate();
            }
        }

        private void styleChanged(Object sender, baseChartStyleEventArgs args)
        {
            InvalidateLabels();
        }

        internal baseChartStyle _defaultLabelStyle
        {
            get
            {
                return m_defaultStyle;
            }
            set
            {
                m_defaultStyle = value;
                InvalidateLabels();
            }
        }

        /// <summary>
        /// The style object that is the default for all control labels.
        /// </summary>
        [
        LocalizationText("Gets the DefaultLabelStyle.  All labels inherit from this Style."),
        RefreshProperties(RefreshProperties.Repaint),
        ]
        public Style DefaultLabelStyle
        {
            get
            {
                return new Style(m_defaultStyle);
            }
        }

        /// <summary>
        /// Get the entire collection of labels.
        /// </summary>
        [
        LocalizationText("Gets the LabelsCollection"),
        RefreshProperties(RefreshProperties.Repaint),
        ]
        public LabelsCollection LabelsCollection
        {
            get
            {
                return m_labels;
            }
        }

        /// <summary>
        /// Get a specific label in the collection specified by index.
        /// </summary>
        [
        LocalizationText("Gets the specified label from the collection by numerical index"),
        RefreshProperties(RefreshProperties.Repaint),
        ]
        public Label this[int index] 
        {
            get
            {
                return m_labels[index];
            }
        }
        /// <summary>
        /// Get a specific label in the collection specified by name.
        /// </summary>
        [
        LocalizationText("Gets the specified label from the collection by name"),
        RefreshProperties(RefreshProperties.Repaint),
        ]
        public Label this[string name] 
        {
            get 
            {
                return m_labels[name];
            }
        }

        internal void CheckPlotChanged()
        {
            PlotAxesArea plotArea = _chart._chartarea;
            ChartAxis axisX = plotArea.AxisX();
            ChartAxis axisY = plotArea.AxisY();
            ChartAxis axisY2 = plotArea.AxisY2();

            if (m_XAxis_Scale != axisX.GetScale() || m_XAxis_Offset != axisX.GetOffset()
                || m_YAxis_Scale != axisY.GetScale() || m_YAxis_Offset != axisY.GetOffset()
                || m_Y2Axis_Scale != axisY2.GetScale() || m_Y2Axis_Offset != axisY2.GetOffset()
                || m_inverted != plotArea.IsInverted())
            {
                m_XAxis_Scale = axisX.GetScale();
                m_XAxis_Offset = axisX.GetOffset();
                m_YAxis_Scale = axisY.GetScale();
                m_YAxis_Offset = axisY.GetOffset();
                m_Y2Axis_Scale = axisY2.GetScale();
                m_Y2Axis_Offset = axisY2.GetOffset();
                m_inverted = plotArea.IsInverted();

                ResetArrangement();
            }
        }

        internal void ResetArrangement()
        {
            // A null output array is the signal that the next ArrangeLabels call must rebuild the
            // layout; any cached arrangement is discarded.
            m_output_array = null;
        }

        private double m_XAxis_Scale;
        private double m_XAxis_Offset;
        private double m_YAxis_Scale;
        private double m_YAxis_Offset;
        private double m_Y2Axis_Scale;
        private double m_Y2Axis_Offset;
        private bool m_inverted;

        /// <summary>
        /// Get the AutoLabelArrangement object.
        /// This property controls label arrangement process.
        /// </summary>
        [
        LocalizationText("Gets the AutoLabelArrangement object which controls label arrangement."),
        ]
        public AutoLabelArrangement AutoArrangement
        {
            get
            {
                return autoArrangement;
            }
        }

        /// <summary>
        /// Force chart labels arrangement.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void Arrange()
        {
            ResetArrangement();
            InvalidateLabels();
        }

        internal ArrayList extraArranged = new ArrayList();
        internal ArrayList extraRectangles = new ArrayList();
        private Rectangle m_plotRect = Rectangle.Empty;

        /// <summary>
        /// The arrangement is cached in m_output_array and rebuilt only when the plot rectangle, an
        /// axis scale or offset, or the inversion changes, or when something calls
        /// ResetArrangement.
        /// </summary>
        internal void ArrangeLabels(System.Drawing.Graphics g, System.Drawing.Rectangle rect, bool dynamic)
        {
            Rectangle plotRect = _chart.ChartArea.PlotArea._plotarea._rect;
            // A changed plot rectangle always forces a rebuild, so the axis check is skipped in
            // that case; the axis snapshot is then refreshed on a later call.
            if (plotRect != m_plotRect)
            {
                m_plotRect = plotRect;
                ResetArrangement();
            }
            else
            {
                CheckPlotChanged();
            }

            if (m_output_array == null)
            {
                ArrayList labelsArray = new ArrayList();
                ArrayList RectArray = new ArrayList();
                int n = m_labels.Count;
                // calculate label sizes
                for (int i = 0; i < n; i++)
                {
                    Label label = this[i];
                    ChartLabel chartlabel = label._label;

                    if (chartlabel.Visible)
                    {
                        // In the dynamic pass every visible label is measured; in the final pass
                        // only Auto-compass labels are, since fixed-compass labels keep their
                        // earlier placement.
                        if (dynamic || chartlabel.Compass == LabelCompassEnum.Auto)
                        {
                            chartlabel.AutoPosition(g, rect);
                        }

                        ArrangedLabel plabel = new ArrangedLabel(chartlabel.m_rects[1],
                            chartlabel.Size, autoArrangement.offsetValue);
                        plabel.SetLabel(chartlabel);

                        // Only auto-positioned labels take part: Auto-compass ones are moved by
                        // the arranger, while fixed-compass ones become obstacles it must avoid.
                        if (chartlabel.m_autoPosn)
                        {
                            if (chartlabel.Compass == LabelCompassEnum.Auto)
                            {
                                // it's a candidate for positioning
                                labelsArray.Add(plabel);
                            }
                            else
                            {
                                RectArray.Add(chartlabel._rect);
                            }
                        }
                    }
                }

                n = labelsArray.Count + extraArranged.Count;
                // With nothing to arrange, an empty array is cached rather than null, so later
                // draws skip the layout until it is reset.
                if (n == 0)
                {
                    m_output_array = new ArrangedLabel[0];
                    return;
                }

                ArrangedLabel[] inputArray = new ArrangedLabel[n];

                labelsArray.CopyTo(inputArray);
                // Extra labels are given the current offset each time, because the offset can
                // change between arrangements.
                foreach (ArrangedLabel label in extraArranged)
                {
                    label.Epsilon = autoArrangement.offsetValue;
                }
                // Extra labels follow the chart's own labels in the input, so the arranger sees
                // chart labels at indices 0..labelsArray.Count-1.
                extraArranged.CopyTo(inputArray, labelsArray.Count);
                LabelArranger arranger = new LabelArranger(inputArray);
                {
                    n = RectArray.Count + extraRectangles.Count;
                    if (n > 0)
                    {
                        System.Drawing.Rectangle[] obstacles = new Rectangle[n];
                        RectArray.CopyTo(obstacles);
                        extraRectangles.CopyTo(obstacles, RectArray.Count);
                        arranger.SetObstacles(obstacles);
                    }
                    arranger.SetRect(plotRect);
                    arranger.Arrange(autoArrangement);
                    // Data-point avoidance applies only when the DataPoints option is set and the
                    // method is Position.
                    if ((autoArrangement.Options & AutoLabelArrangementOptions.DataPoints) > 0)
                    {
                        if (autoArrangement.Method == AutoLabelArrangementMethodEnum.Position)
                        {
                            arranger.calcOverlapPoints(getOverlapPoints());
                        }
                    }
                    arranger.ExecuteLayout();
                    m_output_array = arranger.GetOutputArray();
                }
            }

            if (m_output_array != null)
            {
                foreach(ArrangedLabel ilabel in m_output_array)
                {
                    ChartLabel label = ilabel.Label() as ChartLabel;
                    if (label != null)
                    {
                        if (ilabel.IsReject())
                        {
                            // A rejected label gets an empty size rather than being hidden, so it
                            // still counts as Visible but occupies no area.
                            label.m_size = Size.Empty;
                        }
                        else
                        {
                            Rectangle rct = ilabel.GetRect();
                            label.m_location = rct.Location;
                            label.m_rects[0] = ilabel.GetAtt1();
                            // A label whose Text() is null keeps its own size, text and second
                            // rectangle; only its location and first rectangle are updated.
                            if (ilabel.Text() != null)
                            {
                                label.m_size = ilabel.GetSize();
                                label.m_text = ilabel.Text();
                                label.m_rects[1] = ilabel.GetAtt2();
                                label.m_autoPosn = true;
                                label.Draw(g, rect);
                            }
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Collects pixel positions of visible XY-plot points that lie within the axis ranges, for
        /// the arranger to avoid; returns null rather than an empty array when there are none.
        /// </summary>
        private Point[] getOverlapPoints()
        {
            ArrayList arr = new ArrayList();
            foreach(ChartGroup cg in _chart.ChartGroups.ChartGroupsCollection)
            {
                if (cg.ChartType == Chart2DTypeEnum.XYPlot)
                {
                    ChartPlotContext cache = cg._plotCache as ChartPlotContext;
                    if (cache != null)
                    {
                        double xmin = cache.XAxis.GetMinimum();
                        double xmax = cache.XAxis.GetMaximum();
                        double ymin = cache.YAxis.GetMinimum();
                        double ymax = cache.YAxis.GetMaximum();

                        for(int j=0, jn=cg.ChartData.SeriesList.Count; j<jn; j++)
                        {
                            ChartDataSeries cds = cg.ChartData.SeriesList[j];
                            if (cds.Display == SeriesDisplayEnum.Show ||
                                cds.Display == SeriesDisplayEnum.ExcludeHoles)
                            {
                                double[] x = cds.Calculator.Array_X;
                                double[] y = cds.Calculator.Array_Y;

                                if (x != null && y != null)
                                {
                                    // Uses the shorter of the X and Y arrays so that unequal
                                    // lengths never index past either array.
                                    int n = Math.Min(x.Length, y.Length);

                                    // On a vertical plot the data Y value maps to the screen X
                                    // coordinate and the data X value maps to the screen Y
                                    // coordinate.
                                    if (cache.IsTransposed)
                                    {
                                        for(int i=0; i<n; i++)
                                        {
                                            if (x[i] >= xmin && x[i] <= xmax
                                                && y[i] >= ymin && y[i] <= ymax)
                                            {
									            // Linear mapping, for example y=5 with Le_XV=2 and
									            // Le_XD=10 gives px=20.
									            int px = (int)Math.Round
									            (y[i] * cache.HorizontalScale + cache.HorizontalOffset);

									            int py = (int)Math.Round
									            (x[i] * cache.VerticalScale + cache.VerticalOffset);

									            arr.Add(new Point(px, py));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for(int i=0; i<n; i++)
                                        {
                                            if (x[i] >= xmin && x[i] <= xmax
                                                && y[i] >= ymin && y[i] <= ymax)
                                            {
									            int px = (int)Math.Round
									            (x[i] * cache.HorizontalScale + cache.HorizontalOffset);

									            int py = (int)Math.Round
									            (y[i] * cache.VerticalScale + cache.VerticalOffset);

									            arr.Add(new Point(px, py));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }

            if (arr.Count > 0)
            {
                return (Point[])arr.ToArray(typeof(Point));
            }
            return null;
        }
    }
}
