/*
 * Holds the automatic label arrangement settings as internal fields: option flags, an iteration
 * cap, a pixel offset and a method kind. The derived chart class and the label arranger read these
 * fields directly. The MaxIterations and Offset setters call the virtual NotifyChanges only when
 * the value really changes. The base hook does nothing, so a plain instance never signals.
 * IsDefault tells whether the settings still match the values it checks.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using C1.Util.Localization;

namespace C1.Win.C1ChartBase
{
    /// <summary>
    /// Represents properties for the automatic label arrangement algorithm.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public class AutoLabelArrangement
    {
        /// <summary>
        /// Zero means no options set, which IsDefault requires.
        /// </summary>
        internal ArrangementOptionFlags optionFlags;
        /// <summary>
        /// These initial values must match the DefaultValue attributes and the constants in
        /// IsDefault, or designer serialization and IsDefault will disagree.
        /// </summary>
        internal int maxIterationsValue = 500;
        internal int offsetValue = 10;
        internal ArrangementMethod methodKind;

        #region public methods

        /// <summary>
        /// Do not use this method - use C1.Win.C1Chart.AutoLabelArrangement instead.
        /// </summary>
        protected virtual void NotifyChanges()
        { }

        /// <summary>
        /// Gets or sets the Maximum number of iterations
        /// </summary>
        [
        DefaultValue(500),
        LocalizationText("Gets or sets the maximum number of iterations."),
        XmlAttribute()
        ]
        public int MaxIterations
        {
            get 
            {
                return maxIterationsValue;
            }

            set
            {
                // Skips notification when the value is unchanged. There is no range check, so zero
                // or negative counts are stored as given.
                if (maxIterationsValue != value)
                {
                    maxIterationsValue = value;
                    NotifyChanges();
                }
            }
        }
        /// <summary>
        /// Gets or sets the Maximum Offset in pixels.
        /// </summary>
        [
        DefaultValue(10),
        LocalizationText("Gets or sets the maximum offset distance in pixels from an associated point."),
        XmlAttribute()
        ]
        public int Offset
        {
            get 
            {
                return offsetValue;
            }

            set
            {
                if (offsetValue != value)
                {
                    offsetValue = value;
                    NotifyChanges();
                }
            }
        }

        #endregion

        #region internal methods

        /// <summary>
        /// For example, after Offset is set to 12 this returns false until Offset goes back to 10.
        /// </summary>
        internal bool IsDefault()
        {
            return (optionFlags == 0
                && maxIterationsValue == 500
                && offsetValue == 10
                && methodKind == ArrangementMethod.Position
                    );
        }

        #endregion
    }
}
