/*
 * Renders chart groups on circular axes with GDI+, in two styles. In the polar style the X axis
 * gives the angle and the Y axis the radius. Alarm zones are painted as ring sectors, and each
 * series is turned into Cartesian offsets from the plot centre before a CoordinateMapper maps it
 * to screen points for lines, curves and symbols. In the radar style values are laid out on evenly
 * spaced category spokes, can be stacked or filled, and open outlines are joined back to their
 * start. Both Draw methods first null ChartGroup._plotCache, then install a fresh cache, save and
 * restore the Graphics state, clip to the plot ellipse, and render any collected visual effects
 * once after all series. CellLocation and CellBoundsList hold rectangles keyed by row and column,
 * found by a linear search.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using C1.Util.VisualEffects;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Draws a chart group on polar axes, with angle taken from the X axis and radius from the Y
	/// axis.
	/// </summary>
	[TypeConverter(typeof(C1.Win.C1ChartBase.c1ChartTypeConverter))]
	internal class PolarLineChartType : ChartElement
	{
		public PolarLineChartType(PlotRect plotRect, ChartGroup group)
			: base(plotRect, group)
		{
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal Chart2DTypeEnum GetChartType()
		{
			return ChartGroup.ChartType;
		}
		/// <summary>
		/// Paints the plot area's alarm zones as ring sectors, but only when the angle axis is
		/// polar and at least one zone exists. Painting is clipped to the plot ellipse, and the old
		/// clip is put back at the end.
		/// </summary>
		public override void DrawForeground(Graphics graphics, Rectangle bounds)
		{
			ChartAxis angleAxis = this.GetAxes().AxisX();
			if (angleAxis.IsPolar())
			{
				AlarmZonesCollection zones = PlotArea.AlarmZones();
				int zoneCount = zones.Count;
				if (zoneCount > 0)
				{
					ChartAxis radiusAxis = this.GetAxes().AxisY();
					double radiusMin = radiusAxis.GetMinimum();
					double radiusMax = radiusAxis.GetMaximum();
					double angleMin = angleAxis.GetMinimum();
					double angleMax = angleAxis.GetMaximum();
					int direction;
					// GDI+ arc angles run clockwise, so a direction of -1 makes a non-reversed
					// angle axis sweep counterclockwise, and a reversed axis keeps the clockwise
					// sense.
					if (angleAxis.IsReversed())
					{
						direction = 1;
					}
					else
					{
						direction = -1;
					}
					bool radiusReversed = radiusAxis.IsReversed();
					double radiusScale = radiusAxis.GetScale();
					// The old clip is kept so it can be restored after all zones are painted. The
					// ellipse path is disposed as soon as the clip has been set.
					Region oldClip = graphics.Clip;
					GraphicsPath path = new GraphicsPath();
					path.AddEllipse(angleAxis.GetPlotRect());
					graphics.SetClip(path);
					path.Dispose();
					path = null;
					// Zones are walked from last to first, so zones earlier in the collection are
					// painted later and end up on top.
					for (int index = zoneCount - 1; index >= 0; index--)
					{
						AlarmZone zone = zones[index];
						if (zone.Visible)
						{
							Brush brush = zone.CreateBrush();
							Pen pen = zone.CreatePen();
							// A zone is drawn only when both a brush and a pen were created.
							// Whichever of the two exists is disposed further down, whether or not
							// the zone was drawn.
							if (brush != null && pen != null)
							{
								// In these extents, Left and Width hold the start and end of the
								// zone's angle range, and Top and Height hold the start and end of
								// its radius range.
								CandleBox extents = zone._extents;
								double swap = 0.0;
								// If both angle values are zero, the zone spans the whole angle
								// axis. Otherwise the two values are ordered so Left is the
								// smaller. For example, Left 90 and Width 30 become 30 and 90,
								// which gives a sweep of 60.
								if (extents.Left == 0.0 && extents.Width == 0.0)
								{
									extents.Left = angleMin;
									extents.Width = angleMax;
								}
								else
								{
									if (extents.Left > extents.Width)
									{
										swap = extents.Width;
										extents.Width = extents.Left;
										extents.Left = swap;
									}
								}
								// From here the Width slot holds the sweep (end minus start), not
								// the end angle, and the later arc code reads it that way.
								extents.Width = extents.Width - extents.Left;
								// The radius range gets the same treatment: both zero means the
								// whole axis, and otherwise the values are ordered so Top is at
								// most Height. Unlike the angle, Height stays an end value, not a
								// span.
								if (extents.Top == 0.0 && extents.Height == 0.0)
								{
									extents.Top = radiusMin;
									extents.Height = radiusMax;
								}
								else
								{
									if (extents.Top > extents.Height)
									{
										swap = extents.Height;
										extents.Height = extents.Top;
										extents.Top = swap;
									}
								}
								// The start angle is shifted by the axis's circular start. Both
								// angles are converted to degrees when the axis works in radians,
								// because AddArc expects degrees.
								double startAngle = extents.Left + angleAxis.GetCircularStart();
								double sweepAngle = extents.Width;
								if (!angleAxis.IsDegrees())
								{
									startAngle = angleAxis.GetCircular().RadiansToDegrees(startAngle);
									sweepAngle = angleAxis.GetCircular().RadiansToDegrees(sweepAngle);
								}
								double outerRadius = 0.0;
								double innerRadius = 0.0;
								// With a reversed radius axis, distances are measured down from
								// the maximum, and the outer radius is capped at the full axis
								// length when Top falls below the minimum. For example, with min
								// 0, max 10, scale 20, Top 2 and Height 6, the inner radius is 80
								// and the outer radius is 160.
								if (radiusReversed)
								{
									innerRadius = (radiusMax - extents.Height) * radiusScale;
									outerRadius = radiusScale;
									if (extents.Top < radiusMin)
									{
										outerRadius *= radiusMax - radiusMin;
									}
									else
									{
										outerRadius *= radiusMax - extents.Top;
									}
								}
								else
								{
									// With a normal axis, the same zone gives an outer radius of
									// 120 and an inner radius of 40. If Top is below the minimum,
									// the inner radius stays 0 and the zone becomes a pie slice
									// reaching the centre.
									outerRadius = (extents.Height - radiusAxis.GetMinimum()) * radiusScale;
									innerRadius = 0.0;
									if (extents.Top >= radiusMin)
									{
										innerRadius = (extents.Top - radiusMin) * radiusScale;
									}
								}
								// Zones whose outer radius is not positive are skipped, since
								// there would be no arc to draw.
								if (outerRadius > 0.0)
								{
									// The extents are reused as the bounding square of the outer
									// circle, centred on the angle axis's centre point, with a
									// side of twice the outer radius.
									extents.Width = outerRadius * 2.0;
									extents.Height = extents.Width;
									Point centerX = angleAxis.GetCenterPoint();
									extents.Left = centerX.X - extents.Width / 2.0;
									Point centerY = angleAxis.GetCenterPoint();
									extents.Top = centerY.Y - extents.Width / 2.0;
									path = new GraphicsPath();
									path.StartFigure();
									path.AddArc(extents.ToRectangleF(), (float)(direction * startAngle), (float)(direction * sweepAngle));
									// From here startAngle holds the end angle in degrees. It is
									// turned into radians to find the arc's end point on the outer
									// circle. That point is then scaled by inner/outer to get the
									// matching point on the inner circle. For example, with end
									// 90°, direction -1, outer 160 and inner 80, the offsets are
									// (0,-160) and (0,-80), both above the centre.
									startAngle += sweepAngle;
									double endAngle = angleAxis.GetCircular().DegreesToRadians(startAngle);
									double x1 = outerRadius * System.Math.Cos(endAngle);
									double y1 = direction * outerRadius * System.Math.Sin(endAngle);
									double x2 = x1 * innerRadius / outerRadius;
									double y2 = y1 * innerRadius / outerRadius;
									x1 += angleAxis.GetCenterPoint().X;
									y1 += angleAxis.GetCenterPoint().Y;
									x2 += angleAxis.GetCenterPoint().X;
									y2 += angleAxis.GetCenterPoint().Y;
									path.AddLine(new DataPoint(x1, y1).ToPointF(), new DataPoint(x2, y2).ToPointF());
									// The inner arc runs back from the end angle by the negated
									// sweep, and its box shrinks by (outer - inner) on every side.
									// When the inner radius is 0, the radial line ends at the
									// centre and CloseFigure completes a pie slice.
									if (innerRadius > 0.0)
									{
										double inset = outerRadius - innerRadius;
										double insetTwice = inset * 2.0;
										extents.Left = extents.Left + inset;
										extents.Top = extents.Top + inset;
										extents.Width = extents.Width - insetTwice;
										extents.Height = extents.Height - insetTwice;
										path.AddArc(extents.ToRectangleF(), (float)(direction * startAngle), (float)(-direction * sweepAngle));
									}
									path.CloseFigure();
									graphics.FillPath(brush, path);
									graphics.DrawPath(pen, path);
									path.Dispose();
								}
							}
							if (brush != null)
							{
								brush.Dispose();
							}
							if (pen != null)
							{
								pen.Dispose();
							}
						}
					}
					graphics.SetClip(oldClip, CombineMode.Replace);
				}
			}
		}
		/// <summary>
		/// Draws every series as a polar line. The X values are angles and the Y values are radii,
		/// mapped to the screen through the axis scales and offsets.
		/// </summary>
		public override void Draw(Graphics graphics, Rectangle bounds)
		{
			ChartGroup._plotCache = null;
			if (PlotArea.Visible)
			{
				ChartAxis angleAxis = this.GetAxes().AxisX();
				ChartAxis radiusAxis = this.GetAxes().AxisY();
				if (angleAxis.GetCircular() == null)
				{
					// The plot cache has already been cleared here, so a group without a circular
					// setup is left with no cache.
					return;
				}
				GraphicsState state = graphics.Save();
				ChartData data = ChartGroup.ChartData;
				// Per-point styles or highlighting need index lists, so each drawn point can be
				// traced back to its position in the source series.
				bool hasPointStyles = data.PointStylesList.Count > 0 || data.HighLight.Enabled;
				GraphicsPath clipPath = new GraphicsPath();
				clipPath.AddEllipse(angleAxis.GetPlotRect());
				graphics.SetClip(clipPath);
				clipPath.Dispose();
				clipPath = null;
				// The cache receives points only in stacked mode, during the loop below.
				PolarSeriesBase plotCache = new PolarSeriesBase(PlotArea, ChartGroup);
				ChartGroup._plotCache = plotCache;
				int seriesCount = data.SeriesList.Count;
				if (seriesCount > 0)
				{
					double angleScale = angleAxis.GetScale();
					double radiusScale = radiusAxis.GetScale();
					double angleOffset = angleAxis.GetOffset();
					double radiusOffset = radiusAxis.GetOffset();
					CoordinateMapper mapper = this.CalcTransform(angleScale, radiusScale, angleOffset, radiusOffset, false);
					// In stacked mode every series is added to the CurveFitter, so its plotted
					// values sit on top of the series drawn before it.
					CurveFitter stacker = null;
					if (ChartGroup.Stacked)
					{
						stacker = new CurveFitter();
					}
					// Counts only the series that a Draw handler did not take over. It is
					// incremented before first use, so the first such series gets index 0.
					int seriesIndex = -1;
					double radiusMax = radiusAxis.GetMaximum();
					double radiusMin = radiusAxis.GetMinimum();
					bool angleReversed = angleAxis.IsReversed();
					bool radiusReversed = radiusAxis.IsReversed();
					// When visual effects are on, lines and symbols are collected here and
					// rendered together after the last series.
					EffectCollection effects = HasVisualEffects ? new EffectCollection() : null;
					IEnumerator enumerator = data.SeriesList.GetEnumerator();
					while (enumerator.MoveNext())
					{
						ChartDataSeries series = (ChartDataSeries)enumerator.Current;
						bool handled = false;
						// If a Draw handler returns true, the series is not drawn by this method
						// and no PostDraw event is raised for it.
						if (series.HasDraw)
						{
							handled = series.RaiseDraw(new DrawSeriesEventArgs(series, graphics));
						}
						if (!handled)
						{
							seriesIndex++;
							if (series.PointData.Length > 0)
							{
								if (series.Display == SeriesDisplayEnum.Show || series.Display == SeriesDisplayEnum.ExcludeHoles)
								{
									Pen pen = null;
									bool ownsPen = true;
									FitTypeEnum fitType = series.FitType;
									// The pen is chosen in this order: an event brush becomes a
									// new pen at the series thickness; an event pen is used as
									// given and is not disposed here; otherwise the active point
									// style's line style is used, or else the series line style.
									DrawDataSeriesEventArgs drawArgs = new DrawDataSeriesEventArgs(this.PlotArea, seriesIndex, this.PlotBounds);
									this.GetChart().OnDrawDataSeries(series, drawArgs);
									if (drawArgs.Brush != null)
									{
										pen = new Pen(drawArgs.Brush, (float)series.LineStyle.Thickness);
									}
									else if (drawArgs.Pen != null)
									{
										pen = drawArgs.Pen;
										ownsPen = false;
									}
									else
									{
										PointStyle pointStyle = data.PointStylesList.GetActiveStyle(seriesIndex);
										if (pointStyle != null)
										{
											pen = pointStyle.LineStyle._createPen();
										}
										else
										{
											pen = series.LineStyle._createPen();
										}
									}
									// A symbol renderer is built only when a shape is set. The
									// outline colour and width are applied only when the outline
									// colour is not empty.
									C1.Win.C1ChartBase.SymbolRenderer symbol = null;
									if (series.SymbolStyle.Shape != SymbolShapeEnum.None)
									{
										symbol = new C1.Win.C1ChartBase.SymbolRenderer((C1.Win.C1ChartBase.SymbolShapeEnum)series.SymbolStyle.Shape, series.SymbolStyle.Color, series.SymbolStyle.Size, null);
										Color outlineColor = series.SymbolStyle.OutlineColor;
										if (!outlineColor.IsEmpty)
										{
											symbol.BorderColor = series.SymbolStyle.OutlineColor;
											symbol.BorderWidth = series.SymbolStyle.OutlineWidth;
										}
									}
									// The list is built from the hole value and the series points,
									// and is enumerated below as DataPoint arrays. Each array is
									// drawn as a separate run.
									ChartElementList segments = new ChartElementList(data.Hole, series.GetPoints());
									segments.SetSkipNaN(series.Display == SeriesDisplayEnum.ExcludeHoles);
									segments.SetIndexLists(hasPointStyles);
									bool skipNaN;
									// In stacked mode, hidden points are skipped and visibility
									// flags are kept. The first row and its flags go into the
									// stacker, and the list is then rebuilt from the stacked
									// points with the same skip setting.
									if (stacker != null)
									{
										segments.SetSkipHidden(true);
										segments.SetFlagLists(true);
										segments.RebuildSegments();
										skipNaN = segments.SkipNaN();
										stacker.AddSeries(segments.GetRow(0), false, segments.GetFlags(0));
										segments = new ChartElementList(data.Hole, stacker.GetStackedPoints());
										segments.SetSkipNaN(skipNaN);
										segments.SetIndexLists(hasPointStyles);
									}
									segments.RebuildSegments();
									if (!handled)
									{
										foreach (DataPoint[] points in segments)
										{
											int pointCount = points.Length;
											// Visible stacked points go into the plot cache here,
											// before the loop below overwrites the X and Y of
											// these same array entries.
											if (stacker != null)
											{
												bool[] stackedFlags = stacker.GetVisibleFlags();
												for (int k = 0; k < pointCount; k++)
												{
													if (stackedFlags[k])
													{
														plotCache.Add(seriesIndex, points[k]);
													}
												}
											}
											// The out-of-range test compares the absolute Y with
											// the radius axis limits. Flagged points still take
											// part in the line but get no symbol.
											bool[] outOfRange = new bool[pointCount];
											for (int k = 0; k < pointCount; k++)
											{
												// The angle is shifted by the circular start and
												// turned into radians. The radius is measured from
												// the minimum, or from the maximum when the axis is
												// reversed. Y is negated because screen Y grows
												// downward. For example, with min 0, Y 5 and an
												// angle of 90°, the point becomes (0,-5), directly
												// above the centre. A reversed angle axis flips Y
												// back, which mirrors the chart top to bottom.
												double angle = points[k].X + angleAxis.GetCircularStart();
												double radius;
												if (radiusReversed)
												{
													radius = radiusMax - points[k].Y;
												}
												else
												{
													radius = points[k].Y - radiusMin;
												}
												angle = ChartGroup.Polar.DisplayToRadians(angle);
												outOfRange[k] = System.Math.Abs(points[k].Y) > radiusMax || System.Math.Abs(points[k].Y) < radiusMin;
												points[k].X = radius * System.Math.Cos(angle);
												points[k].Y = -(radius * System.Math.Sin(angle));
												if (angleReversed)
												{
													points[k].Y = -points[k].Y;
												}
											}
											PointF[] screenPoints = mapper.GetPoints(points);
											int count = points.Length;
											if (count > 1 && pen != null)
											{
												GraphicsPath linePath = new GraphicsPath();
												// A spline needs at least 3 points and a Bézier
												// chain at least 4. Shorter runs fall back to
												// straight lines.
												bool tooShort = fitType == FitTypeEnum.Spline && count < 3 || fitType == FitTypeEnum.Beziers && count < 4;
												if (fitType == FitTypeEnum.Line || tooShort)
												{
													linePath.AddLines(screenPoints);
												}
												else if (fitType == FitTypeEnum.Spline)
												{
													linePath.AddCurve(screenPoints);
												}
												else if (fitType == FitTypeEnum.Beziers)
												{
													// AddBeziers takes 3n+1 points, and 4 plus a
													// multiple of 3 always fits that form. Any points
													// left over after the chain are drawn as straight
													// lines.
													int total = screenPoints.Length;
													int bezierCount = this.IntDivide(total - 4, 3) * 3 + 4;
													int rest = total - bezierCount;
													if (bezierCount > 0)
													{
														PointF[] bezierPoints = new PointF[bezierCount];
														for (int k = 0; k < bezierCount; k++)
														{
															bezierPoints[k] = screenPoints[k];
														}
														linePath.AddBeziers(bezierPoints);
														if (rest > 0)
														{
															// The Bézier part is drawn at once, even when
															// effects are on. The tail starts from the last
															// Bézier point, so the line stays continuous. For
															// example, if 7 of 9 points form the chain, rest is
															// 2 and the tail holds points 6, 7 and 8.
															graphics.DrawPath(pen, linePath);
															linePath.Dispose();
															linePath = new GraphicsPath();
															bezierPoints = new PointF[rest + 1];
															int target = 0;
															for (int k = bezierCount - 1; k < total; k++)
															{
																bezierPoints[target] = screenPoints[k];
																target++;
															}
															linePath.AddLines(bezierPoints);
														}
													}
												}
												// In effects mode the path is handed to the effect
												// and is not disposed here. Without effects it is
												// drawn and disposed straight away.
												if (effects != null)
												{
													FitLineEffect lineEffect = new FitLineEffect(pen.Color, linePath, EffectsPainter.ToPixels(pen.Width), graphics.Clip);
													lineEffect.Closed = fitType == FitTypeEnum.Line || screenPoints.Length < 4;
													effects.Add(lineEffect);
												}
												else
												{
													graphics.DrawPath(pen, linePath);
													linePath.Dispose();
												}
											}
											// Symbols are clipped to the plot rectangle rather
											// than the ellipse. Hidden stacked points and
											// out-of-range points are skipped, and a point style
											// takes precedence over the series symbol.
											if (symbol != null || hasPointStyles)
											{
												Region oldClip = graphics.Clip;
												graphics.SetClip(PlotArea._rect);
												bool[] visibleFlags = null;
												if (stacker != null)
												{
													visibleFlags = stacker.GetVisibleFlags();
												}
												int[] pointIndexes = hasPointStyles ? segments.GetIndexes(points) : null;
												for (int k = 0; k < pointCount; k++)
												{
													if (visibleFlags == null || visibleFlags[k])
													{
														if (!outOfRange[k])
														{
															PointStyle style = pointIndexes != null ? data.PointStylesList.SelectStyle(data.SeriesList.IndexOf(series), pointIndexes[k]) : null;
															if (style != null)
															{
																if (effects != null)
																{
																	effects.Add(new SymbolEffect(style.SymbolStyle.Color, screenPoints[k], style.SymbolStyle.Shape, EffectsPainter.ToPixels((float)style.SymbolStyle.Size)));
																}
																else
																{
																	style.DrawSymbol(graphics, screenPoints[k]);
																}
															}
															else
															{
																if (symbol != null)
																{
																	if (effects != null)
																	{
																		effects.Add(new SymbolEffect(symbol.Color, screenPoints[k], series.SymbolStyle.Shape, EffectsPainter.ToPixels((float)symbol.Size)));
																	}
																	else
																	{
																		symbol.DrawShape(graphics, screenPoints[k]);
																	}
																}
															}
														}
													}
												}
												graphics.SetClip(oldClip, CombineMode.Replace);
												oldClip.Dispose();
											}
										}
									}
									// The symbol's resources are released. The pen is disposed
									// only when it was created in this method and not supplied by
									// the event.
									if (symbol != null)
									{
										symbol.ReleaseResources();
										symbol = null;
									}
									if (pen != null)
									{
										if (ownsPen)
										{
											pen.Dispose();
										}
									}
									drawArgs.Release();
								}
							}
							// PostDraw is raised for every series not taken over by a Draw
							// handler, even if it has no points or is not displayed.
							if (series.HasPostDraw && !handled)
							{
								series.RaisePostDraw(new PostDrawSeriesEventArgs(series, graphics));
							}
						}
					}
					// All collected effects are rendered in one pass. The mapper is disposed
					// afterwards, and restoring the saved state also undoes the ellipse clip.
					if (effects != null)
					{
						EffectsPainter.Render(graphics, effects);
						effects.Dispose();
					}
					mapper.Dispose();
				}
				graphics.Restore(state);
			}
		}
	}
	/// <summary>
	/// Draws a radar chart. Each category group gets its own spoke, and each series is drawn as an
	/// outline or a filled shape across those spokes.
	/// </summary>
	[TypeConverter(typeof(C1.Win.C1ChartBase.c1ChartTypeConverter))]
	internal class RadarChartType : ChartElement
	{
		public RadarChartType(PlotRect plotRect, ChartGroup group)
			: base(plotRect, group)
		{
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal Chart2DTypeEnum GetChartType()
		{
			return ChartGroup.ChartType;
		}
		/// <summary>
		/// Draws all radar series. Unlike the polar version, this walks the series list in reverse
		/// and uses list positions as series indexes.
		/// </summary>
		public override void Draw(Graphics graphics, Rectangle bounds)
		{
			ChartGroup._plotCache = null;
			if (PlotArea.Visible)
			{
				ChartAxis angleAxis = this.GetAxes().AxisX();
				ChartAxis radiusAxis = this.GetAxes().AxisY();
				if (angleAxis.GetCircular() == null)
				{
					return;
				}
				GraphicsState state = graphics.Save();
				ChartData data = ChartGroup.ChartData;
				bool hasPointStyles = data.PointStylesList.Count > 0 || data.HighLight.Enabled;
				GraphicsPath clipPath = new GraphicsPath();
				clipPath.AddEllipse(angleAxis.GetPlotRect());
				graphics.SetClip(clipPath);
				clipPath.Dispose();
				clipPath = null;
				// The cache gets the category map only when stacked, and a Points list only when
				// the chart is filled.
				RadarSeries radarCache = new RadarSeries(PlotArea, ChartGroup);
				ChartGroup._plotCache = radarCache;
				int seriesCount = data.SeriesList.Count;
				if (seriesCount > 0)
				{
					double angleScale = angleAxis.GetScale();
					double radiusScale = radiusAxis.GetScale();
					double angleOffset = angleAxis.GetOffset();
					double radiusOffset = radiusAxis.GetOffset();
					CoordinateMapper mapper = this.CalcTransform(angleScale, radiusScale, angleOffset, radiusOffset, false);
					double radiusMax = radiusAxis.GetMaximum();
					double radiusMin = radiusAxis.GetMinimum();
					bool angleReversed = angleAxis.IsReversed();
					bool radiusReversed = radiusAxis.IsReversed();
					bool filled = ChartGroup.Radar.Filled;
					// Groups the data into GroupCount categories, where each group is looked up by
					// series index. In stacked mode AccumulateGroups runs first.
					SeriesValueIndex valueIndex = new SeriesValueIndex(data);
					if (ChartGroup.Stacked)
					{
						valueIndex.AccumulateGroups();
						radarCache.SetCategoryMap(valueIndex);
					}
					int groupCount = valueIndex.GroupCount;
					// The spoke spacing is the circular maximum split evenly across the groups.
					// For example, a maximum of 360 degrees with 6 groups gives 60°, which is π/3
					// radians.
					double angleStep = angleAxis.GetCircular().DisplayToRadians(angleAxis.GetCircularMax() / (double)groupCount);
					// Adds a quarter turn. Because Y is negated later, the first spoke points
					// straight up when the axis start is 0.
					double startAngle = angleAxis.GetCircular().GetStartRadians() + 1.5707963267948966;
					// One slot per group. The buffer is reused for each series and refilled in
					// full before it is read.
					DataPoint[] values = new DataPoint[groupCount];
					if (filled)
					{
						radarCache.Points = new ArrayList();
					}
					bool hasDrawHandler = this.GetChart().HasDrawDataSeries;
					EffectCollection effects;
					if (HasVisualEffects)
					{
						effects = new EffectCollection();
					}
					else
					{
						effects = null;
					}
					// Series are drawn from last to first, so the first series in the list ends up
					// on top.
					for (int seriesIndex = data.SeriesList.Count - 1; seriesIndex >= 0; seriesIndex--)
					{
						ChartDataSeries series = data.SeriesList[seriesIndex];
						// A Draw handler that returns true suppresses only the segment drawing and
						// the closing segment below. The PostDraw event is still raised for that
						// series.
						bool handled = false;
						if (series.HasDraw)
						{
							handled = series.RaiseDraw(new DrawSeriesEventArgs(series, graphics));
						}
						if (series.PointData.Length > 0)
						{
							if (series.Display == SeriesDisplayEnum.Show || series.Display == SeriesDisplayEnum.ExcludeHoles)
							{
								FitTypeEnum fitType = series.FitType;
								DrawDataSeriesEventArgs drawArgs = null;
								// The DrawDataSeries event is raised only when a handler is
								// attached, so drawArgs can be null further down.
								if (hasDrawHandler)
								{
									drawArgs = new DrawDataSeriesEventArgs(this.PlotArea, seriesIndex, this.PlotBounds);
									this.GetChart().OnDrawDataSeries(series, drawArgs);
								}
								bool ownsPen = true;
								Pen pen;
								// A filled chart with borders uses a border-colour pen. Unfilled
								// charts take the event's brush or pen when one is given.
								// Otherwise the point style's line style or the series line style
								// is used.
								if (filled && this.HasBorders())
								{
									pen = new Pen(this.GetBorderColor());
								}
								else if (!filled && drawArgs != null && drawArgs.Brush != null)
								{
									pen = new Pen(drawArgs.Brush, (float)series.LineStyle.Thickness);
								}
								else if (!filled && drawArgs != null && drawArgs.Pen != null)
								{
									pen = drawArgs.Pen;
									ownsPen = false;
								}
								else
								{
									PointStyle pointStyle = data.PointStylesList.GetActiveStyle(seriesIndex);
									if (pointStyle != null)
									{
										pen = pointStyle.LineStyle._createPen();
									}
									else
									{
										pen = series.LineStyle._createPen(true);
									}
								}
								// The fill comes from the event brush when present, otherwise from
								// the series FillStyle sized to the plot bounds.
								Brush fillBrush = null;
								if (filled)
								{
									if (drawArgs != null && drawArgs.Brush != null)
									{
										fillBrush = drawArgs.Brush;
									}
									else
									{
										fillBrush = series.FillStyle.GetBrush(this.PlotBounds);
									}
								}
								C1.Win.C1ChartBase.SymbolRenderer symbol = null;
								// Filled radars get no series symbols.
								if (series.SymbolStyle.Shape != SymbolShapeEnum.None && !filled)
								{
									symbol = new C1.Win.C1ChartBase.SymbolRenderer((C1.Win.C1ChartBase.SymbolShapeEnum)series.SymbolStyle.Shape, series.SymbolStyle.Color, series.SymbolStyle.Size, null);
									Color outlineColor = series.SymbolStyle.OutlineColor;
									if (!outlineColor.IsEmpty)
									{
										symbol.BorderColor = series.SymbolStyle.OutlineColor;
										symbol.BorderWidth = series.SymbolStyle.OutlineWidth;
									}
								}
								// For each group, a missing entry leaves an undefined point.
								// Otherwise X is the spoke angle, for example 2π/3 for group 2 at
								// π/3 spacing. In a filled chart, hole values are pinned to the
								// centre radius (the minimum, or the maximum when reversed) so the
								// shape stays closed, unless ExcludeHoles is set.
								int valueCount = 0;
								for (int k = 0; k < groupCount; k++)
								{
									SeriesValueIndex.ValueGroup valueGroup = valueIndex.GetGroup(k);
									SeriesValueIndex.ValuePoint entry = valueGroup.FindEntry(seriesIndex);
									if (entry == null)
									{
										values[k] = DataPoint.CreateUndefined();
									}
									else
									{
										values[k] = new DataPoint(k * angleStep, 0);
										if (filled && series.Display != SeriesDisplayEnum.ExcludeHoles && series.IsHole(entry.Amount))
										{
											if (radiusReversed)
											{
												values[k].Y = radiusMax;
											}
											else
											{
												values[k].Y = radiusMin;
											}
										}
										else
										{
											values[k].Y = entry.Amount;
										}
										valueCount++;
									}
								}
								// Only defined entries are copied, which packs the points into
								// exactly valueCount slots.
								DataPoint[] points = new DataPoint[valueCount];
								int pointCount = 0;
								for (int k = 0; k < groupCount; k++)
								{
									if (!double.IsNaN(values[k].X))
									{
										points[pointCount] = new DataPoint(values[k].X, values[k].Y);
										pointCount++;
									}
								}
								// When the hole value is 0, a point on the first spoke gets X set
								// to the smallest positive double, so its X no longer equals the
								// hole value.
								if (data.Hole == 0.0)
								{
									for (int k = 0; k < points.Length; k++)
									{
										if (points[k].X == 0.0)
										{
											points[k].X = double.Epsilon;
										}
									}
								}
								ChartElementList segments = new ChartElementList(data.Hole, points, series.Display == SeriesDisplayEnum.ExcludeHoles, hasPointStyles);
								// For unfilled charts, these track the first point of the first
								// multi-point segment and the last point of the last one. They are
								// used later to draw the segment that closes the outline.
								bool firstOutOfRange = false;
								bool lastOutOfRange = false;
								DataPoint firstPoint = DataPoint.CreateUndefined();
								DataPoint lastPoint = DataPoint.CreateUndefined();
								int segmentIndex = 0;
								if (!handled)
								{
									IEnumerator enumerator = segments.GetEnumerator();
									while (enumerator.MoveNext())
									{
										DataPoint[] segment = (DataPoint[])enumerator.Current;
										int segmentLength = segment.Length;
										int[] pointIndexes = hasPointStyles ? segments.GetIndexes(segment) : null;
										bool[] outOfRange = new bool[segmentLength];
										for (int k = 0; k < segmentLength; k++)
										{
											// The conversion matches the polar one, except that a
											// reversed angle axis negates X, which mirrors the
											// chart left to right. For example, with min 0, value
											// 5 and X 0, the angle is π/2 and the point becomes
											// (0,-5), straight up.
											double angle = segment[k].X + startAngle;
											double radius;
											if (radiusReversed)
											{
												radius = radiusMax - segment[k].Y;
											}
											else
											{
												radius = segment[k].Y - radiusMin;
											}
											outOfRange[k] = segment[k].Y > radiusMax || segment[k].Y < radiusMin;
											segment[k].X = radius * System.Math.Cos(angle);
											if (angleReversed)
											{
												segment[k].X = -segment[k].X;
											}
											segment[k].Y = -(radius * System.Math.Sin(angle));
										}
										if (segmentLength > 1 && double.IsNaN(firstPoint.X) && !filled)
										{
											firstPoint.X = segment[0].X;
											firstPoint.Y = segment[0].Y;
											firstOutOfRange = outOfRange[0];
										}
										if (segmentLength > 1 && !filled)
										{
											lastPoint.X = segment[segmentLength - 1].X;
											lastPoint.Y = segment[segmentLength - 1].Y;
											lastOutOfRange = outOfRange[segmentLength - 1];
										}
										PointF[] screenPoints = mapper.GetPoints(segment);
										// In a filled chart, each segment's screen points are
										// stored in the cache together with the series' list index
										// and the segment number.
										if (radarCache.Points != null)
										{
											radarCache.Points.Add(new SeriesChartDrawer.PlotPointSet(ChartGroup.ChartData.SeriesList.IndexOf(series), segmentIndex, screenPoints, false));
										}
										segmentIndex++;
										int screenCount = screenPoints.Length;
										if (screenCount > 1)
										{
											GraphicsPath path = new GraphicsPath();
											if (filled)
											{
												path.StartFigure();
											}
											bool tooShort = fitType == FitTypeEnum.Spline && screenCount < 3 || fitType == FitTypeEnum.Beziers && screenCount < 4;
											if (fitType == FitTypeEnum.Line || tooShort)
											{
												path.AddLines(screenPoints);
											}
											else if (fitType == FitTypeEnum.Beziers && !filled)
											{
												int total = screenPoints.Length;
												int bezierCount = this.IntDivide(total - 4, 3) * 3 + 4;
												int rest = total - bezierCount;
												if (bezierCount > 0)
												{
													PointF[] bezierPoints = new PointF[bezierCount];
													for (int k = 0; k < bezierCount; k++)
													{
														bezierPoints[k] = screenPoints[k];
													}
													path.AddBeziers(bezierPoints);
													if (rest > 0)
													{
														graphics.DrawPath(pen, path);
														path.Dispose();
														path = new GraphicsPath();
														bezierPoints = new PointF[rest + 1];
														int target = 0;
														for (int k = bezierCount - 1; k < total; k++)
														{
															bezierPoints[target] = screenPoints[k];
															target++;
														}
														path.AddLines(bezierPoints);
													}
												}
											}
											else
											{
												// Splines, filled Béziers and any other fit type
												// land here. The first point is repeated at the end,
												// so the curve closes on itself.
												PointF[] closedPoints = new PointF[screenPoints.Length + 1];
												Array.Copy(screenPoints, closedPoints, screenPoints.Length);
												closedPoints[closedPoints.Length - 1] = closedPoints[0];
												path.AddCurve(closedPoints);
											}
											// In effects mode, a filled shape becomes a
											// PathEffect. It uses a solid brush's colour, or the
											// fill's AlphaColor1 for other brushes, and gets no
											// outline. An unfilled shape becomes a line effect
											// instead.
											if (effects != null)
											{
												if (filled)
												{
													path.CloseFigure();
													if (fillBrush != null)
													{
														SolidBrush solidBrush = fillBrush as SolidBrush;
														Color fillColor;
														if (solidBrush == null)
														{
															fillColor = series.FillStyle.AlphaColor1;
														}
														else
														{
															fillColor = solidBrush.Color;
														}
														effects.Add(new PathEffect(fillColor, path));
													}
												}
												else
												{
													FitLineEffect lineEffect = new FitLineEffect(pen.Color, path, EffectsPainter.ToPixels(pen.Width), graphics.Clip);
													lineEffect.Closed = fitType == FitTypeEnum.Line || screenPoints.Length < 4;
													effects.Add(lineEffect);
												}
											}
											else
											{
												// Without effects, a filled shape is closed and
												// filled, then outlined with the pen.
												if (filled)
												{
													path.CloseFigure();
													if (fillBrush != null)
													{
														graphics.FillPath(fillBrush, path);
													}
												}
												graphics.DrawPath(pen, path);
												path.Dispose();
											}
										}
										// pointPos moves through the screen points in step with
										// the out-of-range flags and the point indexes. In effects
										// mode the symbol and the style are both passed to Layer.
										if (symbol != null || hasPointStyles)
										{
											int pointPos = 0;
											Region oldClip = graphics.Clip;
											graphics.SetClip(PlotArea._rect);
											foreach (PointF screenPoint in screenPoints)
											{
												if (!outOfRange[pointPos])
												{
													PointStyle style;
													if (pointIndexes == null)
													{
														style = null;
													}
													else
													{
														style = data.PointStylesList.SelectStyle(seriesIndex, pointIndexes[pointPos]);
													}
													if (effects != null)
													{
														this.Layer(effects, symbol, style, screenPoint);
													}
													else if (style != null)
													{
														style.DrawSymbol(graphics, screenPoint);
													}
													else if (symbol != null)
													{
														symbol.DrawShape(graphics, screenPoint);
													}
												}
												pointPos++;
											}
											graphics.SetClip(oldClip, CombineMode.Replace);
											oldClip.Dispose();
										}
									}
								}
								// This joins the last drawn point back to the first for unfilled
								// outlines whose two ends differ. Only straight-line fits get the
								// joining line, because closed splines already return to their
								// start. Symbols are drawn again at both ends, styled by indexes 0
								// and valueCount - 1.
								if (!filled && !double.IsNaN(firstPoint.X) && !firstPoint.SameAs(lastPoint))
								{
									PointF firstScreen = mapper.GetPoint(firstPoint);
									PointF lastScreen = mapper.GetPoint(lastPoint);
									if (fitType == FitTypeEnum.Line)
									{
										GraphicsPath closingPath = new GraphicsPath();
										closingPath.AddLine(firstScreen, lastScreen);
										if (effects != null)
										{
											effects.Add(new FitLineEffect(pen.Color, closingPath, EffectsPainter.ToPixels(pen.Width), graphics.Clip));
										}
										else
										{
											graphics.DrawPath(pen, closingPath);
											closingPath.Dispose();
										}
									}
									if (symbol != null)
									{
										Region oldClip = graphics.Clip;
										graphics.SetClip(PlotArea._rect);
										if (!firstOutOfRange)
										{
											PointStyle firstStyle;
											if (!hasPointStyles)
											{
												firstStyle = null;
											}
											else
											{
												firstStyle = data.PointStylesList.SelectStyle(seriesIndex, 0);
											}
											if (effects != null)
											{
												this.Layer(effects, symbol, firstStyle, firstScreen);
											}
											else if (firstStyle != null)
											{
												firstStyle.DrawSymbol(graphics, firstScreen);
											}
											else if (symbol != null)
											{
												symbol.DrawShape(graphics, firstScreen);
											}
										}
										if (!lastOutOfRange)
										{
											PointStyle lastStyle;
											if (!hasPointStyles)
											{
												lastStyle = null;
											}
											else
											{
												lastStyle = data.PointStylesList.SelectStyle(seriesIndex, valueCount - 1);
											}
											if (effects != null)
											{
												this.Layer(effects, symbol, lastStyle, lastScreen);
											}
											else if (lastStyle != null)
											{
												lastStyle.DrawSymbol(graphics, lastScreen);
											}
											else if (symbol != null)
											{
												symbol.DrawShape(graphics, lastScreen);
											}
										}
										graphics.SetClip(oldClip, CombineMode.Replace);
										oldClip.Dispose();
									}
								}
								// The pen is disposed only when it was created here, not when it
								// came from the event.
								if (symbol != null)
								{
									symbol.ReleaseResources();
									symbol = null;
								}
								if (drawArgs != null)
								{
									drawArgs.Release();
								}
								if (ownsPen)
								{
									pen.Dispose();
								}
							}
						}
						// Raised for every series, including ones a Draw handler took over and
						// ones with no points.
						if (series.HasPostDraw)
						{
							series.RaisePostDraw(new PostDrawSeriesEventArgs(series, graphics));
						}
					}
					if (effects != null)
					{
						EffectsPainter.Render(graphics, effects);
						effects.Dispose();
					}
					mapper.Dispose();
				}
				graphics.Restore(state);
			}
		}
	}
	/// <summary>
	/// Pairs a row and column with a rectangle. The field defaults of -1 and Empty are always
	/// overwritten by the constructor.
	/// </summary>
	internal class CellLocation
	{
		public int Row = -1;
		public int Column = -1;
		public Rectangle Bounds = Rectangle.Empty;
		public CellLocation(int row, int column, Rectangle bounds)
		{
			this.Row = row;
			this.Column = column;
			this.Bounds = bounds;
		}
	}
	/// <summary>
	/// A list of CellLocation entries used to look up a cell's rectangle.
	/// </summary>
	internal class CellBoundsList : ArrayList
	{
		/// <summary>
		/// A linear scan that returns the first entry matching both row and column, or
		/// Rectangle.Empty when there is none. Any element that is not a CellLocation makes the
		/// foreach cast throw.
		/// </summary>
		public Rectangle FindBounds(int row, int column)
		{
			Rectangle result = Rectangle.Empty;
			foreach (CellLocation location in this)
			{
				if (location.Row == row && location.Column == column)
				{
					return location.Bounds;
				}
			}
			return result;
		}
	}
}
