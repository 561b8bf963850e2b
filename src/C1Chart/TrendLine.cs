/*
 * Computes, draws and labels a trend line for one data series of a chart. Paint calls Calc, which
 * copies the series X values and the selected Y array and drops holes. Calc then asks a custom
 * implementation for points, builds a moving average, draws a flat minimum, maximum or average
 * line, or samples a fitted regression across the X range. The resulting pixel points are
 * optionally clipped to the plot area and drawn as lines or a curve. The regression calculator rc_
 * caches its fit: setters that change the type, term count, data array or series clear it, and
 * GetCoefficients, GetY and RegressionStatistics refit on demand. A companion converter offers
 * series indices in a property grid.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using C1.Win;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	#region TrendLine

	/// <summary>
	/// Represents a trend line on the chart.
	/// </summary>
	public sealed class TrendLine : global::ChartElement, iNotifyChanges, ICloneable
	{
		/// <summary>
		/// Owning collection; null while the trend line is detached, in which case _ds yields no
		/// series and NotifyChanges does nothing.
		/// </summary>
		internal TrendLinesCollection TLs
		{
			get
			{
				return TLs_;
			}
			set
			{
				TLs_ = value; 
			}
		}

		/// <summary>
		/// The copy gets a fresh, uncalculated rc_, no regression statistics, no custom trend line
		/// and no owner collection, so it must be added to a collection before it can resolve a
		/// series or paint.
		/// </summary>
		object ICloneable.Clone()
		{
			TrendLine tl = new TrendLine();
			tl.forecastBackward_ = forecastBackward_;
			tl.dataArray_ = dataArray_;
			tl.forecastForward_ = forecastForward_;
			tl.legendEntry_ = legendEntry_;
			if (this.lineStyle_ != null)
			{
				// The style is cloned and its notifier pointed at the copy, so style changes on
				// the copy report to the copy rather than to this instance.
				tl.lineStyle_ = (ChartLineStyle)((ICloneable)lineStyle_).Clone();
				tl.lineStyle_.SetNotifier(tl);
			}
			tl.plotLinesMethod_ = this.plotLinesMethod_;
			tl.plotNumPoints_ = plotNumPoints_;
			tl.numTerms_ = numTerms_;
			tl.plotOverData_ = plotOverData_;
			tl.period_ = period_;
			tl.seriesIndex_ = seriesIndex_;
			tl.text_ = text_;
			tl.trendLineType_ = trendLineType_;
			tl.visible_ = visible_;
			// The constructor always creates options_, so the copy's values are written into the
			// copy's own options object rather than shared.
			if (this.options_ != null)
			{
				if (tl.options_ == null)
					tl.options_ = new RegressionOptions(tl);
				tl.options_.NumTerms = this.options_.NumTerms;
				tl.options_.UseYIntercept = this.options_.UseYIntercept;
				tl.options_.YIntercept = this.options_.YIntercept;
			}
			
			return tl;
		}

		#region Public Members
		/// <summary>
		/// Gets or sets the object that implements ICustomTrendLine interface.
		/// </summary>
		[LocalizationText("Gets or sets the object that implements ICustomTrendLine interface."),
		 Browsable(false)]
		public ICustomTrendLine CustomTrendLine
		{
			get
			{
				return customTrendLine_;
			}
			set
			{
				// Notifies only when a different object is assigned; reassigning the same instance
				// is silent.
				if (this.customTrendLine_ != value)
				{
					this.customTrendLine_ = value;
					NotifyChanges();
				}
			}
		}
		#endregion

		#region Private Accessors

		/// <summary>
		/// Resolves the series by index in the owner's chart data each time it is read; null when
		/// detached or when the index is outside 0..count-1 (for example -1, which the converter
		/// offers).
		/// </summary>
		private ChartDataSeries _ds
		{
			get
			{
				if (TLs_ != null && seriesIndex_ >= 0 && seriesIndex_ < TLs_.ChartData.SeriesList.Count)
					return TLs_.ChartData[seriesIndex_];
				return null;
			}
		}

		/// <summary>
		/// Picks which Y array of the series feeds the trend; null when there is no series or
		/// dataArray_ is none of the four handled values.
		/// </summary>
		private ChartDataArray CDA
		{
			get
			{
				if (_ds != null)
				{
					switch (dataArray_)
					{
						case DataArrayEnum.Y:
							return _ds.Y;
						case DataArrayEnum.Y1:
							return _ds.Y1;
						case DataArrayEnum.Y2:
							return _ds.Y2;
						case DataArrayEnum.Y3:
							return _ds.Y3;
					}
				}
				return null;
			}
		}

		private ChartAxis AxisX
		{
			get
			{
				if (_ds != null)
					return _ds._group._chart._chartarea.AxisX();
				return null;
			}
		}

		/// <summary>
		/// Series in a group whose DrawingOrder is 0 are measured on the primary Y axis, those in
		/// any other group on the Y2 axis.
		/// </summary>
		private ChartAxis AxisY
		{
			get
			{
				if (_ds != null)
				{
					if (_ds._group.DrawingOrder == 0)
						return _ds._group._chart._chartarea.AxisY();
					return _ds._group._chart._chartarea.AxisY2();
				}
				return null;
			}
		}

		#endregion

		#region Dynamic Properties

		/// <summary>
		/// Distance in X data units subtracted from the series minimum X to start the line earlier;
		/// see GetMinXValue.
		/// </summary>
		private double forecastBackward_;

		/// <summary>
		/// Distance added to the series maximum X to extend the line; see GetMaxXValue.
		/// </summary>
		private double forecastForward_;

		/// <summary>
		/// Cast to RegressionCalculator.RegressionKind and used as an index into
		/// TrendTypesSNCollection, so its integer values must line up with both.
		/// </summary>
		private TrendLineTypeEnum trendLineType_;

		/// <summary>
		/// Holds the DataArray property value.
		/// </summary>
		private DataArrayEnum dataArray_ = DataArrayEnum.Y;

		/// <summary>
		/// Holds the SeriesIndex property value.
		/// </summary>
		private int seriesIndex_ = 0;

		/// <summary>
		/// When set, it replaces the built-in calculation, the points, GetY and the legend text.
		/// </summary>
		private ICustomTrendLine customTrendLine_;

		/// <summary>
		/// Filled by rc_.Calc when passed in; stays null until RegressionStatistics is first read.
		/// </summary>
		private RegressionStatistics regressionStatistics_;

		private RegressionOptions options_;

		private TrendLinesCollection TLs_;

		private PlotLinesMethodEnum plotLinesMethod_;

		/// <summary>
		/// Reused buffer for sampled regression curves; Calc returns this same array, so a later
		/// Calc overwrites points a caller still holds.
		/// </summary>
		private PointF[] plotPoints_;

		/// <summary>
		/// Passed to rc_ and also bounds which #COEFFn placeholders EnshureText looks for; with
		/// Polynom, 2 terms means a straight line.
		/// </summary>
		private int numTerms_ = 2;

		/// <summary>
		/// Moving average window size; the Period setter keeps it positive.
		/// </summary>
		private int period_ = 2;

		/// <summary>
		/// Holds the Text property value.
		/// </summary>
		private string text_ = "{#SHORTTRENDTYPE}.({#DSLABEL})";

		/// <summary>
		/// Holds the LegendEntry property value.
		/// </summary>
		private bool legendEntry_ = true;

		/// <summary>
		/// Sample count for curved regressions; the PlotNumPoints setter keeps it within 2..10000.
		/// </summary>
		private int plotNumPoints_ = 200;

		private bool plotOverData_ = true;

		private bool visible_ = true;

		private RegressionCalculator rc_ = new RegressionCalculator();

		/// <summary>
		/// Holds the LineStyle property value.
		/// </summary>
		private ChartLineStyle lineStyle_ = new ChartLineStyle();

		#endregion

		/// <summary>
		/// Initializes a new instance of the TrendLine class.
		/// </summary>
		public TrendLine()
		{
			// Options are bound to this instance and the default line style reports its changes
			// here.
			options_ = new RegressionOptions(this);
			lineStyle_.SetNotifier(this);
		}		

		/// <summary>
		/// Calculation of the trendline default color.
		/// </summary>
		internal void CalcDefaultColor()
		{
			// Leaves an explicitly set color alone and does nothing without a series.
			if (_ds == null) return;

			Color c = lineStyle_.Color;
			if (!c.IsEmpty)	return;

			// Takes the series line color when its line is drawn, otherwise the symbol color when
			// a symbol is drawn; a slightly darker shade keeps the trend distinguishable from the
			// data, and black is used when no visible color was found.
			Color sc = Color.Empty;
			if (_ds.LineStyle.Pattern != LinePatternEnum.None)
				sc = _ds.LineStyle.Color;
			else if (_ds.SymbolStyle.Shape != SymbolShapeEnum.None)
				sc = _ds.SymbolStyle.Color;
			if (!sc.IsEmpty && sc != Color.Transparent)
				lineStyle_.Color = ControlPaint.Dark(sc, 0.1f);
			else
				lineStyle_.Color = Color.Black;
		}

		#region Helper methods
		/// <summary>
		/// True when the trend is a straight line, so two endpoints are enough: a two-term
		/// polynomial, or a flat average, maximum or minimum line. A custom trend line never uses
		/// this path.
		/// </summary>
		bool NeedPoints()
		{
			if (customTrendLine_ != null) return false;
			if (
				((trendLineType_ == TrendLineTypeEnum.Polynom) && 
				(numTerms_ == 2)) ||
				(trendLineType_ == TrendLineTypeEnum.Average) ||
				(trendLineType_ == TrendLineTypeEnum.Maximum) ||
				(trendLineType_ == TrendLineTypeEnum.Minimum))
				return true;
			else
				return false;
		}
		/// <summary>
		/// True for every fitted type, i.e. anything except moving average, average, maximum and
		/// minimum, and never with a custom trend line; coefficients, statistics and GetY depend on
		/// it.
		/// </summary>
		bool NeedRegression()
		{
			if (customTrendLine_ != null) return false;
			if (
				(trendLineType_ != TrendLineTypeEnum.MovingAverage) &&
				(trendLineType_ != TrendLineTypeEnum.Average) &&
				(trendLineType_ != TrendLineTypeEnum.Maximum) &&
				(trendLineType_ != TrendLineTypeEnum.Minimum))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Example: series max X 10 with ForecastForward 5 gives 15, capped by an axis maximum of
		/// 12 to 12.
		/// </summary>
		double GetMaxXValue(ChartGroup g)
		{
			double maxx = _ds.cacheMaxX + forecastForward_;
			return Math.Min(maxx, g._chart.ChartArea.AxisX.Max);
		}
		/// <summary>
		/// Example: series min X 2 with ForecastBackward 3 gives -1, raised to an axis minimum of
		/// 0.
		/// </summary>
		double GetMinXValue(ChartGroup g)
		{
			double minx = _ds.cacheMinX - forecastBackward_;
			return Math.Max(minx, g._chart.ChartArea.AxisX.Min);
		}
		/// <summary>
		/// Uses the group's plot cache for the conversion when it is a ChartPlotContext; otherwise
		/// falls back to the group's conversion into whole-pixel integers.
		/// </summary>
		void SetPtClip(ChartGroup g, ref PointF R, double x, double y)
		{
			ChartPlotContext p = g._plotCache as ChartPlotContext;
			if (p != null)
			{
				R = p.GetClipPoint(x, y);
				return;
			}

			int ix = 0, iy = 0;
			g.DataCoordToCoord(x, y, ref ix, ref iy);
			R.X = ix;
			R.Y = iy;
		}
		/// <summary>
		/// Pairs values by index up to the shorter array and drops any pair where either value is a
		/// hole; an array is replaced only when its length changed. Example: x of 5, y of 4, no
		/// holes gives both length 4.
		/// </summary>
		void ProcessData(ref double[] x, ref double[] y)
		{
			int n = Math.Min(x.Length, y.Length);

			ChartDataSeries ds = _ds; 
			ArrayList newx = new ArrayList(n);
			ArrayList newy = new ArrayList(n);
			for (int i=0; i<n; i++)
			{
				if (!ds.IsHole(x[i]) && !ds.IsHole(y[i]))
				{
					newx.Add(x[i]);
					newy.Add(y[i]);
				}
			}
			if (newx.Count != x.Length)
			{
				x = new double[newx.Count];
				newx.CopyTo(x);
			}
			if (newy.Count != y.Length)
			{
				y = new double[newy.Count];
				newy.CopyTo(y);
			}
		}
		/// <summary>
		/// Needs more points than the period, otherwise returns null. Sorting x with y keeps pairs
		/// together so each window covers consecutive X values.
		/// </summary>
		PointF[] CalcMA(ChartGroup g, double[] x, double[] y)
		{
			if (x.Length <= this.period_) return null;

			Array.Sort(x, y);

			// Each point sits at the X of the last value in its window, with the mean of the
			// period Y values ending there. Example: period 3, y 1,2,3,4 gives 2 points, Y 2 and
			// 3.
			PointF[] R = new PointF[x.Length - period_ + 1];
			for (int i=0; i<R.Length; i++)
			{
				double newx = x[i + period_ - 1];
				double newy = y[i + period_ - 1];
				for (int n=1; n<period_; n++)
					newy += y[i + period_ - n - 1];
				newy /= period_;

				SetPtClip(g, ref R[i], newx, newy);
			}
			return R;
		}
		/// <summary>
		/// The custom object computes first and its results are then read back; null when either
		/// array is missing, has fewer than 2 values, or the lengths differ.
		/// </summary>
		internal PointF[] CalcCustom(double[] x, double[] y, ref bool clipByRect)
		{
			customTrendLine_.Calculate(this, x, y);
			double[] vx = customTrendLine_.GetXValues();
			double[] vy = customTrendLine_.GetYValues();
			if (vx == null || vy == null) return null;
			if (vx.Length < 2 || vx.Length != vy.Length) return null;
			PointF[] R = new PointF[vx.Length];
			// Bounds start at the axis extents and widen to every returned value; the clip helper
			// then decides whether Paint must clip the polyline to the plot rectangle.
			double minx = this.AxisX.GetMinimum();
			double maxx = this.AxisX.GetMaximum();
			double miny = this.AxisY.GetMinimum();
			double maxy = this.AxisY.GetMaximum();
			for (int i=0; i<R.Length; i++)
			{
				if (vx[i] > maxx) maxx = vx[i];
				if (vx[i] < minx) minx = vx[i];
				if (vy[i] > maxy) maxy = vy[i];
				if (vy[i] < miny) miny = vy[i];
				SetPtClip(_ds._group, ref R[i], vx[i], vy[i]);
			}
			clipByRect = TrendGeometry.CohenSutherlandLineClip(minx,  miny, maxx, maxy, AxisX, AxisY);
			return R;
		}
		/// <summary>
		/// Copies fresh data on every call, so Paint always reflects the current series values;
		/// returns null when either array is missing or empty.
		/// </summary>
		internal PointF[] Calc(ChartGroup g, ref bool clipByRect)
		{
			double[] x = (double[])_ds.X.CopyDataOut(typeof(double));
			double[] y = (double[])CDA.CopyDataOut(typeof(double));
			if (x == null || y == null || x.Length == 0 || y.Length == 0)
				return null;

			// Holes are removed before any branch, including the custom one.
			ProcessData(ref x, ref y);

			if (customTrendLine_ != null)
				return CalcCustom(x, y, ref clipByRect);

			switch (this.trendLineType_)
			{
				case TrendLineTypeEnum.MovingAverage:
					return CalcMA(g, x, y);
				case TrendLineTypeEnum.Minimum:
				case TrendLineTypeEnum.Maximum:
					// Minimum and maximum lines use the series MinY or MaxY and span the extended
					// X range from GetMinXValue to GetMaxXValue.
					double mvalue = (this.trendLineType_ == TrendLineTypeEnum.Minimum) ? _ds.MinY : _ds.MaxY;
					PointF[] PPP = new PointF[2];
					SetPtClip(g, ref PPP[0], GetMinXValue(g), mvalue);
					SetPtClip(g, ref PPP[1], GetMaxXValue(g), mvalue);
					return PPP;
				case TrendLineTypeEnum.Average:
					double ssum = 0;
					int ccount = 0; 
					// Averages the Y values; with no usable points it falls through and returns
					// null.
					for (int i=0; i<x.Length; i++)
					{
						if (!_ds.IsHole(x[i]) && !_ds.IsHole(y[i]))
						{
							ssum += y[i];
							++ccount;
						}
					}
					if (ccount > 0)
					{
						ssum /= ccount;
						PointF[] PP = new PointF[2];
						SetPtClip(g, ref PP[0], GetMinXValue(g), ssum);
						SetPtClip(g, ref PP[1], GetMaxXValue(g), ssum);
						return PP;
					}
					break;
				default:
					// Fitted types: a cached fit is reused because IsCalculated short-circuits
					// Calc, so rc_ is only refitted after ClearCalc or a failed fit.
					try
					{
						rc_.SetType((RegressionCalculator.RegressionKind)this.trendLineType_);
						rc_.SetNumTerms(this.numTerms_);
						if (rc_.IsCalculated() || rc_.Calc(x, y, regressionStatistics_))
						{
							// Straight lines get a fresh 2-point array; curves reuse plotPoints_
							// when its size still matches.
							int np = (NeedPoints()) ? 2 : this.plotNumPoints_;
							PointF[] P;
							if (np == 2)
								P = new PointF[np];
							else
							{
								if (plotPoints_ == null || plotPoints_.Length != np)
									plotPoints_ = new PointF[np];
								P = plotPoints_;
							}
							double xmax = GetMaxXValue(g);
							double xmin = GetMinXValue(g);
							// Example: X range 0..10 with 200 samples gives a step of 10/199, so
							// the last sample lands on 10.
							double step = (xmax - xmin)/(np - 1);

							// Logarithmic and power curves cannot be evaluated at x <= 0, so
							// sampling restarts at a positive X. Example: xmax 10, 200 samples
							// gives step 0.05 and samples 0.05..10.
							if (trendLineType_ == TrendLineTypeEnum.Logarithmic || 
								trendLineType_ == TrendLineTypeEnum.Power)
							{
								if (xmin <= 0.0)
								{
									step = xmax / np;
									xmin = step;
								}
							}

							double xval = xmin;
							// The Y bounds start from the series' own Y axis and widen to cover the
							// curve's values before the clip decision.
							double coordMinY = AxisY.GetMinimum();
							double coordMaxY = AxisY.GetMaximum();
							// The first sample is at xmin; each later one adds one step.
							for (int i=0; i<np; i++)
							{
								if (i != 0)
									xval += step;
								double yyy = rc_.Func(xval);
								if (yyy > coordMaxY) 
									coordMaxY = yyy;
								if (yyy < coordMinY)
									coordMinY = yyy;
								SetPtClip(g, ref P[i], xval, yyy);
							}

							// The adjusted xmin is used here too, so for shifted log and power
							// curves the clip bounds start at the first positive sample.
							clipByRect = TrendGeometry.CohenSutherlandLineClip(xmin, coordMinY, xmax, coordMaxY, 
								g._chart._chartarea.AxisX(), AxisY);
							return P;
						}
						else
							return null;
					}
					catch (OverflowException)
					{
						// An overflow or null reference during the fit or the evaluation ends with
						// null, so nothing is drawn for this pass.
						break;
					}
					catch (NullReferenceException)
					{
						break;
					}
			}
			return null;
		}
		/// <summary>
		/// Draws segment by segment and skips any segment touching a NaN coordinate, leaving a gap
		/// instead of losing the whole polyline.
		/// </summary>
		void PaintPart(Graphics g, Pen pen, PointF[] pts)
		{
			for (int i=0; i<pts.Length - 1; i++)
			{
				PointF p1 = pts[i];
				PointF p2 = pts[i+1];
				if (float.IsNaN(p1.X) || 
					float.IsNaN(p1.Y) ||
					float.IsNaN(p2.X) ||
					float.IsNaN(p2.Y))
				continue;

				g.DrawLine(pen, pts[i], pts[i+1]);
			}
		}
		/// <summary>
		/// Nothing is drawn without a group, a resolved series, computed points, or with a line
		/// pattern of None.
		/// </summary>
		internal void Paint(Graphics g, ChartGroup C) 
		{
			if (C == null || _ds == null) return;
			bool clipByRect = false;
			PointF[] points = this.Calc(C, ref clipByRect);
			if (points != null && lineStyle_.Pattern != LinePatternEnum.None)
			{
				Pen pen = new Pen(lineStyle_.Color, (float)lineStyle_.Thickness);
				// The pattern value is cast straight to DashStyle, so the two enums must share
				// numeric values.
				pen.DashStyle = (DashStyle)lineStyle_.Pattern;
				pen.LineJoin = LineJoin.Round;
				if (clipByRect)
				{
					// ClipLines returns an array of PointF[] pieces inside the plot rectangle,
					// each drawn as its own polyline or curve.
					Array pta = TrendGeometry.ClipLines(C._chart._chartarea.GetPlotArea()._rect, points);
					if (pta != null)
					{
						for (int i = 0; i<pta.Length; i++)
						{
							PointF[] pp = (PointF[])pta.GetValue(i);
							if (plotLinesMethod_ == PlotLinesMethodEnum.Splines)
								g.DrawCurve(pen, pp);
							else
							{
								// Only thin solid pens go through PaintPart, which tolerates NaN
								// points; other pens draw the whole polyline in one call.
								if (pen.Width == 1 && pen.DashStyle == DashStyle.Solid)
									PaintPart(g, pen, pp);
								else
									g.DrawLines(pen, pp);
							}
						}
					}
				}
				else
				{
					if (plotLinesMethod_ == PlotLinesMethodEnum.Splines)
						g.DrawCurve(pen, points);
					else
					{
						if (pen.Width == 1 && pen.DashStyle == DashStyle.Solid)
							PaintPart(g, pen, points);
						else
							g.DrawLines(pen, points);
					}
				}
				pen.Dispose();
			}
		}

		/// <summary>
		/// Forwards to the owning collection; a detached trend line notifies nobody.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void NotifyChanges()
		{
			if (this.TLs != null)
				this.TLs.NotifyChanges(); 
		}

		/// <summary>
		/// "#COEFFn" yields coefficient n, or an empty string when n is not a number, there are no
		/// coefficients, or n is past the end. A bare "#COEFF" falls through to the switch and also
		/// yields an empty string.
		/// </summary>
		private object GetFormatValue(string key)
		{
			if (key.StartsWith(CoefficientTermConstant))
			{
				string index = key.Substring(CoefficientTermConstant.Length);
				if (index.Length > 0)
				{
					try
					{
						int n = int.Parse(index);
						double[] coefs = GetCoefficients();
						if (coefs != null && n < coefs.Length)
							return coefs[n];
						return string.Empty;
					}
					catch (FormatException)
					{
						return string.Empty;
					}
				}
			}
			switch (key)
			{
				case "#DSLABEL":
					return _ds.Label;
				case "#TRENDTYPE":
					return this.trendLineType_.ToString();
				case "#SHORTTRENDTYPE":
					// Indexed by the enum's integer value; see TrendTypesSNCollection.
					return TrendTypesSNCollection[(int)trendLineType_];
				case "#NTERMS":
					return numTerms_.ToString();
				case "#PERIOD":
					return period_.ToString();
			}
			return string.Empty;
		}
		/// <summary>
		/// A custom trend line's text wins; an empty template gives an empty string, and without a
		/// series the raw template is returned.
		/// </summary>
		internal string EnshureText()
		{
			if (customTrendLine_ != null)
				return customTrendLine_.Text;
			if (text_ == null || text_.Length == 0)
				return string.Empty;
			if (_ds == null)
				return text_;

			// The first pass counts placeholders to size the argument array; the second replaces
			// each with its positional index for String.Format. Example:
			// "{#SHORTTRENDTYPE}.({#DSLABEL})" becomes "{1}.({0})", and with label "Sales" and
			// Polynom yields "Poly.(Sales)".
			string s = text_;
			int count = 0;
			foreach (string c in ValidFormatConstants)
			{
				if (s.IndexOf(c) != -1)
					count++;
			}
			for (int i = 0; i < numTerms_; i++)
			{
				if (s.IndexOf(CoefficientTermConstant + i.ToString()) != -1)
					count++;
			}
			// A formula counts only when a closing brace follows it.
			int start = s.IndexOf(FormulaConstant);
			if (start != -1 && s.IndexOf("}", start) != -1)
				count++;
			if (count == 0)
				return s;

			object[] args = new object[count];
			count = 0;
			foreach (string c in ValidFormatConstants)
			{
				if (s.IndexOf(c) != -1)
				{
					args[count] = GetFormatValue(c);
					s = s.Replace(c, count.ToString());
					count++;
				}
			}
			for (int i = 0; i < numTerms_; i++)
			{
				string c = CoefficientTermConstant + i.ToString();
				if (s.IndexOf(c) != -1)
				{
					args[count] = GetFormatValue(c);
					s = s.Replace(c, count.ToString());
					count++;
				}
			}
			try
			{
				start = s.IndexOf(FormulaConstant);
				if (start != -1)
				{
					int end = s.IndexOf("}", start);
					if (end != -1)
					{
						// The text between "#FORMULA" and the next brace is a numeric format
						// suffix. Example: "{#FORMULA:0.00}" passes ":0.00" to CoefficientTerm and
						// leaves "{n}" in the template.
						string format = s.Substring(start + FormulaConstant.Length, end - start - FormulaConstant.Length);
						args[count] = CoefficientTerm(format);
						s = s.Replace(FormulaConstant + format, count.ToString());
						count++;
					}
				}
				// Any format error or null reference while building the text falls back to the raw
				// template.
				s = String.Format(s, args);
			}
			catch (FormatException)
			{
				return text_;
			}
			catch (NullReferenceException)
			{
				return text_;
			}
			return s;
		}
		/// <summary>
		/// Builds a readable equation from the coefficients. Example: polynomial [1, -2, 0.5] with
		/// ":0.0" gives "1.0 - 2.0*x + 0.5*x^2". Types other than the five fitted cases return the
		/// type name.
		/// </summary>
		private string CoefficientTerm(string format)
		{
			double[] coefs = GetCoefficients();
			StringBuilder sb = new StringBuilder();
			string xcoef = "{0" + format + "}";
			switch (this.trendLineType_)
			{
				case TrendLineTypeEnum.Fourier:
					sb.AppendFormat(xcoef, coefs[0]);
					sb.Append(GetSignString(String.Format(xcoef, coefs[1])));
					sb.Append("cos(x)");
					if (coefs.Length > 2)
					{					
					sb.Append(GetSignString(String.Format(xcoef, coefs[2])));
					sb.Append("sin(x)");
					}
					// Fourier terms from index 3 alternate cosine and sine of growing multiples: 3
					// gives cos(2*x), 4 sin(2*x), 5 cos(3*x).
					for (int i = 3; i<coefs.Length; i++)
					{
						sb.Append(GetSignString(String.Format(xcoef, coefs[i])));
						int n = (i + 1) / 2;
						if ((i % 2) == 1)
							sb.AppendFormat("cos({0}*x)", n);
						else
							sb.AppendFormat("sin({0}*x)", n);
					}
					break;


				case TrendLineTypeEnum.Polynom:
					sb.AppendFormat(xcoef, coefs[0]);
					sb.Append(GetSignString(String.Format(xcoef, coefs[1])));
					sb.Append("*x");
					for (int i = 2; i<coefs.Length; i++)
					{
						sb.Append(GetSignString(String.Format(xcoef, coefs[i])));
						sb.Append("*x^");
						sb.Append(i);
					}
					break;

				case TrendLineTypeEnum.Logarithmic:
					sb.AppendFormat(xcoef, coefs[0]);
					sb.Append(" * ln(");
					sb.AppendFormat(xcoef, coefs[1]);
					sb.Append("*x)");
					break;

				case TrendLineTypeEnum.Exponent:
					sb.AppendFormat(xcoef, coefs[0]);
					sb.Append(" * exp(");
					sb.AppendFormat(xcoef, coefs[1]);
					sb.Append("*x)");
					break;

				case TrendLineTypeEnum.Power:
					sb.AppendFormat(xcoef, coefs[0]);
					sb.Append(" * x^");
					sb.AppendFormat(xcoef, coefs[1]);
					break;
				default:
					return trendLineType_.ToString();
			}
			return sb.ToString();
		}
		/// <summary>
		/// Turns a leading minus into a " - " separator and prefixes " + " otherwise, so signs read
		/// naturally between terms.
		/// </summary>
		string GetSignString(string value)
		{
			if (!value.StartsWith("-"))
				value = " + " + value;
			else
				value = " - " + value.Substring(1);
			return value;
		}
		/// <summary>
		/// Drops the cached fit so the next Calc, GetCoefficients or GetY refits with current
		/// settings.
		/// </summary>
		internal void ClearCalc()
		{
			rc_.Clear();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets type of trendline
		/// </summary>
		[DefaultValue(TrendLineTypeEnum.Polynom),
		 LocalizationText("Gets or sets type of trendline")]
		public TrendLineTypeEnum TrendLineType
		{
			get
			{
				return trendLineType_;
			}
			set
			{
				// Changing the type invalidates the fit, since the model kind differs.
				if (this.trendLineType_ != value)
				{
					this.trendLineType_ = value;
					ClearCalc();
					NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Gets or sets the number of terms in regression equation. Only for polynomial and fourier trends.
		/// </summary>
		[DefaultValue(2),
		 Browsable(false),
		 EditorBrowsable(EditorBrowsableState.Never),
		 LocalizationText("Gets or sets the number of terms in regression equation. Only for polynomial and fourier trends.")]
		public int NumTerms
		{
			get
			{
				return numTerms_;
			}
			set
			{
				// No range check and no equality test: every assignment clears the fit and
				// notifies.
				numTerms_ = value;
				ClearCalc();
				NotifyChanges();
			}
		}
		/// <summary>
		/// Gets or sets period for Moving Average trendline.
		/// </summary>
		[DefaultValue(2),
		 LocalizationText("Gets or sets period for Moving Average trendline.")]
		public int Period
		{
			get
			{
				return this.period_;
			}
			set
			{
				// Zero and negative periods are ignored, which keeps CalcMA's window sizes and its
				// division valid.
				if (this.period_ != value && value > 0)
				{
					this.period_ = value;
					NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Gets or sets the line style.
		/// </summary>
		[LocalizedCategory("Plot"),
		LocalizationText("Gets or sets the line style.")]
		public ChartLineStyle LineStyle
		{
			get
			{
				return lineStyle_;
			}
			set
			{
				// A newly assigned style is rewired so its changes notify this trend line.
				if (this.lineStyle_ != value)
				{
					this.lineStyle_ = value;
					if (this.lineStyle_ != null)
					{
						this.lineStyle_.SetNotifier(this);
					}
					NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Gets or sets how long the trendline extends comparing series data minimum.
		/// </summary>
		[DefaultValue(0.0),
		 LocalizedCategory("Plot"), 
		 LocalizationText("Gets or sets how long the trendline extends comparing series data minimum.")]
		public double ForecastBackward
		{
			get
			{
				return forecastBackward_;
			}
			set
			{
				if (this.forecastBackward_ != value)
				{
					this.forecastBackward_ = value;
					NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Gets or sets how long the trendline extends comparing series data maximum.
		/// </summary>
		[DefaultValue(0.0),
		 LocalizedCategory("Plot"), 
		 LocalizationText("Gets or sets how long the trendline extends comparing series data maximum.")]
		public double ForecastForward
		{
			get
			{
				return forecastForward_;
			}
			set
			{
				if (this.forecastForward_ != value)
				{
					this.forecastForward_ = value;
					NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Gets or sets whether the trendline is plotted over or behind data.
		/// </summary>
		[DefaultValue(true),
		 LocalizedCategory("Plot"), 
		 LocalizationText("Gets or sets whether the trendline is plotted over or behind data.")]
		public bool PlotOverData
		{
			get
			{
				return plotOverData_;
			}
			set
			{
				if (value != plotOverData_)
				{
					plotOverData_ = value;
					NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Gets or sets whether the trendline appears in the legend.
		/// </summary>
		[DefaultValue(true),
		 LocalizationText("Gets or sets whether the trendline appears in the legend.")]
		public bool LegendEntry
		{
			get
			{
				return legendEntry_;
			}
			set
			{
				if (legendEntry_ != value)
				{
					legendEntry_ = value;
					NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Gets or set the text that will be shown in legend.
		/// </summary>
		[
		DefaultValue(""),
		LocalizationText("Gets or sets the text that will be shown in legend.")
		]
		public string Text
		{
			get
			{
				// A custom trend line's text overrides the stored template.
				if (customTrendLine_ != null)
					return customTrendLine_.Text;
				return text_;
			}
			set
			{
				if (this.text_ != value)
				{
					this.text_ = value;
					NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Gets or sets the array of y values that is used for trendline.
		/// </summary>
		[DefaultValue(DataArrayEnum.Y),
		 LocalizationText("Gets or sets the array of y values that is used for trendline.")]
		public DataArrayEnum DataArray
		{
			get
			{
				return dataArray_;
			}
			set
			{
				if (this.dataArray_ != value)
				{
					this.dataArray_ = value;
					ClearCalc();
					NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Gets or sets the number of points of trendline plotting.
		/// </summary>
		[DefaultValue(200), 
		 LocalizedCategory("Plot"),
		 LocalizationText("Gets or sets the number of points of trendline plotting.")]
		public int PlotNumPoints
		{
			get
			{
				return plotNumPoints_;
			}
			set
			{
				// Values outside 2..10000 are ignored; the lower bound keeps the step divisor np -
				// 1 in Calc above zero.
				if ((this.plotNumPoints_ != value) && 
					(value > 1) &&
					(value <= 10000)
					)
				{
					this.plotNumPoints_ = value;
					NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Gets or sets the method of trendline plotting.
		/// </summary>
		[DefaultValue(PlotLinesMethodEnum.Lines),
		 LocalizedCategory("Plot"),
		 LocalizationText("Gets or sets the method of trendline plotting.")]
		public PlotLinesMethodEnum PlotLinesMethod
		{
			get
			{
				return this.plotLinesMethod_;
			}
			set
			{
				if (value != this.plotLinesMethod_)
				{
					this.plotLinesMethod_ = value;
					NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Gets or sets whether the trendline is visible.
		/// </summary>
		[DefaultValue(true),
		 LocalizedCategory("Plot"), 
		 LocalizationText("Gets or sets whether the trendline is visible.")]
		public bool Visible
		{
			get
			{
				return visible_;
			}
			set
			{
				if (value != visible_)
				{
					visible_ = value;
					NotifyChanges();
				}
			}
		}
		[Browsable(false), 
		 EditorBrowsable(EditorBrowsableState.Never),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Label
		{
			get
			{
				// Returns the template with placeholders filled in; the setter discards values.
				return EnshureText();
			}
			set
			{
			}
		}
		/// <summary>
		/// Gets or sets the data series index that is used for trendline plotting.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(SeriesIndexConverter))]
		[DefaultValue(0), LocalizationText("Gets or sets the data series index that is used for trendline plotting.")]
		public int SeriesIndex
		{
			get
			{
				return seriesIndex_;
			}
			set
			{
				// A new series means new data, so the fit is cleared.
				if (seriesIndex_ != value)
				{
					seriesIndex_ = value;
					ClearCalc();
					NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Read by SeriesIndexConverter through reflection under the name "SeriesIndex" + "Count",
		/// so renaming it empties the designer dropdown.
		/// </summary>
		internal int SeriesIndexCount 
		{
			get 
			{
				return TLs.ChartData.SeriesList.Count;
			}
		}
		/// <summary>
		/// Gets the data series label that is used for trendline plotting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		 LocalizationText("Gets the data series label that is used for trendline plotting.")]
		public string SeriesLabel
		{
			get
			{
				// Reports "none" when the index resolves to no series.
				var ds = _ds;
				if (ds != null)
					return ds.Label;
				else
					return "none";
			}
		}
		/// <summary>
		/// Gets the statistics information about regression.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizationText("Gets the statistics information about regression.")]
		public RegressionStatistics RegressionStatistics
		{
			get
			{
				// Null for non-fitted types. The first read allocates the statistics object and
				// forces a fit so it gets filled; later reads refit only when the calculator has
				// no valid fit. A failed fit returns null.
				if (NeedRegression())
				{
					if ((regressionStatistics_ == null) || (!rc_.IsCalculated()))
					{
						bool isCalced = false;
						if (regressionStatistics_ == null)
						{
							regressionStatistics_ = new RegressionStatistics();
							isCalced =  CalcRegress(true);
						}
						else
							isCalced = Recalculate();
						if (!isCalced)
							return null;
					}
					return regressionStatistics_;
				}
				else
					return null;
			}
		}
		/// <summary>
		/// Gets the options for regression calculation.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizationText("Gets the options for regression calculation.")]
		public RegressionOptions RegressionOptions
		{
			get
			{
				return options_;
			}
		}
		/// <summary>
		/// <para>Gets or set whether the trend line uses YIntercept property. 
		/// Only for polynomial trend line.</para>
		/// </summary>
		[DefaultValue(false),
		 Browsable(false),
		 EditorBrowsable(EditorBrowsableState.Never),
		 LocalizationText("Gets or set whether the trend line uses YIntercept property. Only for polynomial trend line.")]
		public bool UseYIntercept
		{
			get
			{
				// Stored in rc_ itself; it notifies only when the change leaves rc_ without a
				// valid fit and the type is a fitted one.
				return rc_.GetUseYIntercept();
			}
			set
			{
				rc_.SetUseYIntercept(value);
				if (NeedRegression())
				{
					if (!rc_.IsCalculated())
						NotifyChanges();
				}
			}
		}
		/// <summary>
		/// Gets or set the value at which trend line intercepts x=0 line. 
		/// Only for polynomial trend line.
		/// </summary>
		[Browsable(false),
		 EditorBrowsable(EditorBrowsableState.Never),
		 DefaultValue(0.0),
		 LocalizationText("Gets or set the value at which trend line intercepts x=0 line. Only for polynomial trend line.")]
		public double YIntercept
		{
			get
			{
				return rc_.GetYIntercept();
			}
			set
			{
				// Same behavior as UseYIntercept: the value lives in rc_, and notification depends
				// on the fit becoming invalid.
				rc_.SetYIntercept(value);
				if (NeedRegression())
				{
					if (!rc_.IsCalculated())
						NotifyChanges();
				}
			}
		}

		#endregion
		
		#region public methods
		/// <summary>
		/// Gets the array of coeffficients of trendline equation.
		/// </summary>
		[Browsable(false), 
		 LocalizationText("Gets the array of coeffficients of trendline equation.")]
		public double[] GetCoefficients()
		{
			// Null for non-fitted types; otherwise refits when needed and returns whatever rc_
			// holds, even after a failed fit.
			if (NeedRegression())
			{
				if (!rc_.IsCalculated())
					Recalculate();
				return rc_.GetCoefficients(); 
			}
			return null;
		}
		/// <summary>
		/// Calculates TrendLine value for given x value.
		/// </summary>
		/// <param name="x">X value that will be used to calculate TrendLine</param>
		/// <returns>Y value of trendline</returns>
		public double GetY(double x)
		{
			// A custom trend line answers first; non-fitted types return 0.
			if (customTrendLine_ != null)
				return customTrendLine_.GetY(x);
			if (NeedRegression())
			{
				if (!rc_.IsCalculated())
					Recalculate();
				return rc_.Func(x); 
			}
			return 0;
		}
		/// <summary>
		/// Gets the string representation of TrendLine.
		/// </summary>
		public override string ToString() 
		{
			// Falls back to the base text when there is no template.
			if (text_ != null && text_.Length > 0)
				return EnshureText();
			return base.ToString();
		}
		#endregion

		#region Helper methods
		/// <summary>
		/// Refits only when rc_ has no valid fit.
		/// </summary>
		internal bool Recalculate()
		{
			return CalcRegress(false);
		}
		/// <summary>
		/// Prepares data the same way Calc does, so statistics and coefficients match what is
		/// drawn. With forceRecalculation the fit reruns even when cached; the result reflects
		/// rc_'s state afterwards.
		/// </summary>
		internal bool CalcRegress(bool forceRecalculation)
		{
			if (_ds == null)
				return false;
			double[] x = (double[])_ds.X.CopyDataOut(typeof(double));
			double[] y = (double[])CDA.CopyDataOut(typeof(double));
			if (x == null || y == null || x.Length == 0 || y.Length == 0)
				return false;
			ProcessData(ref x, ref y);
			rc_.SetType((RegressionCalculator.RegressionKind)this.trendLineType_);
			rc_.SetNumTerms(this.numTerms_);
			if (
				!rc_.IsCalculated() || forceRecalculation
				)
				rc_.Calc(x, y, regressionStatistics_);
			return rc_.IsCalculated();
		}
		#endregion

		#region Fields
		
		/// <summary>
		/// Order matters: "#SHORTTRENDTYPE" must be replaced before "#TRENDTYPE", because the
		/// latter also matches inside the former.
		/// </summary>
		private static String[] ValidFormatConstants = 
							new String[5] 
							{
								"#DSLABEL", 
								"#SHORTTRENDTYPE", 
								"#TRENDTYPE", 
								"#NTERMS", 
								"#PERIOD" 
							};
		private static String CoefficientTermConstant = "#COEFF";
		private static String FormulaConstant = "#FORMULA";
		/// <summary>
		/// Looked up by the trend type's integer value, so the order of entries has to follow the
		/// enum declaration.
		/// </summary>
		private static string[] TrendTypesSNCollection = 
										new string[9]
										{
											"Poly", 
											"Expo", 
											"Ln", 
											"Pow", 
											"Fourier", 
											"MovAvg", 
											"Avg", 
											"Min", 
											"Max"
										};
		#endregion
	}

	#endregion

	#region SeriesIndexConverter
	/// <summary>
	/// Offers a fixed, exclusive list of series indices in a property grid.
	/// </summary>
	internal class SeriesIndexConverter : Int32Converter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext ctx)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext ctx)
		{
			return true;
		}

		/// <summary>
		/// Produces -1 through count-1. Example: 3 series gives -1, 0, 1, 2. Returns null when no
		/// count is available.
		/// </summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext ctx)
		{
			int count = GetPropertyCount(ctx);
			if (count > 0)
			{
				int[] array = new int[count + 1];
				for (int i=0; i<array.Length; i++)
					array[i] = i - 1;
				return new StandardValuesCollection(array);
			}
			return null;
		}
		
		/// <summary>
		/// Reads a non-public instance property named after the edited property plus "Count", for
		/// example SeriesIndexCount; 0 when there is no instance or no such property.
		/// </summary>
		private int GetPropertyCount(ITypeDescriptorContext ctx)
		{
			if (ctx.Instance != null)
			{
				string s = ctx.PropertyDescriptor.Name + "Count";
				System.Reflection.PropertyInfo pi = ctx.Instance.GetType().GetProperty(s, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				if (pi != null)
					return (int)pi.GetValue(ctx.Instance, null);
			}
			return 0;
		}
	}
	#endregion
}
