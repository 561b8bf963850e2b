using System;
using System.ComponentModel;
using System.Drawing;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	#region EventArgs

	/// <summary>
	/// Provides data for PointStyle select event of C1Chart control.
	/// </summary>
	public class PointStyleSelectEventArgs : EventArgs
	{
		private int seriesIdx;
		private int pointIdx;
		private bool selected = false;

		internal PointStyleSelectEventArgs(int seriesIndex, int pointIndex)
		{
			seriesIdx = seriesIndex;
			pointIdx = pointIndex;
		}

		/// <summary>
		/// Gets the data series index.
		/// </summary>
		public int SeriesIndex
		{
			get { return seriesIdx; }
		}
		/// <summary>
		/// Gets the data point index.
		/// </summary>
		public int PointIndex
		{
			get { return pointIdx; }
		}
		/// <summary>
		/// Gets or sets whether the passed series/point match with the point style, meaningful when Selection set to Custom.
		/// </summary>
		public bool Selected
		{
			get { return selected; }
			set { selected = value; }
		}
	}
	#endregion

	#region PointStyle class
	/// <summary>
	/// Defined a collection holding the C1.Win.C1Chart.PointStyle objects.
	/// </summary>
	[Editor(typeof(PointStylesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class PointStylesCollection : System.Collections.CollectionBase
	{
		private ChartData _cd;
		internal int wiredCount = 0;
		private bool _enableEvent = true;
		/// <summary>
		/// The sentinels mark "not computed"; a cached extreme is rebuilt lazily on the next read
		/// after ResetMinMax.
		/// </summary>
		private double _justIgnoredMaxY = Double.MinValue;
		private double _justIgnoredMinY = double.MaxValue;

		/// <summary>
		/// a double value representing the maxmum value of the data of all series on Y axis.
		/// </summary>
		private double MaxY
		{
			get
			{
				if (_justIgnoredMaxY == Double.MinValue)
				{
					if (_cd != null)
					{
						foreach (ChartDataSeries cs in _cd.SeriesList)
						{
							// Hidden and excluded series, and hole values, are not counted in the
							// data-wide Y extremes.
							if (cs.Display != SeriesDisplayEnum.Exclude && cs.Display != SeriesDisplayEnum.Hide)
							{
								double masyi = cs.cacheMaxY;
								if (!_cd.IsHole(masyi) && masyi > _justIgnoredMaxY)
									_justIgnoredMaxY = masyi;
							}
						}
					}
				}
				return _justIgnoredMaxY;
			}
		}
		/// <summary>
		///  a double value representing the minmum value of the data of all series on Y axis.
		/// </summary>
		private double MinY
		{
			get
			{
				if (_justIgnoredMinY == double.MaxValue)
				{
					if (_cd != null)
					{
						foreach (ChartDataSeries cs in _cd.SeriesList)
						{
							if (cs.Display != SeriesDisplayEnum.Exclude && cs.Display != SeriesDisplayEnum.Hide)
							{
								double masyi = cs.cacheMinY;
								if (!_cd.IsHole(masyi) && masyi < _justIgnoredMinY)
									_justIgnoredMinY = masyi;
							}
						}
					}
				}
				return _justIgnoredMinY;
			}
		}
		private void ResetMinMax()
		{
			_justIgnoredMaxY = double.MinValue;
			_justIgnoredMinY = double.MaxValue;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PointStylesCollection"/> class. 
		/// </summary>
		public PointStylesCollection()
		{
		}

		// chartdata
		internal ChartData ChartData
		{
			get
			{
				return _cd;
			}
			set
			{
				_cd = value;
			}
		}

		/// <summary>
		/// Gets the specified PointStyle from the collection by numeric index.
		/// </summary>
		///  <param name="i">The index of the <see cref="C1.Win.C1Chart.PointStyle"/> to return.</param>
		///<returns>The <see cref="C1.Win.C1Chart.PointStyle"/> referenced by the passed index.</returns>
		[LocalizationText("Gets the specified PointStyle from the collection by numeric index.")]
		public PointStyle this[int i]
		{
			get
			{
				return (PointStyle)List[i];
			}
		}
		
		/// <summary>
		/// Adds a <see cref="C1.Win.C1Chart.PointStyle"/> object to the <see cref="C1.Win.C1Chart.PointStylesCollection"/>.
		/// </summary>
		///<param name="ps">A <see cref="C1.Win.C1Chart.PointStyle"/> to add.</param>
		public int Add(PointStyle ps)
		{
			// wiredCount counts the styles that have Select handlers; Add and Insert count them
			// here, and OnRemove and OnClearComplete keep the count in step.
			if (ps._iswired)
				wiredCount++;
			return List.Add(ps);
		}

		/// <summary>
		/// Add a new instance of PointStyle to the collection. 
		/// </summary>
		/// <returns>
		/// The newly created PointStyle object.
		///</returns>
		/// <remarks>
		/// The newly created PointStyle would not set its SeriesIndex, PointIndex.
		///</remarks>
		public PointStyle AddNewPointStyle()
		{
			PointStyle p = new PointStyle();
			// This path skips the wiredCount check, which is fine because a new style has no
			// handlers yet.
			List.Add(p);
			return p;
		}

		/// <summary>
		/// Inserts a <see cref="C1.Win.C1Chart.PointStyle"/> object to the <see cref="C1.Win.C1Chart.PointStylesCollection"/> at the specified index.
		/// </summary>
		///<param name="index">The zero-based index where the <see cref="C1.Win.C1Chart.PointStyle"/> should be inserted.</param>
		///<param name="ps">The <see cref="C1.Win.C1Chart.PointStyle"/> to insert.</param>
		public void Insert(int index, PointStyle ps)
		{
			if (ps._iswired)
				wiredCount++;
			List.Insert(index, ps);
		}

		/// <summary>
		/// Removes the specified <see cref="C1.Win.C1Chart.PointStyle"/> from the <see cref="C1.Win.C1Chart.PointStylesCollection"/>.
		/// </summary>
		///<param name="ps">The <see cref="C1.Win.C1Chart.PointStyle"/> to remove from the collection.</param>
		public void Remove(PointStyle ps)
		{
			List.Remove(ps);
		}

		/// <summary>
		/// Whether the specified <see cref="C1.Win.C1Chart.PointStyle"/> is in in the <see cref="C1.Win.C1Chart.PointStylesCollection"/>.
		/// </summary>
		///<param name="ps">The <see cref="C1.Win.C1Chart.PointStyle"/> to find.</param>
		///<returns>Returns true if the <see cref="C1.Win.C1Chart.PointStyle"/> is found in the collection; otherwise, false.</returns>
		public bool Contains(PointStyle ps)
		{
			return List.Contains(ps);
		}

		/// <summary>
		/// Copies the values of the DataCollection to an array of System.String items, starting at the specified index.
		/// </summary>
		///<param name="array">The array into which the PointStyles values should be copied.</param>
		///<param name="index">The index to start copying values.</param>
		public void CopyTo(PointStyle[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Retrieves the index of a specified <see cref="C1.Win.C1Chart.PointStyle"/> object in the <see cref="C1.Win.C1Chart.PointStylesCollection"/>.
		///</summary>
		///<param name="ps">The <see cref="C1.Win.C1Chart.PointStyle"/> to retrieve the index for.</param>
		///<returns>the index of the specified DataSeries.</returns>
		public int IndexOf(PointStyle ps)
		{
			return List.IndexOf(ps);
		}

		/// <summary>
		/// Performs additional custom processes after inserting a new element into the collection.
		/// </summary>
		/// <param name="index">The zero-based index at which to insert value.</param>
		/// <param name="value">The new value of the element at index.</param>
		protected override void OnInsert(int index, object value)
		{
			// Back-linking the style lets its property changes notify the chart through this
			// collection.
			PointStyle ps = value as PointStyle;
			if (ps != null)
				ps.PointStyles = this;
			base.OnInsert(index, value);
			NotifyDataChanged();
		}

		/// <summary>
		/// Performs additional custom processes after clearing the contents of the collection.
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			wiredCount = 0;
			NotifyDataChanged();
		}

		/// <summary>
		/// Performs additional custom processes when removing a value from the collection.
		/// </summary>
		/// <param name="index">The zero-based index at which value can be found.</param>
		/// <param name="value">The value of the element to remove from index.</param>
		protected override void OnRemove(int index, object value)
		{
			if (((PointStyle)value)._iswired)
				wiredCount--;
		}

		/// <summary>
		/// Performs additional custom processes after removing an element from the collection.
		/// </summary>
		/// <param name="index">The zero-based index at which value can be found.</param>
		/// <param name="value">The value of the element to remove from index.</param>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			NotifyDataChanged();
		}

		internal void NotifyDataChanged()
		{
			if (_cd != null && _enableEvent)
				_cd.NotifyChanges();
		}

		// refresh when drawing..
		internal PointStyle GetActiveStyle(int seriesIndex)
		{
			// The interactive active style wins for a series only when the plot element is Series.
			if (_cd != null && _cd.HighLight != null && _cd.HighLight.Enabled)
			{
				PointStyle ps = _cd.HighLight.PointStyleActive;
				if (_cd.HighLight.PlotElement == PlotElementEnum.Series &&
					ps.SeriesIndex == seriesIndex)
					return ps;
			}
			return null;
		}

		internal PointStyle SelectStyle(int seriesIndex, int pointIndex)
		{
			// On an enabled chart the active style takes priority: with Point it must match both
			// indexes, otherwise only the series.
			if (_cd != null && _cd.HighLight != null && _cd.HighLight.Enabled)
			{
				PointStyle ps = _cd.HighLight.PointStyleActive;
				if (_cd.HighLight.PlotElement == PlotElementEnum.Point)
				{
					if (ps.SeriesIndex == seriesIndex &&
						ps.PointIndex == pointIndex)
						return ps;
				}
				else if (ps.SeriesIndex == seriesIndex)
				{
					return ps;
				}
			}
			// The first style in collection order that matches wins; styles are tested in
			// insertion order.
			_enableEvent = true;
			if (Count > 0)
			{
				// bound checking
				if (seriesIndex < 0 && seriesIndex >= _cd.SeriesList.Count)
					return null;
				// Extremes are reset on every call, so MaxY and MinY reflect the current data, at
				// the cost of one rescan per lookup.
				ResetMinMax();
				for (int i = 0; i < this.Count; i++)
				{
					PointStyle ps = this[i];
					switch (ps.Selection)
					{
					case PointStyleSelectionEnum.Custom:		// custom by user?
						PointStyleSelectEventArgs pe = new PointStyleSelectEventArgs(seriesIndex,pointIndex);
						// Change notifications are turned off while user code runs, so a handler
						// that touches styles does not trigger a redraw loop.
						_enableEvent = false;
						ps.RaiseSelect(pe);
						_enableEvent = true;
						if (pe.Selected)
							return ps;
						break;
					case PointStyleSelectionEnum.Index:		// by index?
						if (ps.SeriesIndex == seriesIndex &&
							ps.PointIndex == pointIndex)
							return ps;
						break;
					case PointStyleSelectionEnum.DataMaxX:		// by datax
						if (MatchesValue(seriesIndex, pointIndex, _cd.MaxX, 0))
							return ps;
						break;
					case PointStyleSelectionEnum.DataMinX:		// by datax
						if (MatchesValue(seriesIndex, pointIndex, _cd.MinX, 0))
							return ps;
						break;
					case PointStyleSelectionEnum.DataMaxY:		// by datay
						if (MatchesValue(seriesIndex, pointIndex, this.MaxY, 1))
							return ps;
						break;
					case PointStyleSelectionEnum.DataMinY:		// by datay
						if (MatchesValue(seriesIndex, pointIndex, this.MinY, 1))
							return ps;
						break;
					case PointStyleSelectionEnum.SeriesMaxX:	// by serie 
						if (seriesIndex == ps.SeriesIndex &&
							MatchesValue(seriesIndex, pointIndex, _cd[seriesIndex].cacheMaxX, 0))
							return ps;
						break;
					case PointStyleSelectionEnum.SeriesMinX:	// by serie 
						if (seriesIndex == ps.SeriesIndex &&
							MatchesValue(seriesIndex, pointIndex, _cd[seriesIndex].cacheMinX, 0))
							return ps;
						break;
					case PointStyleSelectionEnum.SeriesMaxY:	// by serie
						if (seriesIndex == ps.SeriesIndex &&
							MatchesValue(seriesIndex, pointIndex, _cd[seriesIndex].cacheMaxY, 1))
							return ps;
						break;
					case PointStyleSelectionEnum.SeriesMinY:	// by serie
						if (seriesIndex == ps.SeriesIndex &&
							MatchesValue(seriesIndex, pointIndex, _cd[seriesIndex].cacheMinY, 1))
							return ps;
						break;
					}
				}
			}
			return null;
		}
		/// <summary>
		///  matching
		/// </summary>
		/// <param name="seriesIndex"> A <see cref="System.Int32"/> representing the series index.</param>
		/// <param name="pointIndex"> A <see cref="System.Int32"/> representing the point index.</param>
		/// <param name="d"> A <see cref="System.Double"/> representing the assumed data value.</param>
		/// <param name="xy"> A <see cref="System.Int32"/> representing the type of value:0-x value,1-y value.</param>
		/// <returns>
		/// A <see cref="System.Boolean"/> value.
		/// True- the chart point &lt;seriesIndex,pointIndex&gt; match with the data value.
		/// False- otherwise.
		///</returns>
		internal bool MatchesValue(int seriesIndex, int pointIndex, double d, int xy)
		{
			ChartDataSeries ser = _cd[seriesIndex];
			if (pointIndex >= 0 && pointIndex < ser.X.Length)
			{
				// Matching is exact floating-point equality against the stored value; xy 0 reads X
				// and 1 reads Y. Out-of-range point indexes never match.
				double val = Convert.ToDouble(xy == 0 ? ser.X[pointIndex] : ser.Y[pointIndex]);
				if (val == d)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Get the maxmum offset value which help to determine this collection of PointStyles having offset or not.
		/// </summary>
		///<returns>
		/// A <see cref="System.Int32"/> value representing the maxmum offset.
		///</returns> 
		internal int GetMaxOffset()
		{
			// The result is never below zero, so zero means no style has a positive offset.
			int m = 0;
			for (int i = 0; i < Count; i++)
			{
				PointStyle p = this[i];
				if (p.Offset > m)
					m = p.Offset;
			}
			return m;
		}

		/// <summary>
		/// Get the point styles associatd with points from 'from' _index to 'to'.
		/// </summary>
		/// <param name="seriesIndex"> A <see cref="System.Int32"/> representing the series _index.</param> 
		/// <param name="from"> A <see cref="System.Int32"/> representing the from _index.</param> 
		/// <param name="to"> A <see cref="System.Int32"/> representing the to _index.</param> 
		/// 
		/// <returns>
		/// PointStyle[].
		///</returns>
		internal PointStyle[] GetVisibleStyles(int seriesIndex, int from, int to)
		{
			// An empty collection returns null, not an empty array.
			PointStyle[] ps = null;
			if (Count > 0)
			{
				// bound checking
				if (seriesIndex < 0 && seriesIndex >= _cd.SeriesList.Count)
					return null;
				// build 
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				for (int i = 0; i < Count; i++)
				{
					PointStyle pst = this[i];
					// Index styles are kept only when they fall within from..to; Custom styles are
					// always kept, as their matching is decided later. Styles with no line pattern
					// are dropped.
					if (pst.Selection == PointStyleSelectionEnum.Index)
					{
						if (pst.SeriesIndex == seriesIndex && pst.PointIndex >= from &&  
							pst.PointIndex <= to && pst.LineStyle.Pattern != LinePatternEnum.None)
							list.Add(pst);
					}
					else if (pst.Selection == PointStyleSelectionEnum.Custom && 
						pst.LineStyle.Pattern != LinePatternEnum.None)
					{
						list.Add(pst);
					}
				}
				ps = (PointStyle[])list.ToArray(typeof(PointStyle));
			}
			return ps;
		}
	}

	/// <summary>
	/// Specifies the style for drawing the points.
	/// </summary>
	public class PointStyle : iNotifyChanges, global::ChartElement, ICloneable
	{
		#region ICloneable members
		/// <summary>
		/// The line and symbol styles are deep-copied and re-anchored to the clone, so changes to
		/// them notify the clone and not the source; the Select handlers and FillStyle are not
		/// copied.
		/// </summary>
		object ICloneable.Clone()
		{
			PointStyle ret = new PointStyle();
			ret._drawPointLabels = this._drawPointLabels;
			if (_lineStyle != null)
			{
				ret._lineStyle = (ChartLineStyle)((ICloneable)_lineStyle).Clone();
				ret._lineStyle.SetNotifier((iNotifyChanges)ret);
			}
			ret._offset = this._offset;
			ret._seriesIndex = this._seriesIndex;
			ret._selection = this._selection;
			ret._pointIndex = this._pointIndex;
			if (_symbolStyle != null)
			{
				ret._symbolStyle = (ChartSymbolStyle)((ICloneable)_symbolStyle).Clone();
				ret._symbolStyle.SetNotifier((iNotifyChanges)ret);
			}
			ret._label = this._label;
			return ret;
		}
		#endregion
		#region ctor
		/// <summary>
		/// Creates a new instance of the <see cref="PointStyle"/> class. 
		/// </summary>
		public PointStyle()
		{
			_init();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="PointStyle"/> class with sepcified series index and point index. 
		/// </summary>
		/// <param name="seriesIndex">A <see cref="System.Int32"/> representing the index of data series associated with the style.</param>
		/// <param name="pointIndex">
		/// A <see cref="System.Int32"/> representing the index of data point associated with the style.
		/// If this parameter is a negative integer, the point style will be matched the whole corresponding data series.
		/// </param>
		public PointStyle(int seriesIndex, int pointIndex)
		{
			_init();
			this._seriesIndex = seriesIndex;
			this._pointIndex = pointIndex;
		}
		private void _init()
		{
			// The defaults give a dotted line and a dot symbol in the control-text colour, and
			// anchor the sub-styles so their changes reach this style.
			this._symbolStyle.Color = System.Drawing.SystemColors.ControlText;
			this._symbolStyle.Shape = SymbolShapeEnum.Dot;
			this._symbolStyle.SetNotifier(this);
			this._lineStyle.Color = System.Drawing.SystemColors.ControlText;
			this._lineStyle.DefaultPattern = LinePatternEnum.Dot;
			this._lineStyle.Pattern = LinePatternEnum.Dot;
			this._lineStyle.SetNotifier(this);
			this._fillStyle.changeNotifier = this;
		}
		#endregion
		#region Event, property, method
		/// <summary>
		/// If other point-style is default, then return false
		/// </summary>
		/// <returns>
		/// A <see cref="System.Boolean"/> value.
		/// True--the point style is different from the default PointStyle
		/// False--otherwise
		///</returns>
		internal bool _iswired
		{
			get
			{
				// A style counts as wired while any Select handler is attached.
				return !(_select == null);
			}
		}

		private event PointStyleSelectEventHandler _select;
		/// <summary>
		/// Occurs during the drawing of the C1Chart and when the C1Chart needs to determine the point with this point-style.
		/// </summary>
		public event PointStyleSelectEventHandler Select
		{
			add
			{
				// Each added or removed handler changes the collection's wiredCount by one, the
				// same way Add and Insert count a wired style.
				_select += value;
				if (_stylecol != null)
					_stylecol.wiredCount++;
				NotifyChanges();
			}
			remove
			{
				_select -= value;
				if (_stylecol != null)
					_stylecol.wiredCount--;
				NotifyChanges();
			}
		}

		private FillStyle _fillStyle = new FillStyle();
		/// <summary>
		/// Gets or sets the fill style.
		/// </summary>
		[LocalizationText("Gets or sets the fill style.")]
		[LocalizedCategory("Appearance")]
		public FillStyle FillStyle
		{
			get { return _fillStyle; }
			set 
			{ 
				if (_fillStyle != value)
				{
					_fillStyle = value;
					if (_fillStyle != null)
						_fillStyle.changeNotifier = this;
					this.NotifyChanges(); 
				}
			}
		}

		internal PointStylesCollection PointStyles
		{
			get { return _stylecol; }
			set { _stylecol = value; }
		}
		
		private int _seriesIndex;
		/// <summary>
		/// Gets or sets the index of data series associated with the point style.
		/// </summary>
		[TypeConverter(typeof(SeriesIndexConverter))]
		[DefaultValue(0)]
		[LocalizationText("Gets or sets the index of data series associated with the point style.")]
		public int SeriesIndex
		{
			get { return _seriesIndex; }
			set
			{
				if (_seriesIndex != value)
				{
					_seriesIndex = value;
					NotifyChanges();
				}
			}
		}
		internal int SeriesIndexCount
		{
			get
			{
				// This needs the style to be in a collection that has ChartData; otherwise it
				// throws.
				return PointStyles.ChartData.SeriesList.Count;
			}
		}
		private int _pointIndex;
		/// <summary>
		/// Gets or sets the index of data point associated with the point style.
		/// </summary>
		[TypeConverter(typeof(SeriesIndexConverter))]
		[DefaultValue(0)]
		[LocalizationText("Gets or sets the index of data point associated with the point style.")]
		public int PointIndex
		{
			get { return _pointIndex; }
			set
			{
				if (_pointIndex != value)
				{
					_pointIndex = value;
					NotifyChanges();
				}
			}
		}
		internal int PointIndexCount
		{
			get
			{
				ChartDataSeriesCollection c = PointStyles.ChartData.SeriesList;
				// An out-of-range SeriesIndex gives a count of zero instead of failing.
				if (this.SeriesIndex >= 0 && this.SeriesIndex < c.Count)
				{
					return c[this.SeriesIndex].Length;
				}
				return 0;
			}
		}
		
		private ChartSymbolStyle _symbolStyle = new ChartSymbolStyle();
		/// <summary>
		/// Gets or sets the symbol style.
		/// </summary>
		[LocalizationText("Gets or sets the symbol style.")]
		[LocalizedCategory("Appearance")]
		public ChartSymbolStyle SymbolStyle
		{
			get { return _symbolStyle; }
			set 
			{ 
				if (_symbolStyle != value)
				{
					_symbolStyle = value;
					if (_symbolStyle != null)
						_symbolStyle.SetNotifier(this);
					NotifyChanges();
				}
			}
		}

		private ChartLineStyle _lineStyle = new ChartLineStyle();
		/// <summary>
		/// Gets or sets the line style.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizationText("Gets or sets the line style.")]
		public ChartLineStyle LineStyle
		{
			get { return _lineStyle; }
			set 
			{  
				if (_lineStyle != value)
				{
					_lineStyle = value;
					if (_lineStyle != null)
						_lineStyle.SetNotifier(this);
					NotifyChanges();
				}
			}
		}

		private int _offset = 0;
		/// <summary>
		/// Gets or sets the offset for appropriate charts.
		/// </summary>
		[DefaultValue(0)]
		[LocalizedCategory("Appearance")]
		[LocalizationText("Gets or sets the offset for appropriate charts.")]
		public int Offset
		{
			get { return _offset; }
			set 
			{
				if (_offset != value)
				{ 
					_offset = value;
					NotifyChanges();
				}
			}
		}

		private PointStyleSelectionEnum _selection;
		/// <summary>
		/// Gets or sets the selection method for the point style.
		/// </summary>
		[DefaultValue(PointStyleSelectionEnum.Index)]
		[LocalizationText("Gets or sets the selection method for the point style.")]
		public PointStyleSelectionEnum Selection
		{
			get { return _selection; }
			set
			{
				if (_selection != value)
				{
					_selection = value;
					NotifyChanges();
				}
			}
		}
		private bool _drawPointLabels = false;
		/// <summary>
		/// Gets or sets whether the point style appears in the legend.
		/// </summary>
		[DefaultValue(false)]
		[LocalizationText("Gets or sets whether the point style appears in the legend.")]
		[LocalizedCategory("Appearance")]
		public bool LegendEntry
		{
			get { return _drawPointLabels; }
			set
			{
				if (_drawPointLabels != value)
				{
					_drawPointLabels = value;
					NotifyChanges();
				}
			}
		}

		private string _label = "";
		/// <summary>
		/// Gets or sets the point style label.
		/// </summary>
		[DefaultValue("")]
		[LocalizationText("Gets or sets the point style label.")]
		[LocalizedCategory("Appearance")]
		public string Label
		{
			get { return _label; }
			set 
			{ 
				if (_label != value)
				{ 
					_label = value;
					NotifyChanges();
				}
			} 
		}

		private PointStylesCollection _stylecol;
		// NotifyChanges
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void NotifyChanges()
		{
			if (_stylecol != null && _enableEvent)
				_stylecol.NotifyDataChanged();
		}
		
		internal void DrawSymbol(System.Drawing.Graphics g, System.Drawing.PointF pt)
		{
			// A renderer is made and released for each call, so drawing many styled points makes
			// many renderers.
			C1.Win.C1ChartBase.SymbolRenderer sym = new C1.Win.C1ChartBase.SymbolRenderer((C1.Win.C1ChartBase.SymbolShapeEnum)SymbolStyle.Shape,
				SymbolStyle.Color,
				SymbolStyle.Size,
				null);
			if (!SymbolStyle.OutlineColor.IsEmpty)
			{
				sym.BorderColor = SymbolStyle.OutlineColor;
				sym.BorderWidth = SymbolStyle.OutlineWidth;
			}
			sym.DrawShape(g, pt);
			sym.ReleaseResources();
		}
		#endregion

		// to get the refer series according to SeriesIndex..
		internal ChartDataSeries DataSeries
		{
			get
			{
				if (SeriesIndex >= 0 && SeriesIndex < this.PointStyles.ChartData.SeriesList.Count)
					return PointStyles.ChartData[SeriesIndex];
				else
					return null;
			}
		}

		internal void RaiseSelect(PointStyleSelectEventArgs e)
		{
			if (_select != null)
				_select(this, e);
		}
		private bool _enableEvent = true;

		internal bool IsSelectedAt(int seriesIndex, int pointIndex)
		{
			PointStyleSelectEventArgs pe = new PointStyleSelectEventArgs(seriesIndex,pointIndex);
			// This is the same suppression as in SelectStyle: the Select handler cannot trigger
			// NotifyChanges while it runs.
			_enableEvent = false;
			RaiseSelect(pe);
			_enableEvent = true;
			return pe.Selected;
		}
	}
	#endregion
}
