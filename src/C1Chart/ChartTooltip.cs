// ChartTooltip contains properties and methods for managing ToolTip object for C1Chart.

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using C1.Util.Localization;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Shows a WinForms ToolTip over a C1Chart for the element under the pointer, on mouse move or
	/// on click depending on SelectAction. Chart mouse and click handlers are attached only through
	/// Enabled while a chart is assigned. The _cached* indexes remember which element's text is
	/// currently set, so the ShowTooltip event and template formatting run again only when the
	/// pointer reaches a different element or the ToolTip has become inactive.
	/// </summary>
	[TypeConverter(typeof(c1ChartTypeConverter))]
	public class ChartToolTip : IDisposable
	{
		/// <summary>
		/// Runs on the chart's NotifyReset and removes every handler this object put on the chart.
		/// The _chart reference itself is left in place.
		/// </summary>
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

		private bool _enabled = false;
		ToolTip _toolTip;
		private C1Chart _chart;
		/// <summary>
		/// Write-only. It moves just the NotifyReset subscription from the old chart to the new
		/// one. MouseMove and Click are attached later by Enabled through CheckState, not here.
		/// </summary>
		internal C1Chart chart 
		{
			set
			{
				if (_chart != value)
				{
					if (_chart != null)
						_chart.NotifyReset -= new EventHandler(this.OnChartReset);
					_chart = value;
					if (_chart != null)
						_chart.NotifyReset += new EventHandler(this.OnChartReset);
				}
			}
		}

		/// <summary>
		/// These values seed the ToolTip when Enabled creates it. From then on the delay properties
		/// read and write the ToolTip directly, and these fields keep their earlier values.
		/// </summary>
		private int	_automaticDelay = 500;
		private int	_autoPopDelay = 5000;
		private int	_initialDelay = 500;
		private int	_reshowDelay = 100;
		/// <summary>
		/// Index of the series, point, group or label whose text is currently set. -1 means none. A
		/// new hit that matches these indexes leaves the tooltip as it is.
		/// </summary>
		private int _cachedSeriesIndex = -1;
		private int _cachedPointIndex = -1;
		private int _cachedGroupIndex = -1;
		private int _cachedLabelIndex = -1;

		private SelectActionEnum	_selectAction;
		private PlotElementEnum		_plotElement;
		private NamedFormatter _fmtHelper;
		/// <summary>
		/// Region seen on the previous DoTooltip call. The header, footer and axis tooltips are set
		/// only when this differs from the current region.
		/// </summary>
		private ChartRegionEnum _regSaved;

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public ChartToolTip()
		{
		}

		/// <summary>
		/// Dispose method.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void Dispose()
		{
			if (_toolTip != null)
			{
				_toolTip.Dispose();
				_toolTip = null;
			}
		}

		[DefaultValue(SelectActionEnum.Hover)]
		[LocalizationText("Gets or sets the action associated with tooltip.")]
		public SelectActionEnum SelectAction
		{
			get
			{
				return _selectAction;
			}
			set
			{
				if (_selectAction != value)
				{
					_selectAction = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the plot element of the chart for which the tool tip is to be displayed.
		/// </summary>
		[DefaultValue(PlotElementEnum.Point)]
		[LocalizationText("Gets or sets the plot element.")]
		public PlotElementEnum PlotElement
		{
			get
			{
				return _plotElement;
			}
			set
			{
				if (_plotElement != value)
				{
					_plotElement = value;
				}
			}
		}

		[LocalizationText("Gets or sets a value indicating whether the tooltip is enabled.")]
		[DefaultValue(false)]
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				// Only a real change does anything. With no chart assigned, just the flag is
				// stored and no handlers are attached. With a chart, the ToolTip and formatter are
				// created on first use and CheckState adds or removes the handlers.
				if (value != _enabled)
				{					
					_enabled = value;
					if (_chart != null)
					{
						if(_toolTip == null)
						{
							_toolTip = new ToolTip();
							_toolTip.AutomaticDelay = _automaticDelay;
							_toolTip.AutoPopDelay = _autoPopDelay;
							_toolTip.InitialDelay = _initialDelay;
							_toolTip.ReshowDelay = _reshowDelay;
						}
						if (_fmtHelper == null)
							_fmtHelper = new NamedFormatter();

						CheckState();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the automatic delay for the tool tip.
		/// </summary>
		[LocalizationText("Gets or sets the automatic delay for the tooltip.")]
		[DefaultValue(500)]
		public int AutomaticDelay
		{
			get
			{
				// Before the ToolTip exists, this returns the stored value that will seed it. Once
				// it exists, the value comes from the ToolTip.
				if(_toolTip != null)
					return _toolTip.AutomaticDelay;
				return _automaticDelay;
			}
			set
			{
				if(_toolTip != null)
					_toolTip.AutomaticDelay = value;
				else
					_automaticDelay = value;
			}
		}

		/// <summary>
		/// Gets or sets the period of time a tool tip remains visible if the mouse pointer 
		/// is stationary within an area with specified tool tip text.
		/// </summary>
		[LocalizationText("Gets or sets the period of time the tooltip remains visible if the mouse pointer is stationary within an area with specified tooltip text.")]
		[DefaultValue(5000)]
		public int AutoPopDelay
		{
			get
			{
				if(_toolTip != null)
					return _toolTip.AutoPopDelay;
				return _autoPopDelay;
			}
			set
			{
				if(_toolTip != null)
					_toolTip.AutoPopDelay = value;
				else
					_autoPopDelay = value;
			}
		}

		/// <summary>
		/// Gets or sets the time that passes before the a tool tip appears.
		/// </summary>
		[LocalizationText("Gets or sets the time that passes before the tooltip appears.")]
		[DefaultValue(500)]
		public int InitialDelay
		{
			get
			{
				if(_toolTip != null)
					return _toolTip.InitialDelay;
				return _initialDelay;
			}
			set
			{
				if(_toolTip != null)
					_toolTip.InitialDelay = value;
				else
					_initialDelay = value;
			}
		}

		/// <summary>
		/// Gets or sets the length of time that must transpire before subsequent tool tip windows 
		/// appear as the mouse pointer moves from one tool tip to another.
		/// </summary>
		[LocalizationText("Gets or sets the length of time that must transpire before subsequent tooltip windows appear as the mouse pointer moves from one area to another.")]
		[DefaultValue(100)]
		public int ReshowDelay
		{
			get
			{
				if(_toolTip != null)
					return _toolTip.ReshowDelay;
				return _reshowDelay;
			}
			set
			{
				if(_toolTip != null)
					_toolTip.ReshowDelay = value;
				else
					_reshowDelay = value;
			}
		}

		/// <summary>
		/// Called only from Enabled after the value actually changed. Because of that, each add is
		/// matched by a later remove and a handler is never added twice.
		/// </summary>
		private void CheckState()
		{
			if (_enabled)
			{
				_chart.MouseMove += new MouseEventHandler(OnMouseMove);
				_chart.Click += new EventHandler(OnClick);
			}
			else
			{
				_chart.MouseMove -= new MouseEventHandler(OnMouseMove);
				_chart.Click -= new EventHandler(OnClick);
			}
		}

		private void OnClick(object sender, System.EventArgs e)
		{
			if (_selectAction != SelectActionEnum.Click)
				return;

			// Click carries no coordinates, so the current cursor position is converted to chart
			// client coordinates.
			Point pt = _chart.PointToClient(Control.MousePosition);
			DoTooltip(pt.X, pt.Y);
		}

		private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (_selectAction != SelectActionEnum.Hover)
				return;

			DoTooltip(e.X, e.Y);
		}

		/// <summary>
		/// Hit-tests one group and returns true when the group was hit, so DoTooltip does not test
		/// the other group. In Point mode a failed point test returns false without trying a series
		/// test. Any other PlotElement uses the series test, and the point index stays -1.
		/// </summary>
		private bool CheckGroup(ChartGroup g, int iGroup, int x, int y)
		{  
			int iSeries = -1;
			int iPoint = -1;
			if (_plotElement == PlotElementEnum.Point)
			{
				if (ChartHitTester.HitTestPoint(g, x, y, ref iSeries, ref iPoint))
				{
					// The !Active check forces the text to be set again for the same element when
					// the ToolTip is inactive.
					if (iSeries != _cachedSeriesIndex || iPoint != _cachedPointIndex || 
						iGroup != _cachedGroupIndex || !_toolTip.Active)
					{
						_cachedGroupIndex = iGroup;
						_cachedSeriesIndex = iSeries;
						_cachedPointIndex = iPoint;

						// A hit can report a negative series index. The text is then cleared, but
						// the group still counts as hit.
						if (iSeries >= 0)
						{
							ChartDataSeries cds = g.ChartData[iSeries];
							UpdateArgs(cds, iSeries, iPoint);
							// UpdateArgs must run first. It fills the named values that
							// FormatTemplate substitutes into the series' TooltipText.
							string ss = _fmtHelper.FormatTemplate(cds.TooltipText);
							SetTooltip(cds, ss, _cachedGroupIndex, _cachedSeriesIndex, _cachedPointIndex);
						}
						else
							ResetTooltip();
					}
					return true;
				}
			}
			else if (ChartHitTester.HitTestSeries(g, x, y, ref iSeries))
			{
				if (iSeries != _cachedSeriesIndex || iGroup != _cachedGroupIndex || !_toolTip.Active)
				{
					_cachedGroupIndex = iGroup;
					_cachedSeriesIndex = iSeries;
					_cachedPointIndex = -1;

					if (iSeries >= 0)
					{
						ChartDataSeries cds = g.ChartData[iSeries];
						UpdateArgs(cds, _cachedSeriesIndex);
						string ss = _fmtHelper.FormatTemplate(cds.TooltipText);
						SetTooltip(cds, ss, _cachedGroupIndex, _cachedSeriesIndex, _cachedPointIndex);
					}
					else
						ResetTooltip();
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// ShowTooltip is raised before the text is applied, so handlers can replace TooltipText on
		/// the event args. Whatever text the args hold afterwards is what the ToolTip shows.
		/// </summary>
		private void SetTooltip(object sender, string text)
		{
			ShowTooltipEventArgs e = new ShowTooltipEventArgs(text);
			_chart.RaiseShowTooltip(sender, e);
			_toolTip.SetToolTip(_chart, e.TooltipText);
		}

		private void SetTooltip(object sender, string text, int groupIndex, int seriesIndex, int pointIndex)
		{
			ShowTooltipEventArgs e = new ShowTooltipEventArgs(text, groupIndex, seriesIndex, pointIndex);
			_chart.RaiseShowTooltip(sender, e);
			_toolTip.SetToolTip(_chart, e.TooltipText);
		}

		/// <summary>
		/// Clears only the text. The cached indexes are reset by callers where they need it.
		/// </summary>
		private void ResetTooltip()
		{
			_toolTip.SetToolTip(_chart, "");
		}

		/// <summary>
		/// Chooses the tooltip by chart region. Any region other than ChartLabel resets
		/// _cachedLabelIndex. For example, moving from label 2 into the plot area and back to label
		/// 2 raises the label's tooltip again.
		/// </summary>
		private void DoTooltip(int x, int y)
		{
			ChartRegionEnum reg = _chart.ChartRegionFromCoord(x, y);
			if (reg != ChartRegionEnum.ChartLabel)
				_cachedLabelIndex = -1;
			if (reg == ChartRegionEnum.ChartLabel)
			{
				int iLabel = -1;
				if (_chart.ChartLabels.LabelFromCoord(x, y, ref iLabel))
				{
					if (iLabel != _cachedLabelIndex || !_toolTip.Active)
					{
						_cachedLabelIndex = iLabel;
						Label label = _chart.ChartLabels[iLabel];
						UpdateArgs(label);
						string ss = _fmtHelper.FormatTemplate(label.TooltipText);
						SetTooltip(label, ss);
					}
				}
				else
				{					
					_cachedLabelIndex = -1;
					ResetTooltip();
				}

			}
			else if (reg == ChartRegionEnum.PlotArea)
			{
				// Only groups 0 and 1 are tested, group 0 first. Where both groups would hit,
				// group 0 wins. If neither group hits, the text is cleared and all three cached
				// indexes go back to -1.
				ChartGroup cg0 = _chart.ChartGroups[0];
				ChartGroup cg1 = _chart.ChartGroups[1];
				if (!CheckGroup(cg0, 0, x, y) && !CheckGroup(cg1, 1, x, y))
				{
					ResetTooltip();
					_cachedGroupIndex = _cachedSeriesIndex = _cachedPointIndex = -1;
				}
			}
			else if (reg == ChartRegionEnum.Legend)
			{
				// Scans every group's legend entries and stops at the first rectangle that
				// contains the point. The early return skips the final assignment of _regSaved, so
				// it is saved here instead.
				for (int j = 0; j < _chart.ChartGroups.Count; j++)
				{
					ChartGroup cg = _chart.ChartGroups[j];
					for (int i = 0; i < cg.ChartData.SeriesList.Count; i++)
					{
						if (_chart.Legend.RectFromSeries(j, i).Contains(x, y))
						{
							if (_cachedSeriesIndex != i || _cachedGroupIndex != j || !_toolTip.Active)
							{
								_cachedGroupIndex = j;
								_cachedSeriesIndex = i;
								ChartDataSeries cds = cg.ChartData[i];
								// A series with an empty TooltipTextLegend falls back to the
								// legend's own tooltip.
								if (cds.TooltipTextLegend.Length > 0)
								{
									UpdateArgs(cds, i);
									string ss = _fmtHelper.FormatTemplate(cds.TooltipTextLegend);
									SetTooltip(_chart, ss, _cachedGroupIndex, _cachedSeriesIndex, -1);
								}
								else
									SetTooltip(_chart.Legend, _chart.Legend.TooltipText);
							}
							_regSaved = reg;
							return;
						}
					}
				}
				// The && binds before the ||. The legend tooltip is set on entering the legend
				// from another region, or on leaving a series entry while both cached indexes are
				// still set. The indexes are then reset, so further moves over blank legend space
				// set nothing.
				if (reg != _regSaved || _cachedGroupIndex != -1 && _cachedSeriesIndex != -1)
					SetTooltip(_chart.Legend, _chart.Legend.TooltipText);
				_cachedGroupIndex = _cachedSeriesIndex = -1;
			}
			else
			{
				// For the remaining regions the text is set once on entry. Moving within the
				// header raises ShowTooltip only the first time.
				if (_regSaved != reg)
				{
					_regSaved = reg;
					switch ( reg )
					{
						case ChartRegionEnum.Footer:
							SetTooltip(_chart.Footer, _chart.Footer.TooltipText);
							break;
						case ChartRegionEnum.Header:
							SetTooltip(_chart.Header, _chart.Header.TooltipText);
							break;
						case ChartRegionEnum.XAxis:
							SetTooltip(_chart.ChartArea.AxisX, _chart.ChartArea.AxisX.TooltipText);
							break;
						case ChartRegionEnum.YAxis:
							SetTooltip(_chart.ChartArea.AxisY, _chart.ChartArea.AxisY.TooltipText);
							break;
						case ChartRegionEnum.Y2Axis:
							SetTooltip(_chart.ChartArea.AxisY2, _chart.ChartArea.AxisY2.TooltipText);
							break;
						default:
							ResetTooltip();
							break;
					}
				}
			}
			_regSaved = reg;
		}

		private void UpdateArgs(ChartDataSeries cds, int iSeries)
		{
			// Clearing first stops point values such as #XVAL, left by an earlier point lookup,
			// from appearing in a series template.
			_fmtHelper.Clear();
			_fmtHelper["#TEXT"] = cds.Label;
			_fmtHelper["#ISERIES"] = iSeries;
		}

		private void UpdateArgs(ChartDataSeries cds, int iSeries, int iPoint)
		{
			_fmtHelper.Clear();
			_fmtHelper["#TEXT"] = cds.Label;
			_fmtHelper["#ISERIES"] = iSeries;
			_fmtHelper["#IPOINT"] = iPoint;
			// Each value array is checked on its own because the arrays can differ in length. A
			// value past an array's end leaves its key unset after the Clear.
			if (iPoint < cds.X.Length)
				_fmtHelper["#XVAL"] = cds.X[iPoint];
			if (iPoint < cds.Y.Length)
				_fmtHelper["#YVAL"] = cds.Y[iPoint];
			if (iPoint < cds.Y1.Length)
				_fmtHelper["#Y1VAL"] = cds.Y1[iPoint];
			if (iPoint < cds.Y2.Length)
				_fmtHelper["#Y2VAL"] = cds.Y2[iPoint];
			if (iPoint < cds.Y3.Length)
				_fmtHelper["#Y3VAL"] = cds.Y3[iPoint];
		}

		/// <summary>
		/// This overload does not call Clear, so keys such as #Y1VAL from an earlier series lookup
		/// stay in the formatter.
		/// </summary>
		private void UpdateArgs(Label label)
		{
			_fmtHelper["#TEXT"] = label.Text;
			_fmtHelper["#XVAL"] = label.AttachMethodData.X;
			_fmtHelper["#YVAL"] = label.AttachMethodData.Y;
			_fmtHelper["#ISERIES"] = label.AttachMethodData.SeriesIndex;
			_fmtHelper["#IPOINT"] = label.AttachMethodData.PointIndex;
		}

	}
}
