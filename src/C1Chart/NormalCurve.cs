using System.ComponentModel;
using System.Xml.Serialization;
using C1.Win.C1ChartBase;
using C1.Util.Localization;
using System.Drawing.Design;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Defines the appearance of a Normal (Gaussian density) curve
	/// displayed along with a histogram.
	/// </summary>
	[TypeConverter(typeof(c1ChartTypeConverter)),
	EditorBrowsable(EditorBrowsableState.Always),
	Browsable(true)]
	public class NormalCurve : iNotifyChanges
	{
		internal Histogram HistogramOwner;
		internal bool VisibleValue;

		#region object model code
		/// <summary>
		/// The parameterless constructor leaves HistogramOwner null, so NotifyChanges does nothing
		/// until an owner is set.
		/// </summary>
		private NormalCurve()
		{
			CreateStyles();
		}

		internal NormalCurve(Histogram hist)
		{
			HistogramOwner = hist;
			CreateStyles();
		}

		/// <summary>
		/// A curve is default only with the black solid width-1 line, a transparent fill,
		/// background display, anti-aliasing on and the curve hidden.
		/// </summary>
		internal bool IsDefaultCurve()
		{
			return !ShouldSerializeLineStyle() && !ShouldSerializeFillStyle() && !ForegroundDisplayValue && UseAntiAliasValue && !VisibleValue;
		}
        internal ChartLineStyle LineStyleValue;
        internal FillStyle FillStyleValue;
        internal bool ForegroundDisplayValue;
		private void CreateStyles()
		{
			LineStyleValue = new ChartLineStyle(this);
			LineStyleValue.Color = System.Drawing.Color.Black;
			// The line style is created black and marked as not default, so it differs from an
			// ordinary line default; ShouldSerializeLineStyle compares against black instead.
			LineStyleValue.IsDefault = false;

			FillStyleValue = new FillStyle(this);
			FillStyleValue.Color1 = System.Drawing.Color.Transparent;
		}

        internal bool UseAntiAliasValue = true;
	
		/// <summary>
		/// Gets or sets whether the Normal (Gaussian) curve is displayed on
		/// top of the chart data display.
		/// </summary>
		[XmlAttribute,
		LocalizationText("Gets or sets whether the Normal (Gaussian) curve is displayed on top of the chart data display."),
		DefaultValue(false)]
        public bool ForegroundDisplay
		{
			get
			{
				return this.ForegroundDisplayValue;
			}
			set
			{
				this.ForegroundDisplayValue = value;
				NotifyChanges();
			}
		}
		/// <summary>
		/// Gets of sets the <see cref="ChartLineStyle"/> object for the Normal
		/// curve.
		/// </summary>
		[LocalizationText("Gets of sets the ChartLineStyle object for the Normal curve.")]
        public ChartLineStyle LineStyle
		{
			get{return LineStyleValue;}
			set
			{
				LineStyleValue= value;
				// The new style is re-attached so that its own changes keep reaching this curve. A
				// null value throws here.
				LineStyleValue.SetNotifier(this);
				NotifyChanges();
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLineStyle()
		{
			// Serializes only when colour, width or pattern differs from the black, 1, Solid
			// defaults set in CreateStyles.
			return LineStyleValue.Color != System.Drawing.Color.Black || LineStyleValue.Thickness != 1 || LineStyleValue.Pattern != LinePatternEnum.Solid;
		}

		/// <summary>
		/// Gets or sets the <see cref="FillStyle"/> object for the Normal curve.
		/// </summary>
		public FillStyle FillStyle
		{
			get
			{
				return FillStyleValue;
			}
			set
			{
				FillStyleValue = value;
				// The new fill is re-attached for notifications; a null value throws at this
				// point.
				FillStyleValue.changeNotifier = this;
				NotifyChanges();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFillStyle()
		{
			// A null fill counts as default, and otherwise Transparent is treated as the default
			// Color1.
			return (FillStyleValue != null) ? !(FillStyleValue.IsDefaultExcludingColor1 && (FillStyleValue.Color1 == System.Drawing.Color.Transparent)) : false;
		}
		///<summary>
		/// Gets or sets whether the Normal curve is drawn using anti-aliasing.
		///</summary>
		[DefaultValue(true),
		LocalizationText("Gets or sets whether the Normal curve is drawn using anti-aliasing."),
		XmlAttribute]
        public bool UseAntiAlias
		{
			get{return UseAntiAliasValue;}
			set
			{
				UseAntiAliasValue = value;
				NotifyChanges();
			}
		}

		///<summary>
		///  Gets or sets whether the Normal curve is drawn.
		///</summary>
		[XmlAttribute,
		DefaultValue(false),
		LocalizationText("Gets or sets whether the Normal curve is drawn.")]
        public bool Visible
		{
			get
			{
				return VisibleValue;
			}
			set
			{
				VisibleValue = value;
				NotifyChanges();
			}
		}

		#region Internal code
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void NotifyChanges()
		{
			// Changes are forwarded to the owning histogram, which redraws the chart; with no
			// owner, nothing happens.
			if(HistogramOwner != null)
				HistogramOwner.NotifyChanges();
		}

		#endregion
		#endregion object model code
	}
}
