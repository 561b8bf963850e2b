using System.ComponentModel;
using System.Drawing.Design;
using C1.Util;
using C1.Win.C1ChartBase;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace C1.Win.C1Chart
{
    /// <summary>
	/// Contains the properties used to configure a DataLabel in a Chart2D.
	/// </summary>
	[TypeConverter(typeof(c1ChartTypeConverter))]
	public class DataLabel	
	{
		/// <summary>
		/// Every property except Text and Filter reads and writes straight through to this label,
		/// so a DataLabel carries no copy of its placement, visibility or style name.
		/// </summary>
		private ChartLabel m_label;
		private Style m_style = null;
        /// <summary>
        /// Starts at 1 and the Filter setter never stores zero or a negative value, so the stored
        /// filter is always at least 1.
        /// </summary>
        private int m_filter = 1;
        /// <summary>
        /// Kept here rather than on the wrapped label and never null, because the Text setter maps
        /// null to an empty string.
        /// </summary>
        internal string labelText = string.Empty;
        /// <summary>
        /// Initializes a new instance of the DataLabel class.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Browsable(false)]
        public DataLabel() 
		{			
			m_label = new ChartLabel();
		}

		// used internally to access the label
		internal ChartLabel _label
		{
			get
			{
				return m_label;
			}
		}

		/// <summary>
		/// Disposes the DataLabel object.
		/// </summary>
		public void Dispose()
		{
			if (m_label != null)
			{
				m_label.Dispose();
			}
	}
		/// <summary>
		/// Redraw the chart. 
		/// </summary>
		internal void NotifyLabelChanged()
		{
			if (m_label != null)
			{
				m_label.NotifyChanges();
			}
		}

		/// <summary>
		/// Gets or sets whether a connecting line is drawn to an associated data point
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets whether a connecting line is drawn to an associated data point")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[XmlAttribute]
		public bool Connected
		{
			get
			{
				return m_label.Connected;
			}
			set
			{
				m_label.Connected = value;
			}
		}

		/// <summary>
		/// Gets or sets the offset distance from an associated data point
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the offset distance from an associated data point")]
		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[XmlAttribute]
		public int Offset
		{
			get
			{
				return m_label.Offset;
			}
			set
			{
				m_label.Offset = value;
			}
		}

		/// <summary>
		/// Gets or sets the position of the label relative it's specified location
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the position of the label relative it's specified location")]
		[DefaultValue(LabelCompassEnum.Center)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[XmlAttribute]
		public LabelCompassEnum Compass
		{
			get
			{
				return m_label.Compass;
			}
			set
			{
				m_label.Compass = value;
			}
		}

		internal baseChartStyle _style
		{
			get
			{
				return m_label.Style;
			}
		}

		/// <summary>
		/// Gets the Style object of the label.  Inherits from the ChartLabels.DefaultLabelStyle property
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets the Style object of the label.  Inherits from the ChartLabels.DefaultLabelStyle property")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Style Style
		{
			get
			{
				if (m_style == null)
				{
					// Built on first read and cached, so every later read returns the same Style
					// object over the label's own style.
					m_style = C1.Win.C1Chart.Style.FromChartStyle(m_label.Style);
				}
				return m_style;
			}
		}

		/// <summary>
		/// Call by property grid to check if property is de Style.
		/// </summary>
		/// <returns></returns>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldSerializeStyle()
		{
			// Goes through the Style getter, so asking the designer whether to serialise also
			// creates the cached wrapper if it does not exist yet.
			return Style._style.ShouldSerialize();
		}

		/// <summary>
		/// Reset the the style to its original values.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[Browsable(false)]
		public void ResetStyle()
		{
			Style._style.Reset();
		}

		/// <summary>
		/// Style name of the DataLabel
		/// </summary>
		[XmlAttribute]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		internal string StyleName
		{
			get
			{
				return m_label.StyleName;
			}
			set
			{
				m_label.StyleName = value;
			}
		}

		/// <summary>
		/// The text of the label.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Get or sets the text of the label.")]
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.Repaint)]
        public string Text
		{
			get
			{
				return labelText;
			}
			set
			{
				// The comparison runs before the null mapping, so setting null when the text is
				// already empty still counts as a change and notifies once.
				if (labelText != value)
				{
					labelText = value;
					if (labelText == null)
						labelText = string.Empty;
					// The text is stored only in this class, so the label is told to redraw by
					// hand; otherwise the chart would keep showing the old text.
					m_label.NotifyChanges();
				}
			}
		}

		/// <summary>
		/// Sets or gets whether the label is visible.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets or sets the label visibility")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[XmlAttribute]
		public bool Visible
		{
			get
			{
				return m_label.Visible;
			}
			set
			{
				m_label.Visible = value;
			}
		}

        /// <summary>
        /// Gets or sets the filter value of the data label.
        /// </summary>
        [XmlAttribute]
        [C1.Util.Localization.LocalizationText("Gets or sets the filter value of the data label.")]
        [DefaultValue(1)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Filter
        {
            get
            {
                return m_filter;
            }
            set
            {
                // Zero and negative values are ignored without an error, and setting the current
                // value again raises no redraw.
                if (m_filter != value && value > 0)
                {
                    m_filter = value;
                    NotifyLabelChanged();
                }
            }
        }

	}
}
