using System.ComponentModel;
using C1.Win.C1ChartBase;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
    /// <summary>
    /// Represents settings for the Bar chart.
    /// </summary>
    [TypeConverter(typeof(TypeConverter))]
    public class Bar : c1SpecialData
    {
        /// <summary>
        /// The MultiRow flag is not part of IsDefault, so a bar setting that differs only in
        /// MultiRow still counts as default.
        /// </summary>
        private bool _mr = false;
        /// <summary>
        /// These starting values (width 50, overlap 0, Default appearance) must stay in step with
        /// the DefaultValue attributes and with IsDefault.
        /// </summary>
        internal int ClusterWidthValue = 50;
        internal int ClusterOverlapValue = 0;

        internal BarAppearanceEnum AppearanceValue = BarAppearanceEnum.Bar;

        internal Bar()
            : base()
        {
        }

        internal Bar(ChartGroup parent)
            : base(parent)
        {
        }

        #region public properties
        /// <summary>
        /// Gets or sets the appearance of bar chart.
        /// </summary>
        [DefaultValue(BarAppearanceEnum.Bar),
		LocalizationText("Gets or sets the appearance of bar chart.")]
        public BarAppearanceEnum Appearance
        {
            get { return this.AppearanceValue; }
            set
            {
                // The change check means that assigning the same value never triggers a redraw.
                if (AppearanceValue != value)
                {
                    AppearanceValue = value;
                    NotifyChanges();
                }
            }
        }

        ///<summary>
        /// Gets or sets whether the 3D bar chart is plotted using multiple rows.
        ///</summary>
        [DefaultValue(false),
		LocalizationText("Gets or sets whether the 3D bar chart is plotted using multiple rows.")]
        public bool MultiRow
        {
            get { return this._mr; }
            set
            {
                if (this._mr != value)
                {
                    this._mr = value;
                    NotifyChanges();
                }
            }
        }


        ///<summary>
        ///Gets or sets the percentage that bar elements in the
        ///same cluster overlap
        /// </summary>
        [DefaultValue(0),
		LocalizationText("Gets or sets the percentage that bar elements in the same cluster overlap"),
        RefreshProperties(RefreshProperties.Repaint)]
        public int ClusterOverlap
        {
            get { return this.ClusterOverlapValue; }
            set
            {
                // Overlap is a percentage bounded by SetIntProperty to the range 0 to 100.
                if (this.SetIntProperty(ref this.ClusterOverlapValue, value, 0, 100))
                    NotifyChanges();
            }
        }

        ///<summary>
        /// Gets or sets the percentage that each bar cluster occupies.  
        /// The percentage applies to the closest clusters
        ///</summary>
        [RefreshProperties(RefreshProperties.Repaint),
        DefaultValue(50),
		LocalizationText("Gets or sets the percentage that each bar cluster occupies.  The percentage applies to the closest clusters")]
        public int ClusterWidth
        {
            get { return this.ClusterWidthValue; }
            set
            {
                // Width is a percentage of the cluster slot, bounded to the range 0 to 100.
                if (this.SetIntProperty(ref this.ClusterWidthValue, value, 0, 100))
                    NotifyChanges();
            }
        }
        #endregion

        #region ChartSpecialArea interface implementation

        internal override bool isChartType(Chart2DTypeEnum ct)
        {
            return (ct == Chart2DTypeEnum.Bar);
        }

        /// <summary>
        /// Only width, overlap and appearance are compared here; MultiRow is left out.
        /// </summary>
        internal override bool IsDefault
        {
            get
            {
                return this.ClusterWidthValue == 50 && this.ClusterOverlapValue == 0 && this.AppearanceValue == BarAppearanceEnum.Bar;
            }
        }
        #endregion

		#region c1ChartToString type converter

		/// <summary>
		///Converts the Bar object to and from a string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class TypeConverter : C1.Win.C1ChartBase.c1ChartToStringTypeConverter
		{
			/// <summary>
			/// Returns a Bar object created from the specified string.
			/// </summary>
			/// <param name="obj">The context object.</param>
			/// <param name="str">A string representing the Bar.</param>
			/// <returns>A Bar object.</returns>
			protected override object ObjFromString(object obj, string str)
			{
				// The context object is created as a Bar so that the base string parser fills the
				// correct type.
				object p = CreateContextObject(obj, typeof(Bar));
				return base.ObjFromString(p, str);
			}
		} 
		#endregion
    }
}
