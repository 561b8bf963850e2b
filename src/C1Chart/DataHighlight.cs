// DataHighlight.cs
//
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Drawing;
using C1.Util.Localization;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Event data for HighlightChanged. Series is resolved only when the index is within the
	/// group's series list. For example, SeriesIndex -1 gives Series null, and PointIndex is passed
	/// through unchecked.
	/// </summary>
	public class HighlightChangedEventArgs : EventArgs
	{
		private ChartGroup _group;
		private ChartDataSeries _series;
		private int _iSeries = -1, _iPoint = -1;

		internal HighlightChangedEventArgs(ChartGroup group, int iSeries, int iPoint)
		{
			_group = group; _iSeries = iSeries; _iPoint = iPoint;
			if (_iSeries >= 0 && _iSeries < _group.ChartData.SeriesList.Count)
				_series = _group.ChartData[_iSeries];
		}

		public ChartGroup Group
		{
			get { return _group; }
		}

		public ChartDataSeries Series
		{
			get { return _series; }
		}

		[LocalizationText("Gets the data series index.")]
		public int SeriesIndex
		{
			get { return _iSeries; }
		}

		[LocalizationText("Gets the data point index.")]
		public int PointIndex
		{
			get { return _iPoint; }
		}
	}

	[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
	public class DataHighlightConverter : c1ChartTypeConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
																   object value, Attribute[] attributes)
		{
			// Sort with a name array puts the listed properties first, in this order, so the
			// property grid shows them in the order given here.
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(DataHighlight), attributes);
			string[] propNams = new string[] { "Activation", "PlotElement", "SeriesIndex", "PointIndex", "Appearance",
											   "FillStyle", "LineStyle", "SymbolStyle" };
			return props.Sort(propNams);
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}

	/// <summary>
	/// Highlights one series or data point of its group on hover or click, or from SeriesIndex and
	/// PointIndex set in code. It merges its own symbol, line and fill styles with the target
	/// series' styles into _pointS, which is exposed through PointStyleActive. A chart is reached
	/// only once the ChartData setter has run.
	/// </summary>
	[TypeConverter(typeof(DataHighlightConverter)), Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
	public class DataHighlight : iNotifyChanges
	{
		private ChartData _cd;
		private ChartGroup _group;
		private C1Chart _chart;
		private PlotElementEnum _plotElement;
		private HighlightActivationEnum _hlp;
		/// <summary>
		/// Each set flag makes UpdateHighlight take that attribute from the highlight styles. Each
		/// cleared flag keeps the attribute from the series' own style.
		/// </summary>
		private DataAppearanceEnum _hap = DataAppearanceEnum.SymbolSize | DataAppearanceEnum.SymbolColor |
										  DataAppearanceEnum.LineColor | DataAppearanceEnum.LineThickness |
										  DataAppearanceEnum.FillColor1 | DataAppearanceEnum.Offset;
		private int _iSeries = -1; 
		private int _iPoint = -1;
		private ChartSymbolStyle _symbS = new ChartSymbolStyle();
		private ChartLineStyle _lineS = new ChartLineStyle();
		private FillStyle _fillS = new FillStyle();
		private PointStyle _pointS = new PointStyle();
		private RectangleF _bounds = RectangleF.Empty;
		/// <summary>
		/// Static and shared by every instance. The ShouldSerialize methods compare against it to
		/// decide what counts as the default.
		/// </summary>
		internal static Color DefaultHighlightColor = System.Drawing.Color.LightCoral;

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public DataHighlight()
		{
			// These defaults match the values the ShouldSerialize methods treat as unchanged.
			// _pointS's fill notifier is cleared so UpdateHighlight's writes into it do not route
			// back here. The three highlight styles register this object as their notifier.
			_symbS.Color = DefaultHighlightColor;
			_symbS.Size = 10;
			_lineS.Color = DefaultHighlightColor;
			_lineS.Thickness = 2;
			_fillS.Color1 = DefaultHighlightColor;
			_pointS.SeriesIndex = -1;
			_pointS.PointIndex = -1;
			_pointS.FillStyle.changeNotifier = null;

			this._symbS.SetNotifier(this);
			this._lineS.SetNotifier(this);
			this._fillS.changeNotifier = this;
		}

		#region public properties
		/// <summary>
		/// Gets or sets the highlight activation method.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(HighlightActivationEnum.Disabled)]
		[LocalizationText("Gets or sets the highlight activation method.")]
		public HighlightActivationEnum Activation
		{
			get { return _hlp; }
			set 
			{ 
				// Each branch removes the other mode's handler before adding its own. Disabled
				// removes both. With no chart assigned, only the value is stored.
				if (value != _hlp) 
				{ 
					_hlp = value; 
					if (_chart != null)
					{
						if (_hlp == HighlightActivationEnum.Click)
						{
							_chart.MouseMove -= new MouseEventHandler(this.OnMouseMove);
							_chart.Click += new EventHandler(this.OnClick);
						}
						else if (_hlp == HighlightActivationEnum.MouseOver)
						{
							_chart.Click -= new EventHandler(this.OnClick);
							_chart.MouseMove += new MouseEventHandler(this.OnMouseMove);
						}
						else
						{
							_chart.MouseMove -= new MouseEventHandler(this.OnMouseMove);
							_chart.Click -= new EventHandler(this.OnClick);
						}
					}
					this.DoNotify(false); 
				} 
			}
		}

		/// <summary>
		/// Gets or sets the appearance of series when highlighted.
		/// </summary>
		[DefaultValue(((DataAppearanceEnum.SymbolSize | DataAppearanceEnum.SymbolColor | DataAppearanceEnum.LineColor |
						DataAppearanceEnum.LineThickness) | DataAppearanceEnum.FillColor1 | DataAppearanceEnum.Offset))]
		[Editor(typeof(C1.Win.C1ChartBase.FlagEditor), typeof(UITypeEditor))]
		[XmlAttribute]
		[LocalizationText("Gets or sets the highlight appearance.")]
		public DataAppearanceEnum Appearance
		{
			get { return _hap; }
			set
			{
				if (_hap != value)
				{
					_hap = value;
					NotifyChanges();
				}
			}
		}

		private bool GetOption(DataAppearanceEnum opt)
		{
			// True when any bit of opt is set in _hap.
			return ((_hap & opt) > 0);
		}

		/// <summary>
		/// Gets or sets the symbol style applied to highlighted marker.
		/// </summary>
		[LocalizationText("Gets or sets the highlight symbol style.")]
		public ChartSymbolStyle SymbolStyle
		{
			get { return _symbS; }
			set	{ _symbS = value; }
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSymbolStyle()
		{
			if (_symbS == null)
				return false;
			// Checked against the constructor's values. For example, a symbol Size of 12 or any
			// OutlineColor makes the style serialize.
			bool b = (_symbS.Color != DefaultHighlightColor || !_symbS.OutlineColor.IsEmpty ||
			          _symbS.OutlineWidth != 1 || _symbS.Shape != SymbolShapeEnum.Dot || _symbS.Size != 10);
			return b;
		}

		/// <summary>
		/// Gets or sets the line style applied to highlighted line.
		/// </summary>
		[LocalizationText("Gets or sets the highlight line style.")]
		public ChartLineStyle LineStyle
		{
			get { return _lineS; }
			set { _lineS = value; }
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeLineStyle()
		{
			if (_lineS == null)
				return false;
			bool b = (_lineS.Color != DefaultHighlightColor || _lineS.Pattern != LinePatternEnum.Solid || 
					  _lineS.Thickness != 2);
			return b;
		}

		/// <summary>
		/// Gets or sets the fill style applied to highlighted area.
		/// </summary>
		[LocalizationText("Gets or sets the highlight fill style.")]
		public FillStyle FillStyle
		{
			get { return _fillS; }
			set { _fillS = value; }
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFillStyle()
		{
			if (_fillS == null)
				return false;
			bool b = (_fillS.Alpha != 255 || _fillS.Color1 != DefaultHighlightColor || 
			          _fillS.Color2 != System.Drawing.Color.White || _fillS.FillType != FillTypeEnum.Solid || 
					  _fillS.GradientStyle != GradientStyleEnum.Horizontal || _fillS.HatchStyle != 
					  HatchStyleEnum.Horizontal);
			return b;
		}

		/// <summary>
		/// Gets or sets the index of highlighted data series.
		/// </summary>
		[DefaultValue(-1)] 
		[LocalizationText("Gets or sets the index of highlighted data series.")]
		[XmlAttribute]
		public int SeriesIndex
		{
			get { return _iSeries; }
			set
			{
				// Highlights the new target at once. HighlightElement raises HighlightChanged and
				// repaints when a group and chart are attached.
				if (_iSeries != value)
				{
					_iSeries = value;
					HighlightElement(_iSeries, _iPoint);
					DoNotify(false);
				}
			}
		}

		/// <summary>
		/// Gets or sets the index of highlighted data point.
		/// </summary>
		[DefaultValue(-1)]
		[XmlAttribute]
		[LocalizationText("Gets or sets the index of highlighted data point.")]
		public int PointIndex
		{
			get { return _iPoint; }
			set
			{
				if (_iPoint != value)
				{
					_iPoint = value;
					HighlightElement(_iSeries, _iPoint);
					DoNotify(false);
				}
			}
		}

		/// <summary>
		/// Gets or sets the plot element which will be used in highlighting.
		/// </summary>
		[DefaultValue(PlotElementEnum.Point)] 
		[LocalizationText("Gets or sets the plot element which will be used in highlighting.")]
		[XmlAttribute]
		public PlotElementEnum PlotElement
		{
			get { return _plotElement; }
			set
			{
				if (_plotElement != value)
				{
					_plotElement = value;
					// Repaints only while highlighting is active, since PlotElement affects only
					// hit-testing.
					if (_hlp != HighlightActivationEnum.Disabled)
						this.DoNotify(false);
				}
			}
		}

		internal PointStyle PointStyleActive
		{
			get { return _pointS; }
		}

		private void OnChartReset(object sender, EventArgs e)
		{
			// chart was disposed
			if (_chart != null)
			{
				_chart.NotifyReset -= new EventHandler(this.OnChartReset);
				// unsubscribing events
				_chart.MouseMove -= new MouseEventHandler(OnMouseMove);
				_chart.Click -= new EventHandler(OnClick);
			}
		}
	
		#endregion

		/// <summary>
		/// Group and chart are both taken from the assigned ChartData. The NotifyReset subscription
		/// follows a chart change, but mouse handlers are added only when Activation changes. The
		/// merged style is then rebuilt for the current index.
		/// </summary>
		internal ChartData ChartData
		{
			set 
			{ 
				_cd = value;
				_group = _cd._group;
				if (_chart != _group._chart)
				{
					if (_chart != null)
						_chart.NotifyReset -= new EventHandler(this.OnChartReset);
					_chart = _group._chart;
					if (_chart != null)
						_chart.NotifyReset += new EventHandler(this.OnChartReset);
				}
				UpdateHighlight();
			}
		}

		/// <summary>
		/// True when any property differs from the defaults used by the attributes and the
		/// constructor.
		/// </summary>
		internal bool HasNonDefaultSettings()
		{
			bool b = (this.Activation != HighlightActivationEnum.Disabled ||
					  this.Appearance != (((DataAppearanceEnum.SymbolSize |
											 DataAppearanceEnum.SymbolColor | 
											 DataAppearanceEnum.LineColor | 
											 DataAppearanceEnum.LineThickness) | 
											DataAppearanceEnum.FillColor1) | 
											DataAppearanceEnum.Offset) || this.ShouldSerializeFillStyle() ||
					  this.ShouldSerializeLineStyle() || this.PlotElement != PlotElementEnum.Point ||
					  this.SeriesIndex != -1 || this.PointIndex != -1 || this.ShouldSerializeSymbolStyle());
			return b;
		}

		internal bool Enabled
		{
			get { return (_hlp != HighlightActivationEnum.Disabled); }
		}

		/// <summary>
		/// Merges attribute by attribute. For example, with Appearance = SymbolColor, the symbol
		/// colour is the highlight colour while shape, size, line and fill come from the series.
		/// The Offset flag adds 10 to the series offset. For an out-of-range index, _pointS keeps
		/// its earlier values.
		/// </summary>
		private void UpdateHighlight()
		{
			int i = _pointS.SeriesIndex;
			if (_group != null && i >= 0 && i < _group.ChartData.SeriesList.Count)
			{
				ChartDataSeries cds = _group.ChartData[i];
				_pointS.SymbolStyle.Color = (GetOption(DataAppearanceEnum.SymbolColor)) ? _symbS.Color : 
											 cds.SymbolStyle.Color;
				_pointS.SymbolStyle.Shape = (GetOption(DataAppearanceEnum.SymbolShape)) ? _symbS.Shape : 
											 cds.SymbolStyle.Shape;
				_pointS.SymbolStyle.Size = (GetOption(DataAppearanceEnum.SymbolSize)) ? _symbS.Size : 
											 cds.SymbolStyle.Size;
				_pointS.SymbolStyle.OutlineColor = (GetOption(DataAppearanceEnum.SymbolOutlineColor)) ? 
												  _symbS.OutlineColor : cds.SymbolStyle.OutlineColor;

				_pointS.LineStyle.Color = (GetOption(DataAppearanceEnum.LineColor)) ? _lineS.Color : 
										   cds.LineStyle.Color;
				_pointS.LineStyle.Pattern = (GetOption(DataAppearanceEnum.LinePattern)) ? _lineS.Pattern : 
										   cds.LineStyle.Pattern;
				_pointS.LineStyle.Thickness = (GetOption(DataAppearanceEnum.LineThickness)) ? _lineS.Thickness : 
										   cds.LineStyle.Thickness;

				_pointS.FillStyle.Alpha = (GetOption(DataAppearanceEnum.FillAlpha)) ? _fillS.Alpha : 
										   cds.FillStyle.Alpha;
				_pointS.FillStyle.Color1 = (GetOption(DataAppearanceEnum.FillColor1)) ? _fillS.Color1 : 
										   cds.FillStyle.Color1;
				_pointS.FillStyle.Color2 = (GetOption(DataAppearanceEnum.FillColor2)) ? _fillS.Color2 : 
										   cds.FillStyle.Color2;
				_pointS.FillStyle.FillType = (GetOption(DataAppearanceEnum.FillType)) ? _fillS.FillType : 
										   cds.FillStyle.FillType;
				_pointS.FillStyle.GradientStyle = (GetOption(DataAppearanceEnum.FillGradientStyle)) ? 
												   _fillS.GradientStyle : cds.FillStyle.GradientStyle;
				_pointS.FillStyle.HatchStyle = (GetOption(DataAppearanceEnum.FillHatchStyle)) ? _fillS.HatchStyle : 
										   cds.FillStyle.HatchStyle;
				_pointS.FillStyle.Image = (GetOption(DataAppearanceEnum.FillImage)) ? _fillS.Image : 
										   cds.FillStyle.Image;
				_pointS.Offset = (GetOption(DataAppearanceEnum.Offset)) ? cds.Offset + 10 : cds.Offset;
			}
		}

		private void HighlightElement(int iSeries, int iPoint)
		{
			// The indexes are stored even when no group is attached. UpdateHighlight reads
			// _pointS.SeriesIndex once ChartData is assigned.
			_pointS.SeriesIndex = _iSeries = iSeries; 
			_pointS.PointIndex = _iPoint = iPoint;
			if (_group == null)
				return;
			this.UpdateHighlight();
			if (_chart == null)
				return;
			// The chart is asked to wait on painting before the event is raised, then it is marked
			// dirty and repainted.
			_chart.WaitOnPaint();
			HighlightChangedEventArgs args = new HighlightChangedEventArgs(_group, _iSeries, _iPoint);
			_chart.RaiseHighlightChanged(this, args);
			_chart.Dirty = true;
			_chart.PaintChart();
		}

		/// <summary>
		/// Finds the element under (x, y), updates the highlight if it changed, and returns early
		/// in some pie cases so the current slice stays highlighted.
		/// </summary>
		private void DoHighlight(int x, int y)
		{
			int iSeries = -1, iPoint = -1;
			// In Series mode over the legend, the series comes from the legend entries, using the
			// group's DrawingOrder as the group index, and the point stays -1.
			if (this.PlotElement == PlotElementEnum.Series && this._chart.ChartRegionFromCoord(x, y) == 
				ChartRegionEnum.Legend)
			{                                                             
				for (int i = 0; i < _group.ChartData.SeriesList.Count; i++)
				{
					if (_chart.Legend.RectFromSeries(_group.DrawingOrder, i).Contains(x, y))
					{
						iSeries = i;
						break;
					}
				}
			}
			else if (FindHighlightable(x, y, ref iSeries, ref iPoint))
			{
				if (_iSeries != iSeries || _iPoint != iPoint)
				{
					// When pie slices share the pointer area, HitTestDistance is compared for the
					// current and new slice. The highlight moves only if the new slice's value is
					// smaller. The return also skips the check at the end.
					PieSliceGrid ps0 = _group.plotCacheField as PieSliceGrid;

					if (ps0 != null && _iSeries != -1 && _iPoint != -1)
					{
						// check if it is in the same region
						int i0 = ps0.HitTestDistance(_iSeries, _iPoint, x, y, true);
						int i1 = ps0.HitTestDistance(iSeries, iPoint, x, y, true);
						if (i0 <= i1)
							return;
					}

					// After this call the indexes match, so the check at the end does not
					// highlight a second time.
					HighlightElement(iSeries, iPoint); 
				}
			}
			else
			{
				PieSliceGrid ps = _group.plotCacheField as PieSliceGrid;

				// On a miss over a pie, the current slice stays highlighted while its
				// HitTestDistance is 0. Otherwise the highlight is cleared.
				if (ps != null && _iSeries != -1 && _iPoint != -1)
				{
					// check if it is in the same region
					int i0 = ps.HitTestDistance(_iSeries, _iPoint, x, y, true);
					if (i0 == 0)
						return;
				}

				_pointS.SeriesIndex = -1;
				iSeries = -1; iPoint = -1;
			}
			// Reached by the legend path, by a miss, and after the hit branch. It highlights and
			// invalidates only when the target changed.
			if (_iSeries != iSeries || _iPoint != iPoint)
			{
				HighlightElement(iSeries, iPoint);
				this.DoNotify(false);
			}
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void NotifyChanges() { this.DoNotify(true); }

		private void DoNotify(bool upd)
		{
			// Nothing happens without a chart. upd true rebuilds the merged style, as after a
			// style edit. false only repaints, because HighlightElement has already rebuilt it.
			if (_chart != null)
			{
				if (upd)
					this.UpdateHighlight();
				_chart.Dirty = true;
				_chart.Invalidate();
			}
		}

		private void OnClick(object sender, System.EventArgs e)
		{
			if (_hlp != HighlightActivationEnum.Click)
				return;
			// Click has no coordinates, so the cursor position is converted to chart client
			// coordinates.
			Point pt = _chart.PointToClient(Control.MousePosition);
			DoHighlight(pt.X, pt.Y);
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (_hlp != HighlightActivationEnum.MouseOver)
                return;
			DoHighlight(e.X, e.Y);
		}

		private bool FindHighlightable(int x, int y, ref int pISeries, ref int pIPoint)
		{
			// Only XYPlot, Polar and Radar groups use the series hit-test in Series mode. Other
			// chart types use the point test even then, so a point index is set.
			if (_plotElement == PlotElementEnum.Series && IsLineChart)
				return ChartHitTester.HitTestSeries(_group, x, y, ref pISeries); 
			return ChartHitTester.HitTestPoint(_group, x, y, ref pISeries, ref pIPoint);
		}

		private bool IsLineChart
		{
			get 
			{
				return (_group.ChartType == Chart2DTypeEnum.XYPlot || _group.ChartType == Chart2DTypeEnum.Polar || 
						_group.ChartType == Chart2DTypeEnum.Radar);
			}
		}
	}
}
