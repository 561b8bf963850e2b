/*
 * Exposes the base label-arrangement settings to the chart and ties them to an owning ChartLabels.
 * Options and Method convert between the public enums and the internal base fields. Every change
 * goes through NotifyChanges to that owner, which drops its cached arrangement and repaints the
 * chart. CopyFrom bulk-copies the settings without notifying.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using C1.Util.Localization;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
    /// <summary>
    /// Represents properties for the automatic label arrangement algorithm.
    /// Do not construct this object manually.  Instead, access it through the
    /// AutoArrangement property of ChartLabels.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always), Browsable(true)]
    [TypeConverter(typeof(c1ChartTypeConverter))]
    public class AutoLabelArrangement : C1.Win.C1ChartBase.AutoLabelArrangement
    {
        /// <summary>
        /// Set by both ChartLabels constructors. It stays null for an instance built on its own,
        /// and then changes notify nobody.
        /// </summary>
        internal ChartLabels labelsOwner;

        #region public properties

        /// <summary>
        /// Replaces the empty base hook. InvalidateLabels discards the cached arrangement output
        /// and invalidates the chart, so the next draw runs the arranger again.
        /// </summary>
        protected override void NotifyChanges()
        {
            if (labelsOwner != null)
            {
                labelsOwner.InvalidateLabels();
            }
        }

        /// <summary>
        /// Gets or sets the Arrangement Options.
        /// </summary>
        [
        DefaultValue(AutoLabelArrangementOptions.None),
        RefreshProperties(RefreshProperties.All),
        LocalizationText("Gets or sets the options of label arrangment."),
        Editor(typeof(FlagEditor), typeof(System.Drawing.Design.UITypeEditor)),
        XmlAttribute()
        ]
        public AutoLabelArrangementOptions Options
        {
            get
            {
                // The value is cast directly between the public enum and the internal flag type,
                // so their underlying values must line up.
                return (AutoLabelArrangementOptions)optionFlags;
            }

            set
            {
                // This setter notifies even when the new value equals the old one, while the base
                // MaxIterations and Offset setters notify only on change.
                optionFlags = (ArrangementOptionFlags)value;
                NotifyChanges();
            }
        }
        /// <summary>
        /// Gets or sets the Arrangement Method.
        /// </summary>
        [
        DefaultValue(AutoLabelArrangementMethodEnum.Position),
        LocalizationText("Gets or sets the method of label arrangment."),
        XmlAttribute()
        ]
        public AutoLabelArrangementMethodEnum Method
        {
            get
            {
                return (AutoLabelArrangementMethodEnum)methodKind;
            }

            set
            {
                methodKind = (ArrangementMethod)value;
                NotifyChanges();
            }
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Copies all four base fields directly, so no NotifyChanges fires and the caller must
        /// invalidate if needed. A null source leaves this instance unchanged.
        /// </summary>
        internal void CopyFrom(AutoLabelArrangement src)
        {
            if (src != null)
            {
                optionFlags = src.optionFlags;
                maxIterationsValue = src.maxIterationsValue;
                offsetValue = src.offsetValue;
                methodKind = src.methodKind;
            }
        }

        #endregion
    }
}
