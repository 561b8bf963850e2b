/*
 * Draws the data series of a 2D chart group into its plot area as lines, splines, Bézier curves,
 * step lines, symbols, bubbles or extruded 3D ribbons. Draw sets the clip and axis ranges, then
 * stores a fresh ChartPlotContext on the group. For each series it picks a pen and gets the plot
 * points, which may be filtered, step-expanded, log-scaled or stacked. It splits them into
 * segments with ChartElementList and draws the segments and symbols, either at once or as visual
 * effects rendered together at the end. In 3D the segments are kept per series and painted as
 * ribbons in a second pass. Bubble sizes are scaled against a value range found across all series
 * before any series is drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;


namespace C1.Win.C1Chart
{
	/// <summary>
	/// Renderer for one chart group inside a plot area; the base ChartElement supplies the axes,
	/// plot area, chart and 3D painting helpers used here.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(C1.Win.C1ChartBase.c1ChartTypeConverter))]
	internal class Chart2DSeriesRenderer : ChartElement
	{
		/// <summary>
		/// Largest bubble-size value across all series, set by _calcBubbleMinMax; reset to 0 on
		/// every call.
		/// </summary>
		private double _maxValue;
		/// <summary>
		/// Smallest bubble-size value across all series; together with _maxValue it maps each
		/// bubble value onto 0..1 in _calcBubbleSize.
		/// </summary>
		private double _minValue;
		/// <summary>
		/// Span _maxValue - _minValue; it is assigned only when _calcBubbleMinMax finds a range,
		/// not reset with the other two.
		/// </summary>
		private double _deltaValue;


		public Chart2DSeriesRenderer(PlotRect chartArea, ChartGroup group) : base(chartArea, group)
		{

		}

		internal Chart2DTypeEnum GetChartType()
		{
			return ChartGroup.ChartType;
		}

		internal bool IsXYPlot()
		{
			return (GetChartType() == Chart2DTypeEnum.XYPlot);
		}

		internal bool IsBubble()
		{
			return (GetChartType() == Chart2DTypeEnum.Bubble);
		}

		internal bool IsStep()
		{
			return (GetChartType() == Chart2DTypeEnum.Step);
		}

		/// <summary>
		/// Bubble size limits are percentages of the plot area's smaller side (see
		/// _calcBubbleSize).
		/// </summary>
		internal double BubbleMaxSize()
		{
			return ChartGroup.Bubble.MaximumSize;
		}

		internal double BubbleMinSize()
		{
			return ChartGroup.Bubble.MinimumSize;
		}

		/// <summary>
		/// Span used by the diameter encoding in _calcBubbleSize, added on top of BubbleMinSize.
		/// </summary>
		internal double BubbleSizeDiff()
		{
			return ChartGroup.Bubble._bubSizeDiff;
		}

		// size values in %
		private int _calcBubbleSize(double size)
		{
			// Normalizes the value into 0..1 against the range from _calcBubbleMinMax, so the
			// smallest bubble value maps to 0 and the largest to 1.
			size -= _minValue;
			// A span of essentially zero means every bubble value is equal; such bubbles get the
			// midpoint 0.5 instead of a division by zero.
			if(_deltaValue < 1e-323)
				size = 0.5;
			else
				size /= _deltaValue;
			if(ChartGroup.Bubble.EncodingMethod == BubbleMethodEnum.Area)
			{
				// the area, not the diameter, grows evenly from the minimum to the maximum size
				double min = BubbleMinSize();
				double max = BubbleMaxSize();
				// Example: min 10, max 30 and t 0.5 give sqrt(100 + 800 * 0.5) = sqrt(500) ≈ 22.36
				// percent, not the 20 a linear diameter would give.
				size = Math.Sqrt(min * min + (max * max - min * min) * size);
			}
			else
			{
				// Diameter encoding: the diameter grows linearly, t * span + minimum, in percent.
				size *= BubbleSizeDiff();
				size += BubbleMinSize();
			}
			// The percentage is taken of the smaller plot-area side; for 400 x 300 pixels, 22.36 %
			// gives 22.36 * 3 ≈ 67 pixels after rounding.
			Size s = PlotArea.Size;
			double m;
			if(s.Width < s.Height)
				m = s.Width;
			else
				m = s.Height;
			size *= m / 100.0;
			return (int)Math.Round(size);
		}

		/// <summary>
		/// Same as InsertStepPointsWithIndexMap, with the index map discarded.
		/// </summary>
		internal static DataPoint[] InsertStepPoints(DataPoint[] data, ChartDataSeries series)
		{
			int[] indMap = null;
			return InsertStepPointsWithIndexMap(data, series, ref indMap);
		}

		/// <summary>
		/// Expands points for a step chart by inserting a corner (next X, current Y) between each
		/// pair, so n points become 2n - 1. Example: (1,5),(2,7),(3,4) becomes
		/// (1,5),(2,5),(2,7),(3,7),(3,4), with indMap 0,-1,1,-1,2. Under 2 points the input is
		/// returned unchanged and indMap is left as passed.
		/// </summary>
		internal static DataPoint[] InsertStepPointsWithIndexMap(DataPoint[] data, ChartDataSeries series, ref int[] indMap)
		{
			if(data == null || data.Length < 2)
				return data;
			int i, j;
			int holesInd = 0;
			int[] foldMap = null;
			// With ExcludeHoles, points with a hole in X or Y are dropped before expanding, and
			// foldMap keeps each kept point's original index.
			if(series.Display.Equals(SeriesDisplayEnum.ExcludeHoles))
			{
				for(i = 0; i < data.Length; i++)
				{
					if(series.IsHole(data[i].X) || series.IsHole(data[i].Y))
						holesInd++;
				}
				if(holesInd > 0)
				{
					// If fewer than two usable points remain, nothing is stepped and indMap is not
					// assigned.
					if(data.Length - holesInd < 2)
						return data; // only one no hole value - return dumb data
					DataPoint[] downData = new DataPoint[data.Length - holesInd];
					foldMap = new int[data.Length - holesInd];
					for(i = j = 0; i < data.Length; i++)
					{
						if(!series.IsHole(data[i].X) && !series.IsHole(data[i].Y))
						{
							foldMap[j] = i;
							downData[j++] = data[i];
						}
					}
					data = downData;
				}
			}
			DataPoint[] newData = new DataPoint[2 * data.Length - 1];
			indMap = new int[newData.Length];
			for(i = j = 0; i < data.Length - 1; i++)
			{
				// indMap gives the original series index of each real point, even after holes were
				// removed, and -1 for each inserted corner.
				indMap[j] = foldMap == null?i:foldMap[i];
				newData[j++] = data[i];
				indMap[j] = -1; // artificial point
				// When the current X is a hole, the corner gets the series hole value as Y, so the
				// line breaks there instead of drawing a horizontal run.
				if(series.IsHole(data[i].X))
					newData[j++] = new DataPoint(data[i+1].X,series._hole);
				else
					newData[j++] = new DataPoint(data[i+1].X,data[i].Y);
			}
			// The last real point has no corner after it, which is why the output length is 2n -
			// 1.
			indMap[j] = foldMap == null?data.Length - 1 :foldMap[data.Length - 1];
			newData[j] = data[data.Length - 1];
			return newData;
		}

		/// <summary>
		/// For bubble charts only, finds the range of bubble values over every series and stores it
		/// in the fields. It returns false for other chart types or when no point is free of holes;
		/// min and max are then left at 0.
		/// </summary>
		private bool _calcBubbleMinMax(ChartData chartData)
		{
			bool res = false;

			_maxValue = 0;
			_minValue = 0;
			if(!IsBubble())
				return res;

			double min = double.MaxValue;
			double max = double.MinValue;
			foreach(ChartDataSeries s in chartData.SeriesList)
			{
				double[,] vals = s.GetValues2D();
				int dim1 = vals.GetLength(0);
				int dim2 = vals.GetLength(1);
				// Values are indexed [row, point]; a point counts only if no row holds a hole.
				for(int j = 0; j < dim2; j++)
				{
					bool hole = false;
					for(int k = 0; k < dim1; k++)
					{
						if(chartData.IsHole(vals[k,j]))
						{
							hole = true;
							break;
						}
					}
					if(!hole)
					{
						// Row 2 is the value used for the bubble size.
						if(vals[2,j] > max)
							max = vals[2,j];
						if(vals[2,j] < min)
							min = vals[2,j];
					}
				}
			}
			if(min < double.MaxValue && max > double.MinValue)
			{
				_maxValue = max;
				_minValue = min;
				_deltaValue = _maxValue - _minValue;
				res = true;
			}
			return res;
		}

		/// <summary>
		/// Clears the group's plot context first, so a hidden plot area leaves no stale context
		/// behind.
		/// </summary>
		public override void Draw(Graphics g, System.Drawing.Rectangle clipRect)
		{
			ChartGroup._plotCache = null;
			if(PlotArea.Visible)
			{
				// Bubble charts are always drawn flat, even in a 3D view.
				bool threeD = PlotArea.view3D.Is3D && 
					!IsBubble() &&
					ChartGroup.Use3D;
				
				GraphicsState gs = g.Save();
				RectangleF rectF = PlotArea._rect;
				// The clip reaches 1.1 beyond the plot rectangle on both sides of the value
				// direction: Y normally, X when the chart is transposed.
				if(IsTransposed)
					rectF.Inflate(1.1f, 0f);
				else
					rectF.Inflate(0f, 1.1f);
				g.SetClip(rectF);
				ChartData chartData = ChartGroup.ChartData;
				ChartAxis axisX = GetAxes().AxisX();
				ChartAxis axisY;
				// DrawingOrder 0 plots against the primary Y axis; any other value plots against
				// Y2.
				if(ChartGroup.DrawingOrder == 0)
					axisY = GetAxes().AxisY();
				else
					axisY = GetAxes().AxisY2();

				bool logX = axisX.GetLogScale();
				bool logY = axisY.GetLogScale();
				double minX,maxX,minY,maxY;
				if(logX)
				{
					minX = axisX.ComputeLogValue(axisX.GetMinimum());
					maxX = axisX.ComputeLogValue(axisX.GetMaximum());
				}
				else
				{
					minX = axisX.GetMinimum();
					maxX = axisX.GetMaximum();
				}

				if(logY)
				{
					minY = axisY.ComputeLogValue(axisY.GetMinimum());
					maxY = axisY.ComputeLogValue(axisY.GetMaximum());
				}
				else
				{
					minY = axisY.GetMinimum();
					maxY = axisY.GetMaximum();
				}

				// The context is shared through ChartGroup._plotCache; it receives the scale, the
				// bubble extents, the stacked visible points and the 3D shapes built below.
				ChartPlotContext plotCache = new ChartPlotContext(PlotArea,ChartGroup);
				ChartGroup._plotCache = plotCache;
				double scaleX = axisX.GetScale();
				double scaleY = axisY.GetScale();
				double offsetX = axisX.GetOffset();
				double offsetY = axisY.GetOffset();
				plotCache.SetScale(IsTransposed,scaleX,scaleY,offsetX,offsetY);
				chartData.FunctionsList.Draw(g,false);

				chartData.TrendsList.Draw(g,ChartGroup,false);
				// Per-point style lookups are needed only when point styles exist or highlighting
				// is enabled; this also decides whether segment index lists are kept.
				bool checkSymbols = chartData.PointStylesList.Count > 0 || chartData.HighLight.Enabled;
				C1.Util.VisualEffects.EffectCollection rgm = HasVisualEffects?new C1.Util.VisualEffects.EffectCollection():null;
				// series drawing
				int k = chartData.SeriesList.Count;
				if(k > 0)
				{
					CoordinateMapper coord2D = CalcTransform(scaleX,scaleY,offsetX,offsetY,IsTransposed);
					int[][] indMap = null;
					// The per-series index map exists only for bubble charts with a valid range;
					// each slot is later filled with the pixel extents of that series' bubbles.
					if(_calcBubbleMinMax(chartData))
					{
						indMap = (int[][])Array.CreateInstance(typeof(int[]), k);
 						indMap.Initialize();
						plotCache._setIndMap(indMap);
					}
					// Stacking accumulator; bubble charts are never stacked.
					CurveFitter stackStor = null;
					if(ChartGroup.Stacked && !IsBubble())
						stackStor = new CurveFitter();
					int is3Dlen = chartData.SeriesList.Count;
					ChartElementList[] lines3D = null;
					// In 3D each series' segments are kept here by series position for the second
					// painting pass.
					if(threeD)
						lines3D = (ChartElementList[])Array.CreateInstance(typeof(ChartElementList),is3Dlen);
					// j is the series position; it is incremented before any skip, so it matches
					// SeriesList indices for point styles, lines3D and indMap.
					int j = -1;
					bool checkHoles = chartData._hasHoles();
					foreach(ChartDataSeries s in chartData.SeriesList)
					{
						// custom series draw
						bool customDraw = false;
						// In 2D a Draw handler that returns true suppresses the built-in lines and
						// symbols, but the points are still computed, stacked and tracked.
						if(!threeD && s.HasDraw)
							customDraw = s.RaiseDraw(new DrawSeriesEventArgs(s, g));
						j++;
						if(s.PointData.Length > 0)
						{							
							// Only Show and ExcludeHoles series are drawn; other display modes are
							// skipped.
							if(s.Display == SeriesDisplayEnum.Show || s.Display == SeriesDisplayEnum.ExcludeHoles)
							{
								FitTypeEnum curFitType = s.FitType;
								// A stacked series with a Bézier fit is not drawn at all.
								if(stackStor == null || curFitType != FitTypeEnum.Beziers)
								{
									Pen pen = null;
									bool newPenToDispose = true;
									// When true, lines are drawn segment by segment with explicit
									// clipping against the plot rectangle instead of as one
									// polyline.
									bool line3D = IsClipPossible(axisX,axisY,s);
									DrawDataSeriesEventArgs drawDataArgs = null;
									if(!threeD)
									{
										// The event's clip area is the series area widened by the
										// line thickness, or the whole plot bounds when that area
										// is empty.
										RectangleF clip = GetRectArea(s, double.NaN);
										if(clip.IsEmpty)
											clip = PlotBounds;
										else
											clip.Inflate((float)s.LineStyle.Thickness,(float)s.LineStyle.Thickness);
										drawDataArgs = new DrawDataSeriesEventArgs(PlotArea, j, clip);
										GetChart().OnDrawDataSeries(s, drawDataArgs);
										// Pen priority: the event's brush (new pen with the series
										// thickness), the event's pen (owned by the handler, so
										// never disposed here), the series' active point style,
										// then the series line style. In 3D no pen is made and no
										// 2D line is drawn.
										if(drawDataArgs.Brush != null)
											pen = new Pen(drawDataArgs.Brush, (float)s.LineStyle.Thickness);
										else if(drawDataArgs.Pen != null)
										{
											pen = drawDataArgs.Pen;
											newPenToDispose = false;
										}
										else
										{
											PointStyle psCustom = chartData.PointStylesList.GetActiveStyle(j);
											if(psCustom != null)
												pen = psCustom.LineStyle._createPen();
											else
												pen = s.LineStyle._createPen();
										}
									}
									C1.Win.C1ChartBase.SymbolRenderer symbol = null;
									Color clr;
									// Symbols are prepared only in 2D and only for a visible
									// shape; the outline is set only when an outline color is
									// given.
									if(s.SymbolStyle.Shape != SymbolShapeEnum.None && !threeD)
									{
										symbol = new C1.Win.C1ChartBase.SymbolRenderer(
											(C1.Win.C1ChartBase.SymbolShapeEnum)s.SymbolStyle.Shape,
											s.SymbolStyle.Color,s.SymbolStyle.Size,null);
										clr = s.SymbolStyle.OutlineColor;
										if(!clr.IsEmpty)
										{
											symbol.BorderColor = s.SymbolStyle.OutlineColor;
											symbol.BorderWidth = s.SymbolStyle.OutlineWidth;
										}
									}
									DataPoint[] plotData;

									// The plot filter is used only for unstacked 2D XY plots; the
									// point cache is reset when the data has holes.
									if(s.PlotFilterMethod != PlotFilterMethodEnum.None && IsXYPlot() && !threeD && !ChartGroup.Stacked)
									{
										if(checkHoles)
											s.ResetPointCache();
										plotData = s.RenderSeries(g,pen,plotCache);
									}
									else
										plotData = s.GetPoints();

									int[] curPtsInds = null;
									if(IsStep())
									{
										// Step expansion runs before log scaling and stacking, and
										// forces straight lines because step corners must stay
										// sharp; curPtsInds maps expanded points back to series
										// indices.
										plotData = InsertStepPointsWithIndexMap(plotData, s, ref curPtsInds);
										curFitType = FitTypeEnum.Line;
									}
									if(logX || logY)
									{
										// The stacked path only replaces values at or below zero,
										// because the stacked sums take their logarithms
										// (ApplyLogScale) after accumulation.
										if(stackStor == null)
											plotData = ApplyLogScale(plotData, chartData.Hole,axisX,axisY);
										else
											plotData = RemoveLogArtifacts(plotData, chartData.Hole,logX,logY);
									}

									// After RebuildSegments the list iterates as DataPoint[]
									// segments. With ExcludeHoles, holes are skipped instead of
									// breaking the line; the index lists map each segment point
									// back to its position.
									ChartElementList lineData = new ChartElementList(chartData.Hole, plotData);
									lineData.SetSkipNaN(s.Display == SeriesDisplayEnum.ExcludeHoles);
									lineData.SetIndexLists(IsBubble() || threeD?true:checkSymbols);
									// computing stacked values
									if(stackStor != null)
									{
										// This series' values and flags are added to the running
										// sums, and the stacked points replace the series' own
										// data for drawing.
										bool toGround = lineData.SkipNaN();
										lineData.SetSkipHidden(!toGround);
										lineData.SetFlagLists(true);
										lineData.RebuildSegments();
										stackStor.AddSeries(lineData.GetRow(0),
											curFitType == FitTypeEnum.Spline,
											lineData.GetFlags(0));
										// Once any stacked value is negative, splines give way to
										// straight lines.
										if(stackStor.HasNegatives())
											curFitType = FitTypeEnum.Line;
										if(logX || logY)
											plotData = ApplyLogScale(stackStor.GetStackedPoints(), chartData.Hole,axisX,axisY);
										else
											plotData = stackStor.GetStackedPoints();
										lineData = new ChartElementList(chartData.Hole, plotData);
										lineData.SetSkipNaN(toGround);
										lineData.SetIndexLists(IsBubble() || threeD?true:checkSymbols);
									}

									// Segments must be rebuilt after every change to the points
									// above.
									lineData.RebuildSegments();

									if(threeD)
									{
										lines3D[j] = lineData;
									}
									foreach(DataPoint[] drawData in lineData)
									{
										PointF[] P = null;
										if(!threeD && !customDraw)
										{
											P = coord2D.GetPoints(drawData);
											int np = P.Length;
											if(np > 1 && pen != null)
											{
												// A spline needs at least 3 points and a Bézier
												// curve at least 4; shorter segments fall back to a
												// straight polyline.
												bool thin = (curFitType == FitTypeEnum.Spline && np < 3)
													|| (curFitType == FitTypeEnum.Beziers && np < 4);

												if(curFitType == FitTypeEnum.Line || thin || line3D)
												{
													if(checkSymbols)
													{
														// The original indices of the segment's first and
														// last points limit the style lookup to styles
														// visible in that span; under step they go through
														// curPtsInds.
														int[] bkPointIndices = lineData.GetIndexes(drawData);
														PointStyle[] psa = null;
														if(curPtsInds != null)
															psa = chartData.PointStylesList.GetVisibleStyles(j,
																curPtsInds[bkPointIndices[0]],curPtsInds[bkPointIndices[bkPointIndices.Length-1]]);
														else
															psa = chartData.PointStylesList.GetVisibleStyles(j,
																bkPointIndices[0],bkPointIndices[bkPointIndices.Length-1]);
														// A series index of -1 makes _findPointStyleIndHeap
														// skip wired custom styles when none are wired.
														int serIndex = chartData.PointStylesList.wiredCount != 0?j:-1;
														if(line3D)
															_draw3DPolyline(g,pen,coord2D,serIndex, drawData, bkPointIndices,psa,curPtsInds);
														else if(psa != null)
															_drawPolylinePws(g,pen,serIndex, P,bkPointIndices,psa,curPtsInds);
														else if(rgm != null)
															rgm.Add(new FitLineEffect(pen.Color,P,EffectsPainter.ToPixels((float)s.LineStyle.Thickness),curFitType,rectF));
														else
															_drawPolyline(g,pen,P);
													}
													else if(line3D)
														_drawPolyline(g,pen,coord2D,drawData);
													else if(rgm != null)
													{
														rgm.Add(new FitLineEffect(pen.Color,P,EffectsPainter.ToPixels((float)s.LineStyle.Thickness),curFitType,rectF));
													}
													else
														_drawPolyline(g,pen,P);
												}
												else
												{
													if(curFitType == FitTypeEnum.Spline)
													{
														if(rgm != null)
															rgm.Add(new FitLineEffect(pen.Color,P,EffectsPainter.ToPixels((float)s.LineStyle.Thickness),curFitType,rectF));
														else
															_drawSplineCurve(g,pen,P);
													}
													else if(curFitType == FitTypeEnum.Beziers)
													{
														int Pcount = P.Length;
														// Bézier input must be 4 + 3k points. Example: 9
														// points give (5 / 3) * 3 + 4 = 7 curve points and 2
														// left over, which are drawn as straight lines.
														int bezCount = IntDivide(Pcount - 4, 3)*3 + 4;
														int linCount = Pcount - bezCount;
														if(bezCount>0)
														{
															PointF[] pp = (PointF[])Array.CreateInstance(typeof(PointF),bezCount);
															for(k = 0;k < bezCount;k++)
																pp[k] = P[k];
															if(rgm != null)
															{
																rgm.Add(new FitLineEffect(pen.Color,pp,EffectsPainter.ToPixels((float)s.LineStyle.Thickness),curFitType,rectF));
															}
															else
																g.DrawBeziers(pen,pp);
															if(linCount > 0)
															{
																// The straight tail starts at the last curve point
																// (index bezCount - 1) so it joins the curve, hence
																// linCount + 1 points.
																pp = (PointF[])Array.CreateInstance(typeof(PointF),linCount+1);
																int d = 0;
																for(k = bezCount - 1;k < Pcount;k++)
																{
																	pp[d] = P[k];
																	d++;
																}
																if(rgm != null)
																{
																	rgm.Add(new FitLineEffect(pen.Color,pp,EffectsPainter.ToPixels((float)s.LineStyle.Thickness),FitTypeEnum.Line,rectF));
																}
																else
																	g.DrawLines(pen,pp);
															}
														}
													}
												}
											}
											// k is reused as a loop counter below, after serving
											// the Bézier copy.
											k = 0;
											if(symbol != null)
											{
												if(IsBubble())
												{
													// bubble draw
													int[] vals = lineData.GetIndexes(drawData);
													double[] bubbleSizesF = null;
													if(s.Y1.Length > 0)
														bubbleSizesF = (double[])s.Y1.CopyDataOut(typeof(double));
													if(bubbleSizesF != null)
													{
														int[] pointIndices = null;
														if(indMap != null && indMap[j] != null)
															pointIndices = indMap[j];
														else
														{
															pointIndices = (int[])Array.CreateInstance(typeof(int), bubbleSizesF.Length);
															pointIndices.Initialize();
														}

														int it = 0;
														foreach(PointF pf in P)
														{
															k = vals[it];
															it++;
															if(k < bubbleSizesF.Length && !s.IsHole(bubbleSizesF[k]))
															{
																PointStyle ps = null;
																if(checkSymbols)
																	ps = chartData.PointStylesList.SelectStyle(j, k);
																// A matching point style with its own shape replaces
																// the series symbol for that bubble only and is
																// released right after use.
																if(ps != null && ps.SymbolStyle.Shape != SymbolShapeEnum.None)
																{
																	C1.Win.C1ChartBase.SymbolRenderer bubbleSymbol = new C1.Win.C1ChartBase.SymbolRenderer(
																		(C1.Win.C1ChartBase.SymbolShapeEnum)ps.SymbolStyle.Shape,
																		ps.SymbolStyle.Color,ps.SymbolStyle.Size,null);
																	clr = ps.SymbolStyle.OutlineColor;
																	if(!clr.IsEmpty)
																	{
																		bubbleSymbol.BorderColor = ps.SymbolStyle.OutlineColor;
																		bubbleSymbol.BorderWidth = ps.SymbolStyle.OutlineWidth;
																	}
																	bubbleSymbol.Size = _calcBubbleSize(bubbleSizesF[k]);
																	if(rgm != null)
																	{
																		rgm.Add(new SymbolEffect(bubbleSymbol.Color,pf,ps.SymbolStyle.Shape,bubbleSymbol.Size));
																	}
																	else
																		bubbleSymbol.DrawShape(g,pf);
																	// The pixel extent of each drawn bubble is recorded
																	// by series point index, for use through the plot
																	// context.
																	pointIndices[k] = bubbleSymbol.Extent;
																	bubbleSymbol.ReleaseResources();
																}
																else
																{
																	symbol.Size = _calcBubbleSize(bubbleSizesF[k]);
																	if(rgm != null)
																	{
																		rgm.Add(new SymbolEffect(symbol.Color,pf,s.SymbolStyle.Shape,symbol.Size));
																	}
																	else
																		symbol.DrawShape(g,pf);
																	pointIndices[k] = symbol.Extent;
																}
															}
														}
														if(indMap != null)
															indMap[j] = pointIndices;
													}
												}
												else
												{
													int n = P.Length;

													bool[] visualData = null;
													bool isSteppedInd = IsStep();
													if(stackStor != null)
														visualData = stackStor.GetVisibleFlags();
													int[] bkPointIndicesWOS = checkSymbols?lineData.GetIndexes(drawData):null;
													g.SetClip(GetAxes()._rect);
													k = 0;
													for(;k < n; k++)
													{
														bool drawSym = true;
														// Under step, odd positions are inserted corners and
														// get no symbol; stacked visibility flags, when
														// present, replace this decision.
														if(isSteppedInd && (k & 1) != 0)
															drawSym = false;
														if(visualData != null)
															drawSym = visualData[k];
														// A symbol is drawn only when its point lies inside
														// the axis limits, in log space for log axes.
														if(drawSym && drawData[k].X >= minX && drawData[k].X <= maxX &&
															drawData[k].Y >= minY && drawData[k].Y <= maxY)
														{
															PointStyle ps = null;
															if(checkSymbols)
															{
																if(isSteppedInd)
																{
																	// Without an index map, expanded position 2i is
																	// series point i, so halving recovers it; with a
																	// map, -1 marks a corner that selects no style.
																	int inds = bkPointIndicesWOS[k]/2;
																	if(curPtsInds != null)
																		inds = curPtsInds[bkPointIndicesWOS[k]];

																	if(inds != -1)
																		ps = chartData.PointStylesList.SelectStyle(j,inds);
																}
																else
																	ps = chartData.PointStylesList.SelectStyle(j, bkPointIndicesWOS[k]);
															}
															if(ps != null)
															{
																if(rgm != null)
																{
																	rgm.Add(new SymbolEffect(ps.SymbolStyle.Color,P[k],ps.SymbolStyle.Shape,EffectsPainter.ToPixels((float)ps.SymbolStyle.Size)));
																}
																else
																	ps.DrawSymbol(g, P[k]);
															}
															else
															{
																if(rgm != null)
																{
																	rgm.Add(new SymbolEffect(symbol.Color,P[k],s.SymbolStyle.Shape,EffectsPainter.ToPixels((float)symbol.Size)));
																}
																else
																	symbol.DrawShape(g, P[k]);
															}
														}
													}
													g.SetClip(rectF);
												}
											}
										}

										// if stacked -> update plotCache with the visible points
										if(stackStor != null)
										{
											int len = drawData.Length;
											bool[] VD = stackStor.GetVisibleFlags();
											for(k = 0; k < len; k++)
											{
												if(VD[k])
													((HighlightTracker)plotCache).Add(j,drawData[k]);
											}
										}
									}
									// Per-series resources are released here; a pen is disposed
									// only if it was created in this method.
									if(symbol != null)
									{
										symbol.ReleaseResources();
										symbol = null;
									}
									if(pen != null)
									{
										if(newPenToDispose)
											pen.Dispose();
									}
									if(drawDataArgs != null)
										drawDataArgs.Release();
								}
							}
						}
						// In 2D, PostDraw runs unless a custom draw took over; in 3D it runs in
						// the second pass.
						if(!threeD && !customDraw)
						{
							if(s.HasPostDraw)
								s.RaisePostDraw(new PostDrawSeriesEventArgs(s, g));
						}
					}
					// draws linesStorage in 3D
					if(threeD)
					{
						int plotCount3D = PlotArea.threeDPlotCount;
						int num3DGroups = PlotArea.view3D.Num3DGroups;
						int emptyGroups = 0;
						float dX = 0;
						float dY = 0;
						float totalBW = 0;
						float totalBH = 0;
						Pen outlinePen = null;
						SolidBrush pointBrush = null;
						int totalLength = 0; // the sum of the visual arrays lengths
						PrepareMap(minX,minY,maxX,maxY,coord2D);
						foreach(ChartDataSeries s in chartData.SeriesList)
						{
							if(s.Display != SeriesDisplayEnum.Exclude)
							{
								emptyGroups ++;
								totalLength += s.Length;
							}
						}
						// The shape list is sized by the total point count of the non-excluded
						// series.
						if(plotCache.Shapes == null)
							plotCache.Shapes = new ExtraShapeList(totalLength);
						dX = PlotArea.view3D.DeltaXG / emptyGroups;
						dY = PlotArea.view3D.DeltaYG / emptyGroups;
						// totalBW and totalBH offset this group's ribbons by the 3D groups that
						// come after it.
						totalBW = PlotArea.view3D.DeltaXG*(num3DGroups - plotCount3D);
						totalBH = PlotArea.view3D.DeltaYG*(num3DGroups - plotCount3D);
						if(HasBorders())
							outlinePen = new Pen(GetBorderColor());
						else
							outlinePen = new Pen(Color.Empty);
						pointBrush = new SolidBrush(Color.Empty);
						// When depth runs left or down, segments are reversed so the ribbons are
						// painted in a consistent order.
						bool rev = IsGoingLeftOrDown(-dX,-dY);
						int visCount = -1;
						for(j = 0; j < is3Dlen; j++)
						{
							int idx = j;
							// Stacked series are painted in reverse order, last series first.
							if(ChartGroup.Stacked)
								idx = is3Dlen -  j - 1;
							ChartDataSeries s = chartData.SeriesList[idx];
							// In 3D the Draw event is raised here; a handler returning true skips
							// the whole series, PostDraw included.
							if(!s.HasDraw || !s.RaiseDraw(new DrawSeriesEventArgs(s,g)))
							{
								if(s.Display != SeriesDisplayEnum.Exclude )
									visCount ++;
								if(lines3D[idx] != null)
								{
									Brush brush = null;
									pointBrush.Color = s.LineStyle.Color;
									DrawDataSeriesEventArgs drawDataArgs = 
										new DrawDataSeriesEventArgs(PlotArea, idx ,PlotBounds);
									GetChart().OnDrawDataSeries(s, drawDataArgs);
									// Fill priority: the event's brush, the active point style's
									// line color, then the series line color. The outline takes
									// the series color unless borders are on.
									if(drawDataArgs.Brush != null)
										brush = drawDataArgs.Brush;
									else
									{
										PointStyle ps = chartData.PointStylesList.GetActiveStyle(idx);
										if(ps != null)
											pointBrush.Color = ps.LineStyle.Color;
										brush = pointBrush;
									}

									if(!HasBorders())
										outlinePen.Color = s.LineStyle.Color;
									if(rev)
										lines3D[idx].Reverse();
									foreach(DataPoint[] P in lines3D[idx])
									{
										PointF[] pointPos = coord2D.GetPoints(P);
										int[] zOrder = lines3D[idx].GetIndexes(P);
										PaintASide(g,brush,outlinePen,pointPos, totalBW - dX*visCount,totalBH-dY*visCount,
											-dX,-dY,rev,idx,zOrder,plotCache.Shapes,false);
									}
									drawDataArgs.Release();
								}
								if(s.HasPostDraw)
									s.RaisePostDraw(new PostDrawSeriesEventArgs(s, g));
							}
						}
						// With visual effects on, every collected 3D shape becomes a path effect
						// filled with its series' fill alpha color.
						if(rgm != null)
						{
							foreach(SegmentEntry v in plotCache.Shapes)
							{
								Color areaClr = chartData.SeriesList[v.SeriesIndex].FillStyle.AlphaColor1;
								rgm.Add(new C1.Util.VisualEffects.PathEffect(areaClr, v.GetPath()));
							}
						}
						if(outlinePen != null)
							outlinePen.Dispose();
						if(pointBrush != null)
							pointBrush.Dispose();

						// Reversed after painting, so the shape list runs from the last painted
						// shape to the first.
						plotCache.Shapes.Reverse();
					}
					coord2D.Dispose();
				}
				if(rgm != null)
				{
					// All deferred effects are rendered at once, after the series and before the
					// foreground trends and functions.
					EffectsPainter.Render(g,rgm);
					rgm.Dispose();
				}
				chartData.TrendsList.Draw(g,ChartGroup,true);
				chartData.FunctionsList.Draw(g,true);
				// Restoring the saved state undoes every clip change made in this method.
				g.Restore(gs);
			}
		}

		/// <summary>
		/// Linear search returning the first style with the given point index, or -1.
		/// </summary>
		private int _findPointStyleInd(int pointIndex, PointStyle[] psa)
		{
			for(int i = 0; i < psa.Length; i++)
			{
				if(psa[i].PointIndex == pointIndex)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Custom, wired, line-styled point styles belonging to the series take priority; otherwise
		/// the first Index style whose point index matches is used. Returns -1 when nothing matches.
		/// </summary>
		private int _findPointStyleIndHeap(int plotSeriesIndex, int bkPointIndex, PointStyle[] psa)
		{
			int i = 0;
			if(psa == null || psa.Length == 0)
				return -1;

			// A negative series index skips the custom stage, leaving only the Index match.
			if(plotSeriesIndex >=0)
			{
				for(i = 0; i < psa.Length; i++)
				{
					if(psa[i].Selection == PointStyleSelectionEnum.Custom &&
						psa[i].LineStyle.Pattern != LinePatternEnum.None &&
						psa[i]._iswired && psa[i].IsSelectedAt(plotSeriesIndex, bkPointIndex))
						return i;
				}
			}
			for(i = 0; i < psa.Length; i++)
			{
				if(psa[i].Selection == PointStyleSelectionEnum.Index && psa[i].PointIndex == bkPointIndex)
					return i;
			}
			return -1;
		}


		/// <summary>
		/// Draws a polyline whose pen changes at styled points. A run of points builds up, and at
		/// each point with a matching style the run so far is drawn with the current pen. The run
		/// then restarts at that point with the style's color, width and dash. Example: a style at
		/// index 2 of points 0..4 draws 0-1-2 with the first pen and 2-3-4 with the style pen. The
		/// pen passed in is changed in place.
		/// </summary>
		private void _drawPolylinePws(Graphics g, Pen pen, int plotSeriesIndex, PointF[] P, int[] bkPointIndices, PointStyle[] psa, int[] curPtsInds)
		{
			if(psa != null)
			{
				ArrayList points = new ArrayList();
				for(int i = 0; i < P.Length; i++)
				{
					points.Add(P[i]);
					int psaInd = -1;
					// Under step, only real points can switch the style; without an index map no
					// switch happens.
					if(IsStep())
					{
						if(curPtsInds != null)
						{
							int pointInd = curPtsInds[bkPointIndices[i]];
							if(pointInd != -1)
								psaInd = _findPointStyleIndHeap(plotSeriesIndex, pointInd, psa);
						}
					}
					else
						psaInd = _findPointStyleIndHeap(plotSeriesIndex, bkPointIndices[i], psa);
					if(psaInd != -1)
					{
						if(psa[psaInd].Selection == PointStyleSelectionEnum.Custom)
						{
							PointStyle ps = psa[psaInd];
							// A custom style identical to the current pen would only split the
							// run, so it is ignored.
							if(pen.Color == ps.LineStyle.Color && 
								pen.Width == ps.LineStyle.Thickness && 
								(int)pen.DashStyle == (int)ps.LineStyle.Pattern)
								continue;
						}
						if(points.Count > 1)
						{
							PointF[] p = (PointF[])points.ToArray(typeof(PointF));
							_drawPolyline(g,pen,p);
							points.Clear();
							points.Add(P[i]);
						}
						pen.Color = psa[psaInd].LineStyle.Color;
						pen.Width = (float)psa[psaInd].LineStyle.Thickness;
						pen.DashStyle = (DashStyle)psa[psaInd].LineStyle.Pattern;
					}
				}
				if(points.Count > 1)
				{
					PointF[] p = (PointF[])points.ToArray(typeof(PointF));
					_drawPolyline(g, pen, p);
				}
			}
			else
				_drawPolyline(g,pen,P);
		}

		/// <summary>
		/// Transforms to pixels and draws the parts inside the plot rectangle; _getIntervalPoints
		/// returns them as start/end pairs, each drawn as its own line.
		/// </summary>
		private void _drawPolyline(Graphics g, Pen pen, CoordinateMapper coord2D, DataPoint[] P)
		{
			DataPoint[] lineData = coord2D.Transform(P);
			PointF[] pf = _getIntervalPoints(PlotArea._rect,lineData);
			if(pf != null)
			{
				for(int i = 0; i < pf.Length; i+=2)
					g.DrawLine(pen,pf[i],pf[i+1]);
			}
		}

		/// <summary>
		/// Draws each segment on its own, clipped to the plot rectangle, so that a style can change
		/// the pen per segment. A style found at a segment's start point applies to it and to later
		/// segments until another style matches. Nothing is drawn for fewer than 2 points.
		/// </summary>
		private void _draw3DPolyline(Graphics g, Pen pen, CoordinateMapper coord2D, int plotSeriesIndex, DataPoint[] P, int[] bkPointIndices, PointStyle[] psa, int[] curPtsInds)
		{
			if(P.Length <= 1)
				return;
			if(psa == null)
			{
				_drawPolyline(g,pen,coord2D,P);
				return;
			}
			DataPoint[] lineData = coord2D.Transform(P);
			Rectangle r = PlotArea._rect;
			for(int i = 0; i < lineData.Length - 1; i++)
			{
				int psaInd = -1;
				if(curPtsInds != null)
				{
					int pointInd = curPtsInds[bkPointIndices[i]];
					if(pointInd != -1)
						psaInd = _findPointStyleIndHeap(plotSeriesIndex, pointInd, psa);
				}
				else
					psaInd = _findPointStyleIndHeap(plotSeriesIndex, bkPointIndices[i], psa);
				if(psaInd != -1)
				{
					pen.Color = psa[psaInd].LineStyle.Color;
					pen.Width = (float)psa[psaInd].LineStyle.Thickness;
					pen.DashStyle = (DashStyle)psa[psaInd].LineStyle.Pattern;
				}
				DataPoint d1 = lineData[i];
				DataPoint d2 = lineData[i+1];
				double x1 = d1.X;
				double y1 = d1.Y;
				double x2 = d2.X;
				double y2 = d2.Y;
				// ClipLine trims the segment to the rectangle and returns false when nothing of it
				// lies inside.
				if(C1.Win.C1ChartBase.ChartMath.ClipLine(r,ref x1,ref y1,ref x2,ref y2))
					g.DrawLine(pen,(float)x1,(float)y1,(float)x2,(float)y2);
			}
		}
	}
}
