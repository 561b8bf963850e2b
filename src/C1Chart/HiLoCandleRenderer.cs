/*
 * Draws the series of a high-low, high-low-open-close or candle chart group into its plot area.
 * Draw maps each point's values through the X axis and the primary or secondary Y axis, and treats
 * non-positive values on log axes as holes. Without visual effects it strokes lines and boxes in
 * data coordinates through the nested ChartPainter. With visual effects it builds pixel-space
 * GraphicsPath shapes via _DrawHiLoBar and _DrawCandle, which are rendered together after all
 * series. Fill colors, open/close ticks and widths come from the group's HiLoData settings.
 */
#pragma warning disable 1591
namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;

	using C1.Util.VisualEffects;
	using C1.Win.C1ChartBase;

	[TypeConverter(typeof(c1ChartTypeConverter))]
	internal class HiLoCandleRenderer : ChartElement
	{
		/// <summary>
		/// Draws in data coordinates: each shape is mapped to pixels by the held CoordinateMapper
		/// before being drawn on the held Graphics. Flush releases the mapper, so it must come
		/// after the last drawing call.
		/// </summary>
		private class ChartPainter
		{
			private System.Drawing.Graphics graphics;
			internal CoordinateMapper transform;
			public ChartPainter(Graphics gr, CoordinateMapper mapper)
			{
				this.graphics = gr;
				this.transform = mapper;
			}
			/// <summary>
			/// A null pen draws nothing. Without a mapper, the coordinates are used as pixel values
			/// unchanged.
			/// </summary>
			public void DrawLine(Pen pen, double x1, double y1, double x2, double y2)
			{
				if (pen == null)
				{
					return;
				}
				DataPoint[] pts = new DataPoint[] { new DataPoint(x1, y1), new DataPoint(x2, y2) };
				if (this.transform != null)
				{
					this.transform.TransformPoints(pts);
				}
				this.graphics.DrawLine(pen, (float)pts[0].X, (float)pts[0].Y, (float)pts[1].X, (float)pts[1].Y);
			}
			/// <summary>
			/// Fills before outlining so the border stays on top. A box whose mapped width or
			/// height is not positive gets neither fill nor outline.
			/// </summary>
			public void DrawCandleBox(Pen pen, Brush brush, CandleBox rect)
			{
				CandleBox r = this.transform.TransformBox(rect);
				System.Drawing.RectangleF rf = r.CFullBounds;
				if (rf.Width > 0 && rf.Height > 0)
				{
					if (brush != null)
					{
						this.graphics.FillRectangle(brush, rf.X, rf.Y, rf.Width, rf.Height);
					}
					if (pen != null)
					{
						this.graphics.DrawRectangle(pen, rf.X, rf.Y, rf.Width, rf.Height);
					}
				}
			}
			public void Flush()
			{
				if (this.transform != null)
				{
					this.transform.Dispose();
				}
			}
		}
		public HiLoCandleRenderer(PlotRect parent, ChartGroup chartGroup) : base(parent, chartGroup)
		{
		}
		private HiLoData HiLoData_Sorted
		{
			get
			{
				return this.ChartGroup.HiLoData;
			}
		}
		private bool ShowOpen
		{
			get
			{
				return this.HiLoData_Sorted.ShowOpen;
			}
		}
		private bool ShowClose
		{
			get
			{
				return this.HiLoData_Sorted.ShowClose;
			}
		}
		private bool FullWidth
		{
			get
			{
				return this.HiLoData_Sorted.FullWidth;
			}
		}
		private bool IsHiLo
		{
			get
			{
				return this.ChartGroup.ChartType == Chart2DTypeEnum.HiLo;
			}
		}
		private bool IsHiLoOpenClose
		{
			get
			{
				return this.ChartGroup.ChartType == Chart2DTypeEnum.HiLoOpenClose;
			}
		}
		private bool IsCandle
		{
			get
			{
				return this.ChartGroup.ChartType == Chart2DTypeEnum.Candle;
			}
		}
		/// <summary>
		/// Combined with IsTransposed in Draw to choose the sign of the tick and body widths.
		/// </summary>
		internal bool IsInverted
		{
			get
			{
				return this.GetAxes().AxisX().IsReversed();
			}
		}
		public override void Draw(Graphics g, Rectangle clipRect)
		{
			// Cleared first so that, when the plot area is hidden, no mapping from an earlier draw
			// stays on the group.
			this.ChartGroup._plotCache = null;
			if (this.PlotArea.Visible)
			{
				System.Drawing.Drawing2D.GraphicsState gState = g.Save();
				Rectangle plotRect = new Rectangle(this.GetAxes()._left, this.PlotArea._top, this.GetAxes()._width, this.PlotArea._height);
				plotRect.Inflate(0, 1); // 1 pixel each on top and bottom to prevent the bars being clipped

				ChartData cd = this.ChartGroup.ChartData;

				ChartAxis xAxisInfo = this.GetAxes().AxisX();
				ChartAxis yAxisInfo;
				// A DrawingOrder of 0 uses the primary Y axis; any other value uses Y2.
				if (this.ChartGroup.DrawingOrder == 0)
				{
					yAxisInfo = this.GetAxes().AxisY();
				}
				else
				{
					yAxisInfo = this.GetAxes().AxisY2();
				}

				PlotCacheMapping plotCache = new PlotCacheMapping(this.PlotArea, this.ChartGroup);
				this.ChartGroup._plotCache = plotCache;

				// On a log scale, values <= 0 are treated as holes,
				// separately for the "x" and "y" data.
				bool ignoreHoleX0 = xAxisInfo.GetLogScale();
				bool ignoreHoleY0 = yAxisInfo.GetLogScale();
				int i;
				double xScale = xAxisInfo.GetScale();
				double yScale = yAxisInfo.GetScale();
				double xOrg = xAxisInfo.GetOffset();
				double yOrg = yAxisInfo.GetOffset();
				double xMin = xAxisInfo.GetMinimum();
				double xMax = xAxisInfo.GetMaximum();

				plotCache.SetScale(this.IsTransposed, xScale, yScale, xOrg, yOrg);
				// Functions and trends are clipped to the plot area itself; series later use the
				// slightly taller plotRect.
				g.SetClip(this.PlotArea._rect);

				// Functions and trends are drawn in two passes: this one before the series, and
				// the one at the end after them.
				cd.FunctionsList.Draw(g, false);
				int nSeries = cd.SeriesList.Count;
				if (nSeries > 0)
				{
					cd.TrendsList.Draw(g, this.ChartGroup, false);

					g.SetClip(plotRect);

					// One painter is shared by every series and point of this draw and flushed
					// after the loop.
					ChartPainter orthoLines = new ChartPainter(g, this.CalcTransform(xScale, yScale, xOrg, yOrg, this.IsTransposed));

					// When visual effects are on, shapes are collected here instead of drawn, then
					// rendered in one batch after all series.
					EffectCollection visualEffects0 = this.HasVisualEffects ? new EffectCollection() : null;

					foreach (ChartDataSeries cds in cd.SeriesList)
					{
						// check handler return value
						if (cds.HasDraw && cds.RaiseDraw(new DrawSeriesEventArgs(cds, g)))
						{
							// A handler returning true replaces the default drawing of this
							// series; the continue also skips the PostDraw event below.
							continue;
						}

						if (cds.PointData.Length > 0)
						{
							if (cds.Display == SeriesDisplayEnum.Show || cds.Display == SeriesDisplayEnum.ExcludeHoles)
							{
								Pen pen = null;

								int iSeries = cd.SeriesList.IndexOf(cds);
								DrawDataSeriesEventArgs ddsea = new DrawDataSeriesEventArgs(this.PlotArea, iSeries, this.PlotBounds);
								this.GetChart().OnDrawDataSeries(cds, ddsea);
								// A brush supplied by a DrawDataSeries handler takes precedence
								// and becomes a pen with the series line thickness.
								if ((ddsea.Brush != null))
								{ pen = new Pen(ddsea.Brush, (float)cds.LineStyle.Thickness); }
								else
								{ pen = cds.LineStyle._createPen(); }

								if (pen != null)
								{
									double tickHalfWidth;
									// Dividing by the X scale turns the pixel width into data
									// units. Example: symbol size 10 with xScale 2 gives 5 units.
									// For the other chart types, size 4 and thickness 1 give (4 +
									// 0.5·2)/2 = 2.5.
									if (this.IsCandle)
									{
										tickHalfWidth = cds.SymbolStyle.Size / xScale;
									}
									else
									{
										tickHalfWidth = (cds.SymbolStyle.Size + 0.5f * (cds.LineStyle.Thickness + 1)) / xScale;
									}
									// The sign is negated when exactly one of IsTransposed and
									// IsInverted is true; when both are true they cancel.
									if (this.IsTransposed != this.IsInverted)
									{ tickHalfWidth = -tickHalfWidth; }

									for (int j = 0, jMax = cds.Calculator.GetCount(); j < jMax; j++)
									{
										// pen0 keeps the series pen, so a point style's pen can
										// replace it for this point only and be swapped back at
										// the end of the iteration.
										Pen pen0 = pen;

										PointStyle pointStyle = cd.PointStylesList.SelectStyle(cd.SeriesList.IndexOf(cds), j);
										if (pointStyle != null)
										{ pen = pointStyle.LineStyle._createPen(); }

										double[] data = cds.Calculator.GetValues(j);

										// On log axes, non-positive values become holes before
										// filtering, so they are skipped rather than passed to the
										// log transform. Example: a 0 in data[2] on a log Y axis
										// drops the whole point.
										if ((ignoreHoleX0) && data[0] <= 0)
										{ data[0] = cd.Hole; }
										if ((ignoreHoleY0))
										{
											for (i = 1; i < data.Length; i++)
											{
												if (data[i] <= 0)
												{ data[i] = cd.Hole; }
											}
										}

										// filter out holes and values outside of visible range
										if ( !cds.IsHole(data[0])
											&& !cds.IsHole(data[1])
											&& !cds.IsHole(data[2])
											&& data[0] >= xMin
											&& data[0] <= xMax)
										{
											// Apply the log transform, if applicable
											if ((ignoreHoleX0))
											{ data[0] = xAxisInfo.ComputeLogValue(data[0]); }
											// The hole check keeps open/close values that are
											// holes from going through ComputeLogValue.
											if ((ignoreHoleY0))
											{
												for (i = 1; i < data.Length; i++)
												{
													if (!cds.IsHole(data[i]))
													{ data[i] = yAxisInfo.ComputeLogValue(data[i]); }
												}
											}

											if (this.IsCandle)
											{
												// Candles also need data[3] and data[4]; a point
												// missing either is not drawn.
												if (!cds.IsHole(data[3]) && !cds.IsHole(data[4]))
												{
													if (visualEffects0 != null)
													{
														_DrawCandle(visualEffects0, pen, cds, pointStyle, data, xScale, yScale, xOrg, yOrg);
													}
													else
													{
														// bullet is true when data[4] is below data[3]. The
														// swap makes data[1] the larger of the first two
														// values, so each wick below runs from one extreme
														// to the body edge on its side.
														bool bullet = data[4] < data[3];
														double temp = 0.0;
														if (data[1] < data[2])
														{
															temp = data[1];
															data[1] = data[2];
															data[2] = temp;
														}
														// Line for potential range (from low to high values)
														if (bullet)
														{
															// The wicks stop at the body instead of crossing it.
															// Example: data[3] 12, data[4] 10 and extremes 15
															// and 8 give lines from 15 to 12 and from 8 to 10.
															orthoLines.DrawLine(pen, data[0], data[1], data[0], data[3]);
															orthoLines.DrawLine(pen, data[0], data[2], data[0], data[4]);
														}
														else
														{
															orthoLines.DrawLine(pen, data[0], data[1], data[0], data[4]);
															orthoLines.DrawLine(pen, data[0], data[2], data[0], data[3]);
														}

														// Big rectangle for the "body" (from open to close values)
														double y;
														// The box starts at the smaller of data[3] and
														// data[4] and spans their difference. Its left edge
														// is half the width left of x, so the body is
														// centered on the point.
														if (bullet)
														{
															y = data[4];
														}
														else
														{
															y = data[3];
														}
														CandleBox rect = new CandleBox(data[0] - tickHalfWidth / 2, y, tickHalfWidth, Math.Abs(data[4] - data[3]));

														// when explicit drawing, use brush set by user
														Color fillColor;
														// Boxes whose bullet value equals FillFalling take
														// the line color. The others are transparent when
														// FillTransparent is set, otherwise they take the
														// point style's or the series' symbol color.
														if (bullet == this.HiLoData_Sorted.FillFalling)
														{
															fillColor = pen.Color;
														}
														else if (this.HiLoData_Sorted.FillTransparent)
														{
															fillColor = Color.Transparent;
														}
														else
														{
															fillColor = pointStyle != null
																? pointStyle.SymbolStyle.Color
																: cds.SymbolStyle.Color;
														}
														// Equal data[3] and data[4] give a zero-height box,
														// which DrawCandleBox would skip, so a horizontal
														// line across the box width is drawn instead.
														if (rect.Height == 0)
														{
															orthoLines.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Top);
														}
														else
														{
															Brush fillBrush = null;
															// The handler's brush fills only the boxes that
															// would otherwise get the line color.
															if (ddsea.Brush != null && bullet == this.HiLoData_Sorted.FillFalling)
															{
																fillBrush = ddsea.Brush;
															}
															else
															{
																fillBrush = new SolidBrush(fillColor);
															}
															orthoLines.DrawCandleBox(pen, fillBrush, rect);
															// The same condition as above decides ownership: the
															// handler's brush is left alone, and only the
															// SolidBrush created here is disposed.
															if (ddsea.Brush == null || bullet != this.HiLoData_Sorted.FillFalling)
															{
																fillBrush.Dispose();
															}
														}
													}
												}
											}
											else
											{
												// Vertical, high-low line at each X
												if (visualEffects0 != null)
												{
													_DrawHiLoBar(visualEffects0, pen, cds, data, xScale, yScale, xOrg, yOrg);
												}
												else
												{
													// The vertical line spans data[1] to data[2].
													// HiLoOpenClose charts add a tick for data[3] on one
													// side and for data[4] on the other.
													orthoLines.DrawLine(pen, data[0], data[1], data[0], data[2]);

													if (this.IsHiLoOpenClose)
													{
														double w = 0.0;
														if (!cds.IsHole(data[3]) && this.ShowOpen)
														{
															// FullWidth makes a tick cross the line. Example: x
															// 5 and tickHalfWidth 1 give an open tick from 5 to
															// 4, or from 6 to 4 with FullWidth; the close tick
															// mirrors it, ending at 6.
															if (this.FullWidth) { w = tickHalfWidth; }
															orthoLines.DrawLine(pen, data[0] + w, data[3], data[0] - tickHalfWidth, data[3]);
														}
														if (!cds.IsHole(data[4]) && this.ShowClose)
														{
															if (this.FullWidth) { w = -tickHalfWidth; }
															orthoLines.DrawLine(pen, data[0] + w, data[4], data[0] + tickHalfWidth, data[4]);
														}
													}
												}
											}
										}

										// Only a pen created for a point style is disposed here;
										// the series pen is restored and disposed after the loop.
										if (pointStyle != null)
										{
											if (pen != null)
											{
												pen.Dispose();
											}
											pen = pen0;
										}
									}
									if (pen != null)
									{
										pen.Dispose();
									}
								}
								// Called once per drawn series, after the point loop has finished
								// using ddsea.Brush.
								ddsea.Release();
							}
						}

						if (cds.HasPostDraw)
						{
							cds.RaisePostDraw(new PostDrawSeriesEventArgs(cds, g));
						}
					}

					// Effects gathered from all series are rendered in one pass, and then the
					// collection is disposed.
					if (visualEffects0 != null)
					{
						this.EffectsPainter.Render(g, visualEffects0);
						visualEffects0.Dispose();
					}

					// Releases the mapper; the painter must not be used after this.
					orthoLines.Flush();
				}
				else
				{
					plotCache.SetScale(this.IsTransposed, xAxisInfo.GetScale(), yAxisInfo.GetScale(), xAxisInfo.GetOffset(), yAxisInfo.GetOffset());
				}

				g.SetClip(this.PlotArea._rect);

				cd.TrendsList.Draw(g, this.ChartGroup, true);
				cd.FunctionsList.Draw(g, true);

				g.Restore(gState);
			}
		}

		/// <summary>
		/// Builds a point's high-low bar as pixel-space rectangles in one path. A position is value
		/// times factor plus origin. The bar is as wide as the pen in pixels and centered on x. A
		/// bar taller than the border's extra width is shortened by half of it in total, and a
		/// transposed chart swaps X and Y of every rectangle.
		/// </summary>
		private void _DrawHiLoBar(EffectCollection visualEffects, Pen pen, ChartDataSeries cds, double[] yArr, double xFactor, double yFactor, double xOrg, double yOrg)
		{
			float xLong = (float)(yArr[0] * xFactor + xOrg);
			float yLong1 = (float)(yArr[1] * yFactor + yOrg);
			float yLong2 = (float)(yArr[2] * yFactor + yOrg);
			float tickSize = this.EffectsPainter.ToPixels(pen.Width);
			GraphicsPath gPath = new GraphicsPath();
			RectangleF rectF = new RectangleF(xLong - tickSize * 0.5f, Math.Min(yLong1, yLong2), tickSize, Math.Abs(yLong2 - yLong1));
			float m = this.EffectsPainter.ToPixels(this.EffectsPainter.BorderExtraWidth);
			if (rectF.Height > m)
			{ rectF.Inflate(0, -m * 0.5f); }
			if (this.IsTransposed)
			{ rectF = new RectangleF(rectF.Y, rectF.X, rectF.Height, rectF.Width); }
			// rect cannot be empty
			if (rectF.Height == 0)
			{ rectF.Height = 1; }
			if (rectF.Width == 0)
			{ rectF.Width = 1; }

			gPath.AddRectangle(rectF);
			PathEffect fxInfo = new PathEffect(pen.Color);

			if (this.IsHiLoOpenClose)
			{
				// A negative X factor flips which side of x each tick starts on. The data[3] tick
				// normally extends left from x and the data[4] tick right; FullWidth ticks span
				// tickLength on both sides either way.
				bool reversed = xFactor < 0;
				fxInfo.Closed = true;
				float tickLength = this.EffectsPainter.ToPixels((float)cds.SymbolStyle.Size);
				if (!cds.IsHole(yArr[3]) && this.ShowOpen)
				{
					float yLong = (float)(yArr[3] * yFactor + yOrg);
					if (reversed)
					{
						rectF = new RectangleF(FullWidth ? (xLong - tickLength) : xLong, yLong - 0.5f * tickSize, FullWidth ? tickLength * 2 : tickLength, tickSize);
					}
					else
					{
						rectF = new RectangleF(xLong - tickLength, yLong - 0.5f * tickSize, FullWidth ? tickLength * 2 : tickLength, tickSize);
					}
					if (this.IsTransposed) { rectF = new RectangleF(rectF.Y, rectF.X, rectF.Height, rectF.Width); }
					gPath.AddRectangle(rectF);
				}
				if (!cds.IsHole(yArr[4]) && this.ShowClose)
				{
					float yLong = (float)(yArr[4] * yFactor + yOrg);
					if (reversed)
					{
						rectF = new RectangleF(xLong - tickLength, yLong - 0.5f * tickSize, FullWidth ? tickLength * 2 : tickLength, tickSize);
					}
					else
					{
						rectF = new RectangleF(FullWidth ? (xLong - tickLength) : xLong, yLong - 0.5f * tickSize, FullWidth ? tickLength * 2 : tickLength, tickSize);
					}
					if (this.IsTransposed) { rectF = new RectangleF(rectF.Y, rectF.X, rectF.Height, rectF.Width); }
					gPath.AddRectangle(rectF);
				}
			}

			fxInfo.Path = gPath;
			visualEffects.Add(fxInfo);

		}

		/// <summary>
		/// Builds a candle as pixel-space shapes: two pen-wide wick rectangles from each extreme to
		/// the nearer body edge, and a body one symbol size wide. The first two values are swapped
		/// in place as in Draw, so the caller's array is changed.
		/// </summary>
		private void _DrawCandle(EffectCollection visualEffects, Pen pen, ChartDataSeries cds, PointStyle pointStyle, double[] yArr, double xFactor, double yFactor, double xOrg, double yOrg)
		{
			bool bullet = yArr[4] < yArr[3];
			double temp = 0.0;
			if (yArr[1] < yArr[2])
			{
				temp = yArr[1];
				yArr[1] = yArr[2];
				yArr[2] = temp;
			}

			float xLong = (float)(yArr[0] * xFactor + xOrg);
			float yLong1 = (float)(yArr[1] * yFactor + yOrg);
			float yLong2 = (float)(yArr[2] * yFactor + yOrg);
			float yLong3 = (float)(yArr[3] * yFactor + yOrg);
			float yLong4 = (float)(yArr[4] * yFactor + yOrg);

			// add the "head" and "tail" of ink traces
			GraphicsPath gPath = new GraphicsPath();
			float m = this.EffectsPainter.ToPixels(pen.Width * 0.5f);
			bool transposed = this.IsTransposed;
			if (bullet)
			{
				this._AddRectangle(gPath, new RectangleF(xLong - m, Math.Min(yLong1, yLong3), m * 2, Math.Abs(yLong3 - yLong1)), transposed);
				this._AddRectangle(gPath, new RectangleF(xLong - m, Math.Min(yLong2, yLong4), m * 2, Math.Abs(yLong4 - yLong2)), transposed);
			}
			else
			{
				this._AddRectangle(gPath, new RectangleF(xLong - m, Math.Min(yLong1, yLong4), m * 2, Math.Abs(yLong4 - yLong1)), transposed);
				this._AddRectangle(gPath, new RectangleF(xLong - m, Math.Min(yLong2, yLong3), m * 2, Math.Abs(yLong3 - yLong2)), transposed);
			}

			Color fillColor;
			if (bullet == this.HiLoData_Sorted.FillFalling)
			{
				fillColor = pen.Color;
			}
			else if (this.HiLoData_Sorted.FillTransparent)
			{
				fillColor = Color.Transparent;
			}
			else
			{
				fillColor = pointStyle != null
					? pointStyle.SymbolStyle.Color
					: cds.SymbolStyle.Color;
			}

			// Half the symbol size in pixels, so the body is one full symbol size wide and
			// centered on x.
			float tickHalfWidth = this.EffectsPainter.ToPixels((float)cds.SymbolStyle.Size) * 0.5f;

			// Big rectangle for the "body" (from open to close values)
			RectangleF rectF = new RectangleF(xLong - tickHalfWidth, Math.Min(yLong3, yLong4), tickHalfWidth * 2, Math.Abs(yLong3 - yLong4));
			// The rectangle is already swapped here, so the overload that does not transpose is
			// used below, which avoids swapping it back.
			if (this.IsTransposed) { rectF = new RectangleF(rectF.Y, rectF.X, rectF.Height, rectF.Width); }

			// A transparent body also gets a rectangle inset by 1.5 pen half-widths in the same
			// path. Under GraphicsPath's default alternate fill mode, filling the path leaves only
			// the ring between the two rectangles.
			if (fillColor == Color.Transparent)
			{
				this._AddRectangle(gPath, rectF);
				rectF.Inflate(-(m * 1.5f), -(m * 1.5f));
				if (rectF.Width > 0 && rectF.Height > 0)
				{
					gPath.AddRectangle(rectF);
				}
			}
			else
			{
				this._AddRectangle(gPath, rectF);
			}

			Color outlineColor = pen.Color;
			PathEffect fxInfo = new PathEffect(outlineColor, gPath);
			visualEffects.Add(fxInfo);

			// A fill color that differs from the line color gets its own effect, an inset
			// rectangle added after the outline shape.
			if (fillColor != pen.Color && fillColor != Color.Transparent)
			{
				rectF.Inflate(-(m * 1.5f), -(m * 1.5f));
				gPath = new GraphicsPath();
				this._AddRectangle(gPath, rectF);
				fxInfo = new PathEffect(fillColor, gPath);
				visualEffects.Add(fxInfo);
			}
		}

		private void _AddRectangle(GraphicsPath gPath, RectangleF gRect)
		{
			this._AddRectangle(gPath, gRect, false);
		}

		/// <summary>
		/// A zero or negative dimension becomes 1 pixel and is moved back half a pixel to stay
		/// centered. Example: width 0 at X 10 becomes X 9.5 with width 1.
		/// </summary>
		private void _AddRectangle(GraphicsPath gPath, RectangleF gRect, bool transposed)
		{
			if (transposed)
			{
				gRect = new RectangleF(gRect.Y, gRect.X, gRect.Height, gRect.Width);
			}

			// if any of the dimensions are <= 0 generate a rectangle at least 1px
			if (gRect.Width <= 0)
			{
				gRect.X -= 0.5f;
				gRect.Width = 1;
			}

			if (gRect.Height <= 0)
			{
				gRect.Y -= 0.5f;
				gRect.Height = 1;
			}

			gPath.AddRectangle(gRect);
		}
	}
}
