/*
 * Paints area-style chart groups on a Graphics context, in 2D or 3D, including histograms and
 * stacked or 100% stacked areas. Draw is the overridden entry point. It picks the axes, computes
 * the base value that areas close down to, stores a new ChartPlotContext on the chart group, and
 * then walks every series. Each series' points become ChartElementList segments after histogram
 * stepping, log scaling and stacking through a CurveFitter. In plain 2D each segment is closed
 * down to the base and filled right away. With 100% stacking or 3D, segments are kept in
 * aClosedPoints and painted in a later pass; the 3D pass builds side, base and end faces with
 * PaintASide and GetBarsPosForArea. The CreatePathWithoutOffsets overloads close figures back to
 * the base or the stacked baseline, and PlotPointSet records drawn segments in the cache. When
 * visual effects are on, paths are collected and rendered once at the end instead of being filled
 * directly.
 */
namespace C1.Win.C1Chart
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Collections;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using C1.Util;
    using C1.Util.VisualEffects;
    using C1.Win.C1ChartBase;

	/// <summary>
	/// Performs painting of Area chart.
	/// </summary>
	[TypeConverter(typeof(C1ChartBase.c1ChartTypeConverter))]
	internal class SeriesChartDrawer : ChartElement
	{
        public SeriesChartDrawer(PlotRect g, ChartGroup grp)
            : base(g, grp)
        {
        }

		internal Chart2DTypeEnum GetChartType()
		{
			return ChartGroup.ChartType;
		}

		internal bool IsHistogram()
		{
			return GetChartType() == Chart2DTypeEnum.Histogram;
		}

		/// <summary>
		/// Turns histogram data into drawable vertices. Null input or fewer than two points is
		/// returned unchanged. The frequency-graph display yields one point per bin; every other
		/// display yields a step outline.
		/// </summary>
		internal static DataPoint[] ToHistogramPoints(DataPoint[] coords, ChartDataSeries dataSeries)
		{
			if (coords == null || coords.Length < 2)
				return coords;
			DataPoint[] res = null;
			int c = 0, t = 0;
			if (dataSeries.Histogram.DisplayType.Equals(DisplayTypeEnum.FrequencyGraph))
			{
				// Frequency graph gives n-1 points, each at the midpoint of two neighbouring X
				// values and carrying the left point's Y. Example: (0,5),(2,7),(4,1) becomes
				// (1,5),(3,7).
				res = new DataPoint[coords.Length - 1];
				for (c = 0, t = 0; c < coords.Length - 1; c++)
				{
					double valY = 0.5 * (coords[c].X + coords[c + 1].X);
					res[t] = new DataPoint(valY, coords[c].Y);
					t++;
				}

			}
			else
			{
				// Step outline gives 2n-1 points: each point, then the next X at the same Y, and
				// finally the last point. Example: (0,5),(2,7),(4,1) becomes
				// (0,5),(2,5),(2,7),(4,7),(4,1).
				res = new DataPoint[coords.Length * 2 - 1];
				for (c = 0, t = 0; c < coords.Length - 1; c++)
				{
					res[t++] = coords[c];
					res[t++] = new DataPoint(coords[c + 1].X, coords[c].Y);
				}
				res[t] = coords[coords.Length - 1];
			}
			return res;
		}

		/// <summary>
		/// Create the path that represent the area below a series.
		/// </summary>
		/// <param name="path">The resulting <see cref="GraphicsPath"/></param>
		/// <param name="theMap"><see cref="CoordinateMapper"/> that transforms a point into screen.</param>
		/// <param name="clipCoords">The array of points (clipped) of the serie.</param>
		/// <param name="relatedVal">The horizontal or vertical position of the axis for the other dimension.</param>
		private void CreatePathWithoutOffsets(System.Drawing.Drawing2D.GraphicsPath path, CoordinateMapper theMap, PointF[] clipCoords, double relatedVal)
		{
			// Adds one separate closed segment per distinct screen X (screen Y when transposed),
			// running from the point straight to the base line at origin, which gives the divider
			// lines between bars. Consecutive points sharing a position, as step outlines produce
			// in pairs, add only one segment.
			PointF origin = theMap.GetPoint(new DataPoint(relatedVal, relatedVal));
			// Starting at float.MinValue keeps the first point from being treated as a repeat of a
			// previous position.
			float lastPos = float.MinValue;
			foreach (PointF p in clipCoords)
			{
				if (IsTransposed)
				{
					if (p.Y != lastPos)
					{
						lastPos = p.Y;
						origin.Y = p.Y;
						path.AddLine(p, origin); path.CloseFigure();
					}
				}
				else
				{
					if (p.X != lastPos)
					{
						lastPos = p.X;
						origin.X = p.X;
						path.AddLine(p, origin); path.CloseFigure();
					}
				}

			}
		}

		/// <summary>
		/// Draws a the given points.
		/// </summary>
		/// <param name="g">The <see cref="Graphics"/> context.</param>
		/// <param name="sPen">The <see cref="Pen"/> for fill the points.</param>
		/// <param name="clipCoords">The points of the series.</param>
		/// <param name="closeTheBottom">true if the series bottom must be closed.</param>
		/// <param name="closeTheLeft">true if the series left must be closed.</param>
		/// <param name="offsetX">The horizontal offset of the serie.</param>
		/// <param name="offsetY">The vertical offset of the serie.</param>
		private void DrawOutlineLines(Graphics g, Pen sPen, PointF[] clipCoords, bool closeTheBottom, bool closeTheLeft, float offsetX, float offsetY)
		{
			// When transposed the two flags trade places, so the flag that matches the value axis
			// decides which plot edge the lines start from: the bottom edge (top when it is set)
			// normally, or the left edge (right when it is set) when transposed.
			bool swapped = false;
			if (IsTransposed)
			{
				swapped = closeTheBottom;
				closeTheBottom = closeTheLeft;
				closeTheLeft = swapped;
				swapped = true;
			}

			float prevPos = float.MinValue;
			// Only one coordinate of defLeft is kept from this start value; the coordinate along
			// the category direction is overwritten for every new point.
			PointF defLeft = new PointF(closeTheBottom ? _coordRight : _coordLeft, closeTheLeft ? _coordTop : _coordBottom);
			PointF topRight = new PointF(defLeft.X + offsetX, defLeft.Y + offsetY);
			PointF bottomRight = PointF.Empty;

			foreach (PointF p in clipCoords)
			{
				if (swapped)
				{
					if (p.Y != prevPos)
					{
						prevPos = p.Y;
						// For each new position two lines are drawn: from the plot edge to its
						// offset copy, then from that copy to the offset data point. Together they
						// outline one step wall on the shifted face.
						bottomRight = new PointF(p.X + offsetX, p.Y + offsetY);
						// paint bottom line
						defLeft.Y = p.Y;
						topRight.Y = defLeft.Y + offsetY;
						g.DrawLine(sPen, defLeft, topRight);
						g.DrawLine(sPen, topRight, bottomRight);
					}
				}
				else
					if (p.X != prevPos)
					{
						prevPos = p.X;
						bottomRight = new PointF(p.X + offsetX, p.Y + offsetY);
						// paint bottom line
						defLeft.X = p.X;
						topRight.X = defLeft.X + offsetX;
						g.DrawLine(sPen, defLeft, topRight);
						g.DrawLine(sPen, topRight, bottomRight);
					}
			}
		}

		/// <summary>
		/// Create the path that represent the area below a line for all the series.
		/// </summary>
		/// <param name="path">The resulting <see cref="GraphicsPath"/></param>
		/// <param name="relatedVal">The horizontal or vertical position of the axis for the other dimension.</param>
		private void CreatePathWithoutOffsets(System.Drawing.Drawing2D.GraphicsPath path, double relatedVal, DataPoint[] points, CoordinateMapper theMap)
		{
			// Fewer than two points adds nothing. Otherwise three points are appended: the last
			// point, the point below it at relatedVal, and the point below the first X at
			// relatedVal. Example: points (1,4)..(5,2) with relatedVal 0 give (5,2),(5,0),(1,0),
			// and the caller's CloseFigure joins back to (1,4).
			if (points.Length > 1)
			{
				DataPoint[] closeCoords = new DataPoint[]{
															 new DataPoint(0, 0),
															 new DataPoint(0, relatedVal),
															 new DataPoint(0, relatedVal)
														 };

				closeCoords[0] = points[points.Length - 1];
				closeCoords[1].X = closeCoords[0].X;
				closeCoords[2].X = points[0].X;

				theMap.TransformPoints(closeCoords);
				path.AddLines(DataPoint.ToPointFArray(closeCoords));
			}
		}
		/// <summary>
		/// Create the path that represent the area below a line for all the series with a baseline.
		/// </summary>
		/// <param name="path">The resulting <see cref="GraphicsPath"/></param>
		/// <param name="baseline">The base to use.</param>
		/// <param name="relatedVal">The horizontal or vertical position.</param>
		private void CreatePathWithoutOffsets(System.Drawing.Drawing2D.GraphicsPath path, double relatedVal, DataPoint[] points, CurveFitter baseline, CoordinateMapper theMap)
		{
			// Without a baseline, or when it returns no points, this falls back to the plain
			// closure down to relatedVal.
			if (baseline == null)
			{
				CreatePathWithoutOffsets(path, relatedVal, points, theMap);
				return;
			}
			DataPoint[] bp = baseline.GetPoints();
			if (bp == null)
			{
				CreatePathWithoutOffsets(path, relatedVal, points, theMap);
			}
			else
			{
				int nP = points.Length;
				int nBP = bp.Length;

				// if we have to close something
				if (nP > 1 && points[nP - 1].X > bp[0].X) // closing baseline and series
				{
					DataPoint[] closeCoords = new DataPoint[] { 
																  new DataPoint(points[nP - 1].X, relatedVal),
																  new DataPoint(bp[0].X, relatedVal),
																  bp[0]
															  };

					theMap.TransformPoints(closeCoords);
					path.AddLines(DataPoint.ToPointFArray(closeCoords));
				}
				// draw baseline
				if (baseline.IsSpline)
					path.AddCurve(theMap.GetPoints(bp));
				else
					path.AddLines(theMap.GetPoints(bp));

				// if we have to close something
				if (nBP > 1 && points[0].X < bp[nBP - 1].X) // closing series and baseline
				{
					DataPoint[] closeCoords = new DataPoint[] { 
																  new DataPoint(bp[nBP - 1].X, relatedVal),
																  new DataPoint(points[0].X, relatedVal),
																  points[0]
															  };

					theMap.TransformPoints(closeCoords);
					path.AddLines(DataPoint.ToPointFArray(closeCoords));
				}
			}
		}

		/// <summary>
		/// Paint the <see cref="Chart2DTypeEnum.Area"/> chart on screen.
		/// </summary>
		/// <param name="g"><see cref="Graphics"/> context.</param>
		/// <param name="r">The <see cref="Rectangle"/> region to be painted.</param>
		public override void Draw(Graphics g, Rectangle r)
		{
			// The cache is cleared before the visibility test, so a hidden plot area leaves no
			// cache from an earlier paint.
			ChartGroup._plotCache = null;
			if (!PlotArea.Visible)
			{
				return;
			}
			// 3D drawing needs both the plot area's 3D view and this group's Use3D setting.
			bool is3D = PlotArea.view3D.Is3D && ChartGroup.Use3D;
			GraphicsState gs = g.Save();

			Rectangle clipRect = PlotArea._rect;
			// Inflating by one pixel keeps pixels lying exactly on the plot rectangle's edge
			// inside the clip.
			clipRect.Inflate(1, 1);
			g.SetClip(clipRect);

			ChartData cd = ChartGroup.ChartData;
			ChartAxis x, y;
			x = GetAxes().AxisX();
			// DrawingOrder 0 uses the primary Y axis; any other value uses the secondary Y axis.
			if (ChartGroup.DrawingOrder == 0)
			{
				y = GetAxes().AxisY();
			}
			else
			{
				y = GetAxes().AxisY2();
			}
			// relVal is the base value areas are closed to. It stays 0 when the Y range crosses or
			// touches zero; when both limits share a sign it becomes the minimum. Example: Y
			// 10..50 gives 10, -5..20 gives 0, and -20..-5 gives -20.
			double relVal = 0;
			if (Math.Sign(y.GetMinimum()) == Math.Sign(y.GetMaximum()))
			{
				relVal = y.GetMinimum();
			}
			bool isLogX = x.GetLogScale();
			bool isLogY = y.GetLogScale();
			// On a log Y axis a positive base is converted to log space, the same space the data
			// points are mapped in.
			if (isLogY && relVal > 0)
			{
				relVal = y.ComputeLogValue(relVal);
			}

			ChartPlotContext cache = new ChartPlotContext(PlotArea, ChartGroup);
			
			ChartGroup._plotCache = cache;
			// Despite their names, xMin/yMin hold the axis scales and xMax/yMax the offsets. The
			// same values feed the cache and CalcTransform.
			double xMin = x.GetScale();
			double yMin = y.GetScale();
			double xMax = x.GetOffset();
			double yMax = y.GetOffset();
			cache.SetScale(IsTransposed, xMin, yMin, xMax, yMax);

			// Functions and trends are drawn twice with false and true, once before the series and
			// once after them.
			cd.FunctionsList.Draw(g, false);

			int nSeries = cd.SeriesList.Count;
			if (nSeries > 0)
			{
				cd.TrendsList.Draw(g, ChartGroup, false);
				CoordinateMapper theMap = CalcTransform(xMin, yMin, xMax, yMax, IsTransposed);
				cache.Points = new ArrayList();
				CurveFitter baseline = null;
				// The CurveFitter accumulates the running stacked sums across series. It is only
				// used for stacked groups that are not histograms.
				if (ChartGroup.Stacked && !IsHistogram())
				{
					baseline = new CurveFitter();
				}

				int cSerieCurr = cd.SeriesList.Count;
				ChartElementList[] aClosedPoints = null;
				// 100% stacking needs every series' stacked values before any can be normalised,
				// and 3D draws in a separate order. In both cases the segments are kept in
				// aClosedPoints, indexed by series position.
				bool paintStacked100 = ChartGroup.Stacked && ChartGroup.Is100Percent && !IsHistogram();
				if (is3D || paintStacked100)
				{
					aClosedPoints = new ChartElementList[cSerieCurr];
				}
				int seriesIndex = -1;
				int i = 0;
				bool hasDrawSerie = GetChart().HasDrawDataSeries;
				EffectCollection effectGraph = HasVisualEffects ? new EffectCollection() : null;
				foreach (ChartDataSeries cds in cd.SeriesList)
				{
					bool handled = false;
					if (cds.HasDraw)
					{
						handled = cds.RaiseDraw(new DrawSeriesEventArgs(cds, g));
					}
					// canDraw means this series is filled during this loop. It is false for
					// deferred modes and when a Draw handler reported the series as handled.
					bool canDraw = !is3D && !paintStacked100 && !handled;
					bool clipPiece = IsClipPossible(x, y, cds);
					double xHigh = 0;
					double xLow = 0;
					double yHigh = 0;
					double yLow = 0;
					seriesIndex++;
					if (cds.PointData.Length > 0)
					{
						if (cds.Display == SeriesDisplayEnum.Show || cds.Display == SeriesDisplayEnum.ExcludeHoles)
						{
							FitTypeEnum ft = cds.FitType;
							// With stacking on, Bezier series are skipped entirely and add nothing
							// to the baseline.
							if (baseline == null || ft != FitTypeEnum.Beziers)
							{
								DataPoint[] coords = cds.GetPoints();
								if (IsHistogram())
								{
									coords = ToHistogramPoints(coords, cds);
									// Step-outline histograms are forced to straight lines so the
									// steps keep their corners.
									if (!cds.Histogram.DisplayType.Equals(DisplayTypeEnum.FrequencyGraph))
										ft = FitTypeEnum.Line;
								}

								if ((isLogX || isLogY))
								{
									// Unstacked series are mapped to log space here. Stacked
									// series only have their log artifacts removed, and log
									// mapping is applied after stacking.
									if (baseline == null)
										coords = ApplyLogScale(coords, cd.Hole, x, y);
									else
										coords = RemoveLogArtifacts(coords, cd.Hole, isLogX, isLogY);
								}
								ChartElementList theSerie = new ChartElementList(cd.Hole, coords);
								theSerie.SetSkipNaN(cds.Display == SeriesDisplayEnum.ExcludeHoles);
								bool closed;
								if (baseline != null)
								{
									// Hidden points are skipped before stacking. The SkipNaN
									// result is saved in closed and reused for the rebuilt stacked
									// list.
									theSerie.SetSkipHidden(true);
									theSerie.RebuildSegments();
									
									closed = theSerie.SkipNaN();
									// Only the first row of the rebuilt series is added to the
									// baseline. If the running baseline contains negative values,
									// the fit falls back to straight lines.
									baseline.AddSeries(theSerie.GetRow(0), ft == FitTypeEnum.Spline, null);
									if (baseline.HasNegatives())
										ft = FitTypeEnum.Line;

									// bottom axis is the base
									if (isLogX || isLogY)
									{
										coords = ApplyLogScale(baseline.GetStackedPoints(), relVal, x, y);
									}
									else
									{
										coords = baseline.GetStackedPoints();
									}
									theSerie = new ChartElementList(cd.Hole, coords);
									theSerie.SetSkipNaN(closed);
								}

								theSerie.RebuildSegments();

								if (is3D || paintStacked100)
								{
									aClosedPoints[seriesIndex] = theSerie;
								}
								// draw area
								Brush fill = null;
								DrawDataSeriesEventArgs drawFillEvent = null;
								if (canDraw)
								{
									// The fill rectangle is the series' own area, or the plot
									// bounds when that is empty. Non-line fits get 2 extra pixels
									// on each side.
									RectangleF rectArea = GetRectArea(cds, relVal);
									if (rectArea.IsEmpty)
										rectArea = PlotBounds;
									else if (cds.FitType != FitTypeEnum.Line)
										rectArea.Inflate(2, 2);
									// A DrawDataSeries handler may supply the brush; otherwise the
									// series FillStyle builds one for the rectangle.
									if (hasDrawSerie)
									{
										drawFillEvent = new DrawDataSeriesEventArgs(PlotArea, seriesIndex, rectArea);
										GetChart().OnDrawDataSeries(cds, drawFillEvent);
										if (drawFillEvent.Brush != null) fill = drawFillEvent.Brush;
									}
									if (fill == null)
										fill = cds.FillStyle.GetBrush(rectArea);
								}

								Pen pen = null;
								if (HasBorders())
								{
									pen = new Pen(this.GetBorderColor());
								}
								// linepos numbers this series' segments and becomes the PointIndex
								// of each recorded PlotPointSet.
								int linepos = 0;
								foreach (DataPoint[] clipCoords in theSerie)
								{
									double xFactor;
									int i1;
									if (clipPiece)
									{
										// The limits start at zero for every series, so they are
										// computed on its first segment. Each range is widened by
										// 10000 times its span on both sides. Example: X 0..10
										// gives clamping limits -100000..100010.
										if (xLow == xHigh && yLow == yHigh)
										{
											xLow = x.GetMinimum();
											xHigh = x.GetMaximum();
											if (isLogX)
											{
												xHigh = x.ComputeLogValue(xHigh);
												xLow = x.ComputeLogValue(xLow);
											}
											xFactor = (xHigh - xLow) * 10000.0;
											xLow -= xFactor;
											xHigh += xFactor;

											yLow = y.GetMinimum();
											yHigh = y.GetMaximum();
											if (isLogY)
											{
												yHigh = y.ComputeLogValue(yHigh);
												yLow = y.ComputeLogValue(yLow);
											}
											xFactor = (yHigh - yLow) * 10000.0;
											yLow -= xFactor;
											yHigh += xFactor;
										}
										// Coordinates are clamped in place. Y is left alone for
										// 100% stacking because those values are divided by their
										// totals afterwards.
										for (i1 = 0; i1 < clipCoords.Length; i1++)
										{
											if (clipCoords[i1].X > xHigh)
												clipCoords[i1].X = xHigh;
											else
												if (clipCoords[i1].X < xLow)
													clipCoords[i1].X = xLow;
											if (!paintStacked100)
											{
												if (clipCoords[i1].Y > yHigh)
													clipCoords[i1].Y = yHigh;
												else
													if (clipCoords[i1].Y < yLow)
														clipCoords[i1].Y = yLow;
											}
										}
									}
									if (canDraw)
									{
										int id = ChartGroup.ChartData.SeriesList.IndexOf(cds);
										// The segment is recorded in the cache under the series'
										// list index. This constructor appends one extra zero slot
										// after the points.
										PlotPointSet c = new PlotPointSet(id, linepos, clipCoords);
										cache.Points.Add(c);
										++linepos;
									}

									PointF[] aCoords = theMap.GetPoints(clipCoords);
									int len = aCoords.Length;

									// A figure needs at least two screen points; single-point
									// segments are recorded but not painted.
									if (len > 1)
									{
										if (canDraw)
										{
											GraphicsPath path = new GraphicsPath();

											// otherwise, to find the curve we need at least 3
											bool splineFallback = (ft == FitTypeEnum.Spline) && (len < 3) || (ft == FitTypeEnum.Beziers) && (len < 4);

											if (ft == FitTypeEnum.Line || splineFallback)
											{
												path.StartFigure();
												path.AddLines(aCoords);
												CreatePathWithoutOffsets(path, relVal, clipCoords, baseline, theMap);
												path.CloseFigure();
											}
											else
												if (ft == FitTypeEnum.Spline)
												{
													path.StartFigure();
													path.AddCurve(aCoords);
													CreatePathWithoutOffsets(path, relVal, clipCoords, baseline, theMap);
													path.CloseFigure();
												}
												else
													if (ft == FitTypeEnum.Beziers)
													{
														// AddBeziers needs 3k+1 points, so the largest count
														// of the form 3k+4 not above len is used and the
														// rest become lines. Example: len 9 gives ncurves 1
														// and arr 7; Beziers use points 0..6, and lines run
														// through points 6..8.
														int ncurves = IntDivide(len - 4, 3);
														int arr = ncurves * 3 + 4;
														int lineItemCount = len - arr;
														if (arr > 0)
														{
															path.StartFigure();
															PointF[] lpts = new PointF[arr];
															for (i = 0; i < arr; i++)
															{
																lpts[i] = aCoords[i];
															}
															path.AddBeziers(lpts);
															if (lineItemCount > 0)
															{
																lpts = new PointF[lineItemCount + 1];
																int lp = 0;
																for (i = -1 + arr; i < len; i++)
																{
																	lpts[lp] = aCoords[i];
																	lp++;
																}
																path.AddLines(lpts);
															}
															// Bezier series never reach this point with a
															// baseline, so the plain closure to relVal is used.
															CreatePathWithoutOffsets(path, relVal, clipCoords, theMap);
															path.CloseFigure();
														}
													}

											// Bar dividers are only added for step histograms with
											// borders on and no visual effects.
											if (effectGraph == null && IsHistogram() && pen != null &&
												cds.Histogram.DisplayType.Equals(DisplayTypeEnum.Histogram))
											{
												CreatePathWithoutOffsets(path, theMap, aCoords, relVal);
											}

											if (effectGraph != null)
											{
												// With effects, the path and the current clip go to
												// the collection, and the path is not disposed here.
												PathEffect sg = new PathEffect(cds.FillStyle.AlphaColor1, path);
												sg.Clip = g.Clip;
												effectGraph.Add(sg);
											}
											else
											{
												if (fill != null)
													g.FillPath(fill, path);
												if (pen != null)
													g.DrawPath(pen, path);
												path.Dispose();
											}
										}
										if (baseline != null)
										{
											// ToClose is indexed up to len, one entry per mapped
											// point; the marked points are recorded at their
											// stacked values for hit tests.
											bool[] toClose = baseline.GetVisibleFlags();
											// Each mapped point whose flag is set is added to the
											// cache as a highlight point for this series.
											for (i = 0; i < len; i++)
											{
												if (toClose[i])
													((HighlightTracker)cache).Add(seriesIndex, clipCoords[i]);
											}
										}
									}
								}
								if (pen != null)
								{
									pen.Dispose();
								}
								if (drawFillEvent != null)
									drawFillEvent.Release();
							}
						}
					}
					// Deferred series get their PostDraw event in the later 100% or 3D pass
					// instead.
					if (canDraw && cds.HasPostDraw)
					{
						cds.RaisePostDraw(new PostDrawSeriesEventArgs(cds, g));
					}
				}

				// This normalisation pass walks series from last to first. The first non-null one,
				// the top of the stack, supplies each point's total into factor and has its Y set
				// to 1. Each lower series is divided by those totals. Example: values 2,3,5 stack
				// to 2,5,10 and become 0.2,0.5,1.
				if (paintStacked100)
				{
					double[] factor = null;
					Pen pen = null;
					if (HasBorders())
					{
						pen = new Pen(this.GetBorderColor());
					}
					for (int i1 = cSerieCurr - 1; i1 >= 0; i1--)
					{
						if (aClosedPoints[i1] != null)
						{
							int coordCount = 0;

							if (factor == null)
							{
								foreach (DataPoint[] clipCoords in aClosedPoints[i1])
									coordCount += clipCoords.Length;
								factor = new double[coordCount];
								coordCount = 0;
								foreach (DataPoint[] clipCoords in aClosedPoints[i1])
								{
									for (i = 0; i < clipCoords.Length; i++)
									{
										factor[coordCount++] = clipCoords[i].Y;
										clipCoords[i].Y = 1.0;
									}
								}
							}
							else
							{
								foreach (DataPoint[] clipCoords in aClosedPoints[i1])
								{
									for (i = 0; i < clipCoords.Length; i++)
									{
										// Points are paired with totals by their running position
										// across segments. Points past the top series' count, and
										// points whose total is 0, are left unchanged.
										if (coordCount < factor.Length)
										{
											if (factor[coordCount] != 0)
												clipCoords[i].Y /= factor[coordCount];
											coordCount++;
										}
									}
								}
							}
						}
					}
					if (!is3D)
					{
						int cserie = 0;
						// Painting runs from the top series down, so each lower area, which also
						// reaches relVal, is drawn over the larger ones above it.
						for (int i1 = cSerieCurr - 1; i1 >= 0; i1--)
						{
							if (aClosedPoints[i1] != null)
							{
								ChartDataSeries ser = cd[i1];
								if (!ser.HasDraw || !ser.RaiseDraw(new DrawSeriesEventArgs(ser, g)))
								{
									Brush fill = null;
									DrawDataSeriesEventArgs drawFillEvent = null;
									if (hasDrawSerie)
									{
										drawFillEvent = new DrawDataSeriesEventArgs(PlotArea, i1, PlotBounds);
										GetChart().OnDrawDataSeries(cd[i1], drawFillEvent);
										if (drawFillEvent.Brush != null) fill = drawFillEvent.Brush;
									}
									if (fill == null)
										fill = cd[i1].FillStyle.GetBrush(PlotBounds);

									FitTypeEnum ft = cd[i1].FitType;
									foreach (DataPoint[] clipCoords in aClosedPoints[i1])
									{
										PlotPointSet c = new PlotPointSet(i1, cserie, clipCoords);
										cache.Points.Add(c);
										cserie++;
										PointF[] aCoords = theMap.GetPoints(clipCoords);
										if (aCoords.Length > 1)
										{
											GraphicsPath gpath = new GraphicsPath();
											// Lines, and any segment under four points, use
											// straight edges; splines use a curve. Other fit types
											// add no figure to gpath.
											if (ft == FitTypeEnum.Line || aCoords.Length < 4)
											{
												gpath.StartFigure();
												gpath.AddLines(aCoords);
												// A null baseline gives the plain closure to relVal,
												// since the normalised values already contain the
												// stacking.
												CreatePathWithoutOffsets(gpath, relVal, clipCoords, null, theMap);
												gpath.CloseFigure();
											}
											else if (ft == FitTypeEnum.Spline)
											{
												gpath.StartFigure();
												gpath.AddCurve(aCoords);
												CreatePathWithoutOffsets(gpath, relVal, clipCoords, null, theMap);
												gpath.CloseFigure();
											}
										
											if (effectGraph != null)
											{
												PathEffect sg = new PathEffect(cd.SeriesList[i1].FillStyle.AlphaColor1, gpath);
												sg.Clip = g.Clip;
												effectGraph.Add(sg);
											}
											else
											{
												if (fill != null)
													g.FillPath(fill, gpath);
												if (pen != null)
													g.DrawPath(pen, gpath);
												gpath.Dispose();
											}
										}
									}
									if (drawFillEvent != null)
										drawFillEvent.Release();
									if (cd.SeriesList[i1].HasPostDraw)
									{
										cd.SeriesList[i1].RaisePostDraw(new PostDrawSeriesEventArgs(cd.SeriesList[i1], g));
									}
								}
							}
						}
					}
					if (pen != null)
					{
						pen.Dispose();
					}
				}

				if (is3D)
				{
					int groupPos = PlotArea.threeDPlotCount;
					int numGroups = PlotArea.view3D.Num3DGroups;
					int numSeriesActual = 0;
					float dX = 0; float dY = 0;
					float groupDX = 0; float groupDY = 0;

					Pen pen = null;
					SolidBrush sb = null;
					SegmentEntry poly = null;


					// getting actual values to process pie
					double minx, maxx, miny, maxy;
					// The real axis ranges, converted to log space where needed, go to PrepareMap.
					// The scale and offset values are not used here.
					if (isLogX)
					{
						minx = x.ComputeLogValue(x.GetMinimum());
						maxx = x.ComputeLogValue(x.GetMaximum());
					}
					else
					{
						minx = x.GetMinimum();
						maxx = x.GetMaximum();
					}
					if (isLogY)
					{
						miny = y.ComputeLogValue(y.GetMinimum());
						maxy = y.ComputeLogValue(y.GetMaximum());
					}
					else
					{
						miny = y.GetMinimum();
						maxy = y.GetMaximum();
					}
					PrepareMap(minx, miny, maxx, maxy, theMap);

					// isFlipped is true when the base lies strictly inside the Y range, so an area
					// can fall on both sides of it.
					isFlipped = relVal > miny && relVal < maxy;

                    foreach (ChartDataSeries series in cd.SeriesList)
                    {
                        if (series.Display != SeriesDisplayEnum.Exclude)
                            ++numSeriesActual;
                    }
					if (cache.Shapes == null)
					{
						cache.Shapes = new ExtraShapeList();
					}

					// Each non-excluded series gets an equal slice of the group's depth, and
					// groupDX/groupDY move to this group's slot. Example: DeltaXG 30 with 3 series
					// gives dX 10; 2 groups at position 1 gives groupDX 30.
					dX = PlotArea.view3D.DeltaXG / numSeriesActual;
					dY = PlotArea.view3D.DeltaYG / numSeriesActual;
					groupDX = PlotArea.view3D.DeltaXG * (numGroups - groupPos);
					groupDY = PlotArea.view3D.DeltaYG * (numGroups - groupPos);

					// Without borders the pen later takes each series' line colour, so edges match
					// the series.
					if (HasBorders())
					{
						pen = new Pen(this.GetBorderColor());
					}
					else
					{
						pen = new Pen(Color.Empty);
					}
					sb = new SolidBrush(Color.Empty);
					bool isGoingLeft = IsGoingLeftOrDown(-dX, -dY);
					PointF[] points2 = new PointF[4];
					PointF[] points = new PointF[4];
					int serieActual = -1;
					for (seriesIndex = 0; seriesIndex < cSerieCurr; seriesIndex++)
					{
						int ord = seriesIndex;
						// Stacked series are painted from last to first.
						if (baseline != null)
							ord = cSerieCurr - 1 - seriesIndex;
						ChartDataSeries cds = cd.SeriesList[ord];
						if (cds.HasDraw && cds.RaiseDraw(new DrawSeriesEventArgs(cds, g)))
							continue;
						// serieActual picks the depth slot. Series taken over by a Draw handler
						// are skipped before this count.
						if (cds.Display != SeriesDisplayEnum.Exclude)
						{
							serieActual++;
						}
						if (aClosedPoints[ord] != null)
						{
							sb.Color = cds.LineStyle.Color;
							if (!HasBorders())
							{
								pen.Color = cds.LineStyle.Color;
							}

							Brush fill = null;
							DrawDataSeriesEventArgs drawFillEvent = null;
							if (hasDrawSerie)
							{
								drawFillEvent = new DrawDataSeriesEventArgs(PlotArea, ord, PlotBounds);
								GetChart().OnDrawDataSeries(cds, drawFillEvent);
								if (drawFillEvent.Brush != null) fill = drawFillEvent.Brush;
							}
							if (fill == null)
								fill = cds.FillStyle.GetBrush(PlotBounds);

							if (isGoingLeft)
							{
								aClosedPoints[ord].Reverse();
							}

							// auxX/auxY offset this series' slice. Example: groupDX 30, dX 10 and
							// serieActual 1 give auxX 20.
							float auxX = groupDX - (dX * serieActual);
							float auxY = groupDY - (dY * serieActual);
							int linepos = 0;
							foreach (DataPoint[] clipCoords in aClosedPoints[ord])
							{
								PlotPointSet c = new PlotPointSet(ChartGroup.ChartData.SeriesList.IndexOf(cds), linepos, clipCoords);
								// The extra slot at the end of the recorded set receives the front
								// offset rather than a point.
								c.OffsetLastPoint(auxX - dX, auxY - dY);
								cache.Points.Add(c);
								linepos++;
								PointF[] aCoords = theMap.GetPoints(clipCoords);
								int len = aCoords.Length;
								GraphicsPath path = new GraphicsPath();
								path.StartFigure();
								path.AddLines(aCoords);
								CreatePathWithoutOffsets(path, relVal, clipCoords, theMap);
								path.CloseFigure();
								bool enoughForHistograms = IsHistogram() && cds.Histogram.DisplayType.Equals(DisplayTypeEnum.Histogram);
								if (enoughForHistograms)
								{
									CreatePathWithoutOffsets(path, theMap, aCoords, relVal);
								}
								// The end of the area on the side the depth runs toward, at the
								// base value, is the base corner of the end cap points2.
								DataPoint borderPoint = new DataPoint();
								if (isGoingLeft)
									borderPoint.X = clipCoords[0].X;
								else
									borderPoint.X = clipCoords[len - 1].X;
								borderPoint.Y = relVal;
								float firstY = ChartMath.LimitToScreen(aCoords[0].Y, _coordTop, _coordBottom);
								float lastY = ChartMath.LimitToScreen(aCoords[len - 1].Y, _coordTop, _coordBottom);
								float firstX = ChartMath.LimitToScreen(aCoords[0].X, _coordLeft, _coordRight);
								float lastX = ChartMath.LimitToScreen(aCoords[len - 1].X, _coordLeft, _coordRight);
								// points2 is the end cap: [0] the offset end data point, [3] the
								// offset end base point, and [1]/[2] those two shifted one depth
								// step.
								if (isGoingLeft)
								{
									points2[0].X = firstX + auxX;
									points2[0].Y = firstY + auxY;
								}
								else
								{
									points2[0].X = lastX + auxX;
									points2[0].Y = lastY + auxY;
								}
								points2[1].X = points2[0].X - dX;
								points2[1].Y = points2[0].Y - dY;

								points2[3] = theMap.GetPoint(borderPoint);
								points2[3].X = ChartMath.LimitToScreen(points2[3].X, _coordLeft, _coordRight);
								points2[3].Y = ChartMath.LimitToScreen(points2[3].Y, _coordTop, _coordBottom);
								points2[3].X = points2[3].X + auxX;
								points2[3].Y = points2[3].Y + auxY;

								points2[2].X = points2[3].X - dX;
								points2[2].Y = points2[3].Y - dY;

								// points is the base face, running from the base under the first
								// point to the base under the last point, with [1]/[2] shifted one
								// depth step.
								borderPoint.X = clipCoords[0].X;
								borderPoint.Y = relVal;
								points[0] = theMap.GetPoint(borderPoint);
								points[0].X = ChartMath.LimitToScreen(points[0].X, _coordLeft, _coordRight);
								points[0].Y = ChartMath.LimitToScreen(points[0].Y, _coordTop, _coordBottom);
								bool border;
								// border decides whether the base face is visible, from the
								// orientation, the sign of the group depth offset and whether the
								// value axis is reversed.
								if (!IsTransposed && groupDY > 0 && !IsValueAxisReversed)
									border = true;
								else if (!IsTransposed && groupDY < 0 && IsValueAxisReversed)
									border = true;
								else if (IsTransposed && groupDX < 0 && !IsValueAxisReversed)
									border = true;
								else if (IsTransposed && groupDX > 0)
									border = IsValueAxisReversed;
								else
									border = false;
								borderPoint.X = clipCoords[len - 1].X;
								borderPoint.Y = relVal;
								points[3] = theMap.GetPoint(borderPoint);
								points[3].X = ChartMath.LimitToScreen(points[3].X, _coordLeft, _coordRight);
								points[3].Y = ChartMath.LimitToScreen(points[3].Y, _coordTop, _coordBottom);
								points[0].X += auxX;
								points[0].Y += auxY;
								points[1].X = points[0].X - dX;
								points[1].Y = points[0].Y - dY;
								points[3].X += auxX;
								points[3].Y += auxY;
								points[2].X = points[3].X - dX;
								points[2].Y = points[3].Y - dY;
								// When the base face is hidden, or the area straddles the base,
								// only the base line and one depth edge are drawn. The depth edge
								// is at the end when going left and at the start otherwise.
								if (!border || isFlipped)
								{
									if (!points[0].Equals(points[3]))
									{
										g.DrawLine(pen, points[0], points[3]); // parallels lines.
										if (isGoingLeft)
											g.DrawLine(pen, points[2], points[3]);
										else
											g.DrawLine(pen, points[0], points[1]);
									}
								}
								sb.Color = PlotArea.view3D.ShadeColor(cds.FillStyle.AlphaColor1, FaceKind.SideFace);
								if (border)
								{
									if (enoughForHistograms && pen != null)
										DrawOutlineLines(g, pen, aCoords, x.IsReversed(), y.IsReversed(), auxX, auxY);
									PaintASide(g, sb, pen, aCoords, auxX, auxY, -dX, -dY, isGoingLeft, ord, null, cache.Shapes, true);
									if (!isFlipped)
									{
										// The base face is filled with one quad per run of points
										// at or above the base, and its outline is stored as a
										// shape of this series.
										PaintASide(g, sb, pen, theMap, clipCoords, relVal, auxX, auxY, dX, dY, border);
										poly = new SegmentEntry(ord, -1, (PointF[])points.Clone());
										cache.Shapes.Add(poly);
									}
								}
								else
								{
									if (enoughForHistograms && pen != null)
										DrawOutlineLines(g, pen, aCoords, x.IsReversed(), y.IsReversed(), auxX, auxY);
									PaintASide(g, sb, pen, aCoords, auxX, auxY, -dX, -dY, isGoingLeft, ord, null, cache.Shapes, true);
								}
								// The area path is drawn one further depth step along, the same
								// shift used for the [1]/[2] face corners.
								auxX -= dX;
								auxY -= dY;
								if (auxX != 0 || auxY != 0)
								{
									Matrix tr = new Matrix();
									tr.Translate(auxX, auxY);
									path.Transform(tr);
								}
								Region clip = g.Clip;
								// A clip equal to the plot rectangle, moved by the same offset
								// with a pixel added for the inclusive edge, keeps the moved fill
								// inside the shifted plot box; the saved clip is restored
								// afterwards.
								Rectangle plotRect = new Rectangle((int)Math.Round(_coordLeft + auxX), (int)Math.Round(_coordTop + auxY), (int)Math.Round(_coordRight - _coordLeft) + 1, (int)Math.Round(_coordBottom - _coordTop) + 1);
								g.SetClip(plotRect);
								sb.Color = cds.FillStyle.AlphaColor1;
								if (effectGraph == null)
								{
									if (fill != null)
										g.FillPath(fill, path);
									if (pen != null)
										g.DrawPath(pen, path);
								}
								g.Clip = clip;


								// Set by PaintASide to the last side face it painted; its
								// corners at the end point replace the computed edge.
								if (visual != null)
								{
									if (isGoingLeft)
									{
										points2[0] = visual[0];
										points2[1] = visual[3];
									}
									else
									{
										points2[0] = visual[1];
										points2[1] = visual[2];
									}
									// The end cap's remaining corners are aligned with the taken
									// corners along the category direction, then the cap is filled
									// with the top-face shade and stored as a shape.
									if (IsTransposed)
									{
										points2[2].Y = points2[1].Y;
										points2[3].Y = points2[0].Y;
									}
									else
									{
										points2[2].X = points2[1].X;
										points2[3].X = points2[0].X;
									}
									sb.Color = PlotArea.view3D.ShadeColor(cds.FillStyle.AlphaColor1, FaceKind.TopFace);
									g.FillPolygon(sb, points2);
									if (pen != null)
									{
										g.DrawPolygon(pen, points2);
									}
									poly = new SegmentEntry(ord, -1, (PointF[])points2.Clone());
									cache.Shapes.Add(poly);
								}

								// With effects, every stored shape of this series and the front
								// path go to the collection, which then owns the path.
								if (effectGraph != null)
								{
									Color clr = cds.FillStyle.AlphaColor1;
									foreach (SegmentEntry p1 in cache.Shapes)
									{
										if (p1.SeriesIndex == ord)
										{
											effectGraph.Add(new PathEffect(clr, p1.GetPath()));
										}
									}
									effectGraph.Add(new PathEffect(clr, path));
								}
								else
								{
									path.Dispose();
								}
							}
							if (drawFillEvent != null)
								drawFillEvent.Release();
						}
						if (cds.HasPostDraw)
						{
							cds.RaisePostDraw(new PostDrawSeriesEventArgs(cds, g));
						}
					}
					if (pen != null)
					{
						pen.Dispose();
					}
					if (sb != null)
					{
						sb.Dispose();
					}
					// maintains the poligon list order.
					cache.Shapes.Reverse();
				}

                if (effectGraph != null)
                {
                    // All collected effect paths are rendered after every series, and the
                    // collection is then disposed.
                    EffectsPainter.Render(g, effectGraph);
                    effectGraph.Dispose();
                }
				
				theMap.Dispose();
			}
			else
			{
				// With no series, the cache still receives the axis scales and offsets.
				cache.SetScale(IsTransposed, x.GetScale(), y.GetScale(), x.GetOffset(), y.GetOffset());
			}
			cd.TrendsList.Draw(g, ChartGroup, true);
			
			cd.FunctionsList.Draw(g, true);

			// Restoring the saved state undoes the clip set at the start.
			g.Restore(gs);
		}

		double[] GetBarsPosForArea(DataPoint[] points, double lenPos, bool isGoingLeft)
		{
			// Returns X positions in pairs, giving the start and end of each run where the points
			// are at or above lenPos, with crossings found by linear interpolation. Example:
			// (0,-1),(2,3),(4,-1) with lenPos 0 gives 0.5 and 3.5.
			ArrayList list = new ArrayList();
			int c = points.Length;
			double pp;
			// When the area straddles the base, the first point opens a run if it is below the
			// base while going right, or at or above it while going left.
			if (isFlipped)
			{
				if ((points[0].Y < lenPos && !isGoingLeft) || (points[0].Y >= lenPos && isGoingLeft))
				{
					pp = points[0].X;
					list.Add(pp);
				}
			}
			else
			{
				if ((points[0].Y >= lenPos))
				{
					pp = points[0].X;
					list.Add(pp);
				}
			}
			for (int x = 0; x < c - 1; x++)
			{
				if (points[x].Y >= lenPos && (points[x + 1].Y < lenPos))
				{
					pp = points[x].X + (points[x + 1].X - points[x].X) * (lenPos - points[x].Y) / (points[x + 1].Y - points[x].Y);
					list.Add(pp);
				}
				if (points[x].Y < lenPos && (points[x + 1].Y >= lenPos))
				{
					pp = points[x].X + (points[x + 1].X - points[x].X) * (lenPos - points[x].Y) / (points[x + 1].Y - points[x].Y);
					list.Add(pp);
				}
			}
			// An odd count means the last run is still open, so it is closed at the last X.
			if (list.Count % 2 != 0)
			{
				pp = points[c - 1].X;
				list.Add(pp);
			}
			return (double[])list.ToArray(typeof(Double));
		}

		void PaintASide(Graphics g, Brush brush, Pen pen, CoordinateMapper theMap, DataPoint[] points, double lenPos, float offsetX, float offsetY, float delX, float delY, bool isGoingLeft)
		{
			// For each start/end pair, a quad is built from the base at both Xs, clamped to the
			// plot, offset by offsetX/offsetY and extended back by delX/delY. It is filled and
			// then outlined when a pen exists.
			double[] visibleBars = GetBarsPosForArea(points, lenPos, isGoingLeft);
			int countBars = visibleBars.Length / 2;
			PointF[] tri = new PointF[4];
			DataPoint dPoint;
			dPoint = new DataPoint();
			for (int c = 0; c < countBars; c++)
			{
				dPoint.X = visibleBars[c * 2 + 0];
				dPoint.Y = lenPos;

				tri[0] = theMap.GetPoint(dPoint);
				tri[0].X = ChartMath.LimitToScreen(tri[0].X, _coordLeft, _coordRight);
				tri[0].Y = ChartMath.LimitToScreen(tri[0].Y, _coordTop, _coordBottom);

				dPoint.X = visibleBars[c * 2 + 1];
				dPoint.Y = lenPos;

				tri[3] = theMap.GetPoint(dPoint);
				tri[3].X = ChartMath.LimitToScreen(tri[3].X, _coordLeft, _coordRight);
				tri[3].Y = ChartMath.LimitToScreen(tri[3].Y, _coordTop, _coordBottom);

				tri[0].X = tri[0].X + offsetX;
				tri[0].Y = tri[0].Y + offsetY;
				tri[1].X = tri[0].X - delX;
				tri[1].Y = tri[0].Y - delY;

				tri[3].X = tri[3].X + offsetX;
				tri[3].Y = tri[3].Y + offsetY;
				tri[2].X = tri[3].X - delX;
				tri[2].Y = tri[3].Y - delY;

				g.FillPolygon(brush, tri);
				if (pen != null)
				{
					g.DrawPolygon(pen, tri);
				}
			}
		}

		#region ** class PlotPointSet
		/// <summary>
		/// Holds one drawn segment's coordinates with its series index and segment number. When
		/// closePie is set, an extra trailing (0,0) slot follows the points; the constructors
		/// without that flag set it.
		/// </summary>
		internal class PlotPointSet
		{
			public double[] XValues;
			public double[] YValues;
			public int SeriesIndex;
			public int PointIndex;

			public void SetFromData(int seriesIndex, int pointIndex, DataPoint[] points, bool closePie)
			{
				int len = points.Length;
				if (closePie) len++;

				SeriesIndex = seriesIndex;
				PointIndex = pointIndex;
				XValues = new double[len];
				YValues = new double[len];
				for (int c = 0; c < points.Length; c++)
				{
					XValues[c] = points[c].X;
					YValues[c] = points[c].Y;
				}
				if (closePie)
				{
					XValues[points.Length] = 0;
					YValues[points.Length] = 0;
				}
			}

			public void SetFromPoints(int seriesIndex, int pointIndex, PointF[] points, bool closePie)
			{
				int len = points.Length;
				if (closePie) len++;

				SeriesIndex = seriesIndex;
				PointIndex = pointIndex;
				XValues = new double[len];
				YValues = new double[len];
				for (int c = 0; c < points.Length; c++)
				{
					XValues[c] = points[c].X;
					YValues[c] = points[c].Y;
				}
				if (closePie)
				{
					XValues[points.Length] = 0;
					YValues[points.Length] = 0;
				}
			}

			public PlotPointSet(int seriesIndex, int pointIndex, DataPoint[] points, bool closePie)
			{
				SetFromData(seriesIndex, pointIndex, points, closePie);
			}

			public PlotPointSet(int seriesIndex, int pointIndex, PointF[] points, bool closePie)
			{
				SetFromPoints(seriesIndex, pointIndex, points, closePie);
			}

			public PlotPointSet(int seriesIndex, int pointIndex, DataPoint[] points)
			{
				SetFromData(seriesIndex, pointIndex, points, true);
			}

			public PlotPointSet(int seriesIndex, int pointIndex, PointF[] points)
			{
				SetFromPoints(seriesIndex, pointIndex, points, true);
			}

			/// <summary>
			/// Replaces, rather than adds to, the last X and Y; empty or null arrays are left
			/// alone. Example: points (1,2),(3,4) with the extra slot give X {1,3,0}, and
			/// OffsetLastPoint(5,6) turns X into {1,3,5} and Y into {2,4,6}.
			/// </summary>
			public void OffsetLastPoint(double withX, double withY)
			{
				if (XValues != null && XValues.Length > 0)
					XValues[XValues.Length - 1] = withX;
				if (YValues != null && YValues.Length > 0)
					YValues[YValues.Length - 1] = withY;
			}
		}
		#endregion
	}
}
