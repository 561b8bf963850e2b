/*
 * Holds the histogram settings of a chart group: a normalization switch, the interval width used
 * for normalizing, and a Gaussian curve display object. Both constructors create a NormalCurve
 * whose owner is this histogram, so curve edits report through this object's NotifyChanges.
 * Changing normalization resets the owning group's series when one is attached, then raises a
 * change notice. IsDefault is true only when normalization is off, the interval is -1, and the
 * curve itself reports default settings.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using C1.Win.C1ChartBase;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	///<summary>
	/// Defines the characteristics of a C1Chart Histogram.
	///</summary>
	[TypeConverter(typeof(c1ChartTypeConverter))]
    public class Histogram : c1SpecialData
    {
        /// <summary>
        /// Backing fields for Normalized and NormalizationInterval; -1 matches the DefaultValue
        /// attribute and the IsDefault test.
        /// </summary>
        bool preNormalize = false;
        double prenumber = -1;

        internal Histogram()
            : base()
        {
            // Creating the curve here lets IsDefault call NormalDisplay.IsDefaultCurve without a
            // null check.
            initializeHistogramObjects();
        }

        internal Histogram(ChartGroup parent)
            : base(parent)
        {
            initializeHistogramObjects();
        }

        #region internal functions
        internal override bool isChartType(Chart2DTypeEnum ct)
        {
            return ct == Chart2DTypeEnum.Histogram;
        }

        internal override bool IsDefault
        {
            get
            {
                return !preNormalize && this.prenumber == -1 && NormalDisplay.IsDefaultCurve();
            }
        }

        #endregion internal functions

        #region public properties
        ///<summary>
        /// Gets or sets whether each histogram series interval
        /// is normalized.
        ///</summary>
        [LocalizationText("Gets or sets whether each histogram series interval is normalized."),
        DefaultValue(false),
        RefreshProperties(RefreshProperties.All),
        XmlAttribute]
        public bool Normalized
        {
            get { return this.preNormalize; }
            set
            {
                this.preNormalize = value;
                // Series are reset on every assignment, even to the same value; with no attached
                // group only the notice is raised.
                if (this._group != null)
                {
                    this._group.ResetSeries();
                }
                NotifyChanges();
            }
        }
        ///<summary>
        /// Gets or sets the normalization interval width.
        ///</summary>
        [LocalizationText("Gets or sets the normalization interval width."),
        DefaultValue(-1d),
        XmlAttribute,
        RefreshProperties(RefreshProperties.Repaint)]
        public double NormalizationInterval
        {
            get { return this.prenumber; }
            set
            {
                this.prenumber = value;
                // While normalization is off, a new width is only stored, with no reset or notice;
                // it applies once Normalized is set to true, which resets the series itself.
                if (preNormalize)
                {
                    if (_group != null)
                    {
                        _group.ResetSeries();
                    }
                    NotifyChanges();
                }
            }
        }

        ///<summary>
        /// Gets an object describing a Gaussian normal curve display.
        ///</summary>
        [LocalizationText("Gets an object describing a Gaussian normal curve display."),
        RefreshProperties(RefreshProperties.Repaint)]
        public NormalCurve NormalDisplay
        {
            get { return this.NormalDisplayValue; }
            set
            {
                this.NormalDisplayValue = value;
                // Rebinding the owner makes the assigned curve forward its changes here; a null
                // value throws at this line.
                this.NormalDisplayValue.HistogramOwner = this;
                NotifyChanges();
            }
        }
        private void initializeHistogramObjects()
        {
            NormalDisplayValue = new NormalCurve(this);
        }

        internal NormalCurve NormalDisplayValue;
        #endregion public properties
    }
}
