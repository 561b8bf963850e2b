/*
 * Draws a chart group's series as bars, columns, cylinders, cones or pyramids, in flat or 3D form,
 * inside the plot area. Draw clips to the plot, publishes a LineClipper cache holding the axis
 * scales and the value index, then walks each x-group and works out each bar's rectangle in data
 * units, either side by side or stacked. Each rectangle is clamped to the axis ranges, mapped to
 * pixels, then painted or queued as a visual effect. 3D faces and cone or pyramid outlines are
 * collected in the cache's Shapes list, and genSh3dData builds the flat cone or pyramid polygon.
 * Background functions and trends are drawn before the bars and foreground ones after.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Text;
using System.Security.Permissions;
using C1.Util.VisualEffects;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace C1.Win.C1Chart
{
	[TypeConverter(typeof(C1.Win.C1ChartBase.c1ChartTypeConverter))]
	internal class BarSeriesRenderer : ChartElement
	{
		public BarSeriesRenderer(PlotRect plot, ChartGroup par) : base(plot, par)
		{
		}

		/// <summary>
		/// Turns the ClusterWidth percentage into a fraction of the x step, so 80 gives 0.8.
		/// </summary>
		private float GetClusterWidth()
		{
			return ChartGroup.Bar.ClusterWidth / 100.0f;
		}

		/// <summary>
		/// Turns the ClusterOverlap percentage into a fraction of one bar's width; Draw uses it
		/// only for flat charts.
		/// </summary>
		private float GetClusterOverlap()
		{
			return ChartGroup.Bar.ClusterOverlap / 100.0f;
		}
		
		public override void Draw(System.Drawing.Graphics g, System.Drawing.Rectangle chartRect)
		{
			// drop plotting cache:
			ChartGroup._plotCache = null;

			bool stacked = ChartGroup.Stacked;
			// Percent scaling is only honoured when the group is also stacked.
			bool is100 = stacked && ChartGroup.Is100Percent;

			if(PlotArea.Visible)
			{
				// save context of graphics (for following clipping):
				GraphicsState st = g.Save();

				// set clipping:
				Rectangle clipRect = PlotArea._rect;
				// The clip is one pixel larger than the plot on every side, so outlines drawn
				// exactly on the plot edge stay visible.
				clipRect.Inflate(1, 1);
				g.SetClip(clipRect);

				// get series:
				ChartData data = ChartGroup.ChartData;	
				ChartAxis xBase = GetAxes().AxisX();
				ChartAxis yBase;
				// A DrawingOrder of 0 scales values against the primary Y axis; any other value
				// uses Y2.
				if (ChartGroup.DrawingOrder == 0)
					yBase = GetAxes().AxisY();
				else
					yBase = GetAxes().AxisY2();

				// save chart data and scaling (necessary for other classes):
				LineClipper pcache = new LineClipper(PlotArea, ChartGroup);
				ChartGroup._plotCache = pcache;
				int ns = data.SeriesList.Count;
				
				// Scale and offset of both axes feed SetScale on the cache and, when there are
				// series, the transform built by CalcTransform.
				double _x = xBase.GetScale();
				double _y = yBase.GetScale();
				double x = xBase.GetOffset();
				double y = yBase.GetOffset();

				((ChartPlotContext)pcache).SetScale(IsTransposed, _x, _y, x, y);
				
				// draw background functions:
				data.FunctionsList.Draw(g,false);

				// MultiRow takes effect only for 3D, unstacked groups (narrowed below); in that
				// mode each series gets its own depth row instead of its own slot along x.
				bool adjust = ChartGroup.Bar.MultiRow;

				if(ns > 0)
				{
					// drawing trend's lines:
					data.TrendsList.Draw(g, ChartGroup, false);

					// create transforamtion matrix:
					CoordinateMapper transform = CalcTransform(_x, _y, x, y, IsTransposed);
		
					// create pen:
					Pen pen = new Pen(GetBorderColor());
					
					// shadow brush:
					Brush sdwBrush = null;

					// difining: 
					bool sh3D = (PlotArea.view3D.Is3D && ChartGroup.Use3D) ? true : false;
					adjust = adjust && sh3D && !stacked;
					
					// Points are grouped by x value; when stacked, the code below treats each
					// Amount as a running total within its group.
					SeriesValueIndex gd = new SeriesValueIndex(data);

					if (stacked)
						gd.AccumulateGroups();

					pcache.ValueIndex = gd;

					int nx = gd.GroupCount;
					// Worked example: step 1 and ClusterWidth 80 give width 0.8; with 3 visible
					// series and overlap 0.2, each bar is 0.8 / (3*0.8 + 0.2) ≈ 0.308 wide, and
					// the three shifted bars span 0.8 again.
					double x_d_w = gd.MinimumValueStep(); // full interval
					double width = x_d_w * this.GetClusterWidth(); // outer width
					double total_width = width;
					float ro = 0.0f;
					// Overlap stays 0 in 3D, so 3D bars never overlap.
					if (!sh3D) ro = this.GetClusterOverlap();
					int maxgr = gd.VisibleSeriesCount();
					if (maxgr > 1 && !stacked && !adjust)
						total_width = total_width / (maxgr * (1 - ro) + ro);

					bool log_x = xBase.GetLogScale();
					bool log_y = yBase.GetLogScale();
					bool rev_order = false;
					bool rev_order_wrk = false;

					// Cone and pyramid shapes need shape bookkeeping even when the chart is flat.
					bool sh3D_col = (ChartGroup.Bar.Appearance == BarAppearanceEnum.Cone || ChartGroup.Bar.Appearance == BarAppearanceEnum.Pyramid);
					// The Shapes list is emptied on every draw so regions from earlier paints do
					// not pile up.
					if (sh3D || sh3D_col)
						if(pcache.Shapes == null)
							pcache.Shapes = new ExtraShapeList();
						else
							pcache.Shapes.Clear();
					if (sh3D)
					{
						// IsReverseOrder makes the loop below visit groups from last to first;
						// IsReversedFor flips the order of segments within a stack.
						rev_order = PlotArea.view3D.IsReverseOrder;
						rev_order_wrk = PlotArea.view3D.IsReversedFor(yBase);
					}

					// A series whose Draw handler returns true is treated as drawn by the handler;
					// its bars are skipped and it gets no PostDraw call.
					bool[] isseries = new bool[ns];
					for(int i = 0; i < ns; i++)
						if(data[i].HasDraw)
							isseries[i] = data[i].RaiseDraw(new DrawSeriesEventArgs(data[i], g));
						else
							isseries[i] = false;
						
					bool hasDDS = GetChart().HasDrawDataSeries;

					// With visual effects on, every shape is collected here instead of painted,
					// and all of them are rendered together after the loop.
					EffectCollection progressiveVisualEffects = 
						HasVisualEffects ? new EffectCollection() : null;

					// Pixel coordinates of the stack top and of the axis minimum for stacked cones
					// and pyramids; they stay 0 otherwise.
					float left_dx = 0;
					float right_dx = 0;

					for (int ix = 0; ix < nx; ix++)
					{
						int p;
						if (rev_order)
							p = nx - 1 - ix;
						else
							p = ix;

						SeriesValueIndex.ValueGroup axis_vals = gd.GetGroup(p);
						SeriesValueIndex.ValuePoint[] views = axis_vals.ToArray();

						// check side plotting of bars
						bool isserie = true; 
						ChartDataSeries cds = null;
						// len counts points that take a slot (ExcludeHoles holes give theirs up);
						// holes counts hidden series and holes that keep a slot, e.g. 3 points
						// with one hidden and one ExcludeHoles hole give len 2 and holes 1, so the
						// group is still drawn.
						int len = views.Length;
						int holes = 0;
						for (int j = 0; j < len; j++)
						{
							cds = data.SeriesList[views[j].SeriesIndex];
							isserie = (cds.Display != SeriesDisplayEnum.Hide);
							if(isserie)
								if(data.IsHole(views[j].Amount))
									if(cds.Display == SeriesDisplayEnum.ExcludeHoles)
										len--;
									else
										holes++;
							if(!isserie)
								holes++;
						}

						if(len < 1 || (len == holes)) 
							continue;
						
						// now draw them!
						double dxx;
						// The cluster is sized by this group's len rather than the overall series
						// count, so a group with fewer slots is narrower but still centred on its
						// x value.
						if (stacked || adjust)
							dxx = total_width;
						else
							dxx = total_width * (len * (1 - ro) + ro);
						CandleBox f;
						// The first box starts at the cluster's left edge, or at its rightmost
						// slot when order is reversed, and rises from 0.
						if (rev_order && !stacked && !adjust)
							f = new CandleBox(axis_vals.Value + dxx / 2 - total_width, 0, total_width, views[views.Length - 1].Amount);
						else
							f = new CandleBox(axis_vals.Value - dxx / 2, 0, total_width, views[0].Amount);
						bool _first = true;
						for (int j = 0; j < views.Length; j++)
						{
							// Picks which point of the group this pass handles: mirrored for
							// reversed side-by-side bars and for reversed stacks.
							if (rev_order && !stacked && !adjust)
								p = views.Length - 1 - j;
							else if (stacked && rev_order_wrk)
								p = views.Length - 1 - j;
							else
								p = j;
							cds = data.SeriesList[views[p].SeriesIndex];
							isserie = (cds.Display != SeriesDisplayEnum.Hide);
							if (isserie)
								isserie = !isseries[views[p].SeriesIndex];
							// In unstacked charts a value equal to the previous one counts as a
							// hole; the ExcludeHoles continue comes before the Left shift, so the
							// following bars close the gap.
							if(isserie)
								if(data.IsHole(views[p].Amount) || (views[p].SameAsPrevious && !stacked))
									if(cds.Display == SeriesDisplayEnum.ExcludeHoles)
										continue;
									else
										isserie = false;
							// Height is the difference of running totals, e.g. totals 2, 5, 9 give
							// the second segment height 3 and top 2.
							if (stacked) // calculate height
							{
								if (is100)
								{
									// The last running total is the whole stack; with 9, the
									// second segment gets top 2/9 and height 3/9, and a zero total
									// draws nothing.
									double t = views[views.Length - 1].Amount;
									if(t == 0)
									{
										isserie = false;
									}
									else
									{
										f.Height = views[p].Amount / t;
										// In a reversed stack, p == 0 is visited last and would
										// keep the previous segment's top, so it is reset to 0.
										if (rev_order_wrk && p == 0)
										{
											f.Top = 0;
										}
										else if (p > 0)
										{
											f.Height = f.Height - views[p - 1].Amount / t;
											f.Top = views[p - 1].Amount / t;
										}
									}
								}
								else
								{
									f.Height = views[p].Amount;
									if (rev_order_wrk && p == 0)
									{
										f.Top = 0;
									}
									else if (p > 0)
									{
										f.Height = f.Height - views[p - 1].Amount;
										f.Top = views[p - 1].Amount;
									}
								}
							}
							else if (j > 0)
							{
								// Each later side-by-side bar moves one width times (1 - overlap);
								// in MultiRow mode bars share one x and are separated by depth
								// instead.
								if (!adjust)
								{
									if (rev_order)
										f.Left = f.Left - f.Width * (1 - ro);
									else
										f.Left = f.Left + f.Width * (1 - ro);
								}
								f.Height = views[p].Amount;
							}

							if (isserie)
							{
								// The two corners are clamped to the axis ranges, so bars running
								// past an axis end are cut at the plot edge.
								DataPoint[] pts = new DataPoint[2];
								pts[0] = new DataPoint(f.Left, f.Top);
								pts[1] = new DataPoint(f.Left + f.Width, f.Top + f.Height);
								pts[0].X = C1.Win.C1ChartBase.ChartMath.Clamp(pts[0].X, xBase.GetMinimum(), xBase.GetMaximum());
								pts[0].Y = C1.Win.C1ChartBase.ChartMath.Clamp(pts[0].Y, yBase.GetMinimum(), yBase.GetMaximum());
								pts[1].X = C1.Win.C1ChartBase.ChartMath.Clamp(pts[1].X, xBase.GetMinimum(), xBase.GetMaximum());
								pts[1].Y = C1.Win.C1ChartBase.ChartMath.Clamp(pts[1].Y, yBase.GetMinimum(), yBase.GetMaximum());
								// On log axes zero or negative base values cannot be mapped, so
								// the points go through ApplyLogScale before transforming.
								if (log_x || log_y)
								{
									pts = ApplyLogScale(pts,data.Hole,xBase,yBase);
								}

								pts = transform.Transform(pts);
								double tmp = 0;
								// Mapping to pixels can swap corners (downward screen Y, reversed
								// or transposed axes), so they are reordered to give a positive
								// width and height.
								if (pts[0].X > pts[1].X)
								{
									tmp = pts[0].X;
									pts[0].X = pts[1].X;
									pts[1].X = tmp;
								}
								if (pts[0].Y > pts[1].Y)
								{
									tmp = pts[0].Y;
									pts[0].Y = pts[1].Y;
									pts[1].Y = tmp;
								}
								// find lower and upper bounds
								CandleBox rct = new CandleBox(pts[0].X, pts[0].Y, pts[1].X - pts[0].X, pts[1].Y - pts[0].Y);

								// adjust size of the views to the size of rect
								RectangleF _bounds = rct.ToRectangleF();
								views[p].Bounds = _bounds;

								// shadow color:
								FillStyle _fs = cds.FillStyle;

								// For DrawDataSeries event
								DrawDataSeriesEventArgs _eDDS = null;
								// A DrawDataSeries handler may supply the brush; otherwise a
								// matching point style's fill overrides the series fill.
								if(hasDDS)
								{
									_eDDS = new DrawDataSeriesEventArgs(PlotArea, views[p].SeriesIndex, _bounds);
									GetChart().OnDrawDataSeries(cds, _eDDS);
									if(_eDDS.Brush != null)
										sdwBrush = _eDDS.Brush;
									else
									{
										PointStyle fs = data.PointStylesList.SelectStyle(views[p].SeriesIndex, views[p].PointIndex);
										if (fs != null)
											_fs = fs.FillStyle;
										sdwBrush = _fs.GetBrush(_bounds);
									}
								}
								else
								{
									PointStyle fs = data.PointStylesList.SelectStyle(views[p].SeriesIndex, views[p].PointIndex);
									if (fs != null)
										_fs = fs.FillStyle;
									sdwBrush = _fs.GetBrush(_bounds);
								}

								// Without borders the outline uses the fill colour, so it merges
								// with the bar.
								if(!HasBorders())
									pen.Color = _fs.Color1;

								// For stacked cones and pyramids, left_dx becomes the pixel of the
								// stack top (the axis maximum in percent mode) and right_dx the
								// pixel of the axis minimum; genSh3dData narrows each segment
								// between the two, so the stack forms one shape.
								if(sh3D_col)
								{
									if(stacked)
									{
										if(stacked)
										{
											DataPoint _top = new DataPoint( 0, (is100 ? yBase.GetMaximum() : views[views.Length - 1].Amount) );
											PointF mid = transform.GetPoint(_top);
											DataPoint _bot = new DataPoint(0, yBase.GetMinimum());
											PointF _bott = transform.GetPoint(_bot);
											if (IsTransposed)
											{
												left_dx = mid.X;
												right_dx = _bott.X;
											}
											else
											{
												left_dx = mid.Y;
												right_dx = _bott.Y;
											}
										}
									}
								}
								
								// 3D faces are built only for boxes with positive area.
								if (sh3D && _bounds.Width > 0 && _bounds.Height > 0)
								{
									// ir places this group in depth counted from the back; in
									// MultiRow mode a per-series fraction is added, and del is
									// that row's share of depth, e.g. ClusterWidth 0.8 with 2
									// drawn points gives del 0.4.
									int i3d = PlotArea.threeDPlotCount;
									int ir3d = PlotArea.view3D.Num3DGroups;
									float ir = ir3d - i3d - 1;
									float del = adjust ? (GetClusterWidth() / (len - holes)) : 1f;
									if (adjust)
									{
										if (PlotArea.view3D.IsReverseOrder)
											ir = i3d + (views.Length - 1f - j) / (len - holes) + 0.5f * (1 - this.GetClusterWidth()) * del;
										else
											ir = ir + (views.Length - 1f - j) / (len - holes) + 0.5f * (1 - this.GetClusterWidth()) * del;
									}
									_bounds.Offset(ir * PlotArea.view3D.DeltaXG, ir * PlotArea.view3D.DeltaYG);
									
									SegmentEntry[] vs = null;
									// create series:
									if (progressiveVisualEffects != null)
									{
										// With effects, the face builders get a null pen and brush
										// so they only return geometry, which is queued as path
										// effects.
										if (ChartGroup.Bar.Appearance == BarAppearanceEnum.Cylinder)
										{
											vs = PlotArea.view3D.DrawQuadrantFaces(g, null, null, _bounds, del);
											GraphicsPath gr_p = vs[0].GetPath();
											progressiveVisualEffects.Add(new PathEffect(_fs.AlphaColor1, gr_p));
											gr_p = vs[1].GetPath();
											progressiveVisualEffects.Add(new PathEffect(_fs.AlphaColor1, gr_p));
										}
										else if (sh3D_col)
										{
											vs = PlotArea.view3D.DrawShadedBox(g, null, null, _bounds, del, left_dx, right_dx, (ChartGroup.Bar.Appearance == BarAppearanceEnum.Pyramid), yBase.IsReversed());
											if (vs != null)
												for(int ej = 0; ej < vs.Length; ej ++)
												{
													GraphicsPath gr_p = vs[ej].GetPath();
													progressiveVisualEffects.Add(new PathEffect(_fs.AlphaColor1, gr_p));
												}
										}
										else
										{
											vs = PlotArea.view3D.DrawBoxFaces(g, null, null, _bounds, _first, del);
											for(int ej = 0; ej < vs.Length; ej ++)
											{
												GraphicsPath gr_p = new GraphicsPath();
												gr_p.AddPolygon(vs[ej].Points);
												progressiveVisualEffects.Add(new PathEffect(_fs.AlphaColor1, gr_p));
											}
										}
									}
									else
									{
										// One brush in the fill's alpha colour shades all faces of
										// this bar and is disposed right after.
										SolidBrush sh = new SolidBrush(_fs.AlphaColor1);
										if (ChartGroup.Bar.Appearance == BarAppearanceEnum.Cylinder)
										{
											vs = PlotArea.view3D.DrawQuadrantFaces(g, pen, sh, _bounds, del);
											if (vs != null)
												foreach(PathFace ax in vs)
													ax.Draw();
										}
										else if (sh3D_col)
										{
											vs = PlotArea.view3D.DrawShadedBox(g, pen, sh, _bounds, del, left_dx, right_dx, (ChartGroup.Bar.Appearance == BarAppearanceEnum.Pyramid), yBase.IsReversed());
											if (vs != null)
												foreach(PathFace ax in vs)
													ax.Draw();
										}
										else
											vs = PlotArea.view3D.DrawBoxFaces(g, pen, sh, _bounds, _first, del);
										sh.Dispose();
									}

									if (vs != null)
									{
										// Faces are tagged with their series and point; in
										// MultiRow mode Order is a sort key, e.g. nx 4, series 1,
										// point 2 gives -(4 + 2) = -6.
										for (int vi = 0; vi < vs.Length; vi ++)
										{
											vs[vi].SeriesIndex = views[p].SeriesIndex;
											vs[vi].PointIndex = views[p].PointIndex;
											if (adjust)
												vs[vi].Order = -(vs[vi].SeriesIndex * nx + vs[vi].PointIndex * (rev_order ? -1 : 1));
										}
										pcache.Shapes.AddRange(vs);
										// additional regions for 3D column chart
										if (adjust && ChartGroup.Bar.Appearance == BarAppearanceEnum.Bar)
										{
											// MultiRow 3D bars also get a front-face rectangle
											// region sharing the order of the second face.
											int i0 = views[p].SeriesIndex;
											int i1 = views[p].PointIndex;
											PointF[] vsCol = new PointF[5];
											vsCol[0] = new PointF(_bounds.X, _bounds.Y);
											vsCol[1] = new PointF(_bounds.Right, _bounds.Y); 
											vsCol[2] = new PointF(_bounds.Right, _bounds.Bottom); 
											vsCol[3] = new PointF(_bounds.Left, _bounds.Bottom); 
											vsCol[4] = new PointF(_bounds.X, _bounds.Y);
										
											SegmentEntry a_vs = new SegmentEntry(i0, i1, vsCol);
											a_vs.Order = -(vs[1].SeriesIndex * nx + vs[1].PointIndex * (rev_order ? -1:+1));
											pcache.Shapes.Add(a_vs);
										}
									}
									// The depth-shifted rectangle replaces the flat one stored
									// earlier on the point.
									views[p].Bounds = _bounds;
								}

								// and finally draw bar
								{
									SegmentEntry gdRegion = null;
									if (progressiveVisualEffects != null)
									{
										// For a 3D bar only the front rectangle is queued here;
										// the other 3D faces were queued above.
										if (sh3D)										// for default (Bar) sh3d
										{
											if (ChartGroup.Bar.Appearance == BarAppearanceEnum.Bar)
											{
												GraphicsPath gr_p = new GraphicsPath();
												gr_p.AddRectangle(_bounds);
												progressiveVisualEffects.Add(new PathEffect(_fs.AlphaColor1, gr_p));
											}
										}
										else if (sh3D_col) // cone, pyramid
										{
											gdRegion = genSh3dData(g, 
												_bounds, 
												null,
												null, 
												stacked, 
												yBase.IsReversed(), 
												left_dx, 
												right_dx);
											progressiveVisualEffects.Add(new PathEffect(_fs.AlphaColor1, gdRegion.GetPath()));
										}
										else
											progressiveVisualEffects.Add(new FillEffect(_fs.AlphaColor1, _bounds));
									}
									else if (!sh3D || ChartGroup.Bar.Appearance == BarAppearanceEnum.Bar)
									{
										// Reached for flat shapes and for the front of 3D bars;
										// cones and pyramids get a polygon, other bars a filled
										// and outlined rectangle.
										if (sh3D_col) // cone, pyramid
										{
											gdRegion = genSh3dData(g, 
												_bounds, 
												pen,
												sdwBrush, 
												stacked, 
												yBase.IsReversed(),
												left_dx, 
												right_dx);
										}
										else 
										{
											if (sdwBrush != null)
												g.FillRectangle(sdwBrush, _bounds);
											g.DrawRectangle(pen, _bounds.X, _bounds.Y, _bounds.Width, _bounds.Height);
										}
									}
									// Cone and pyramid outlines join the cache's shapes, tagged
									// with their series and point.
									if (gdRegion != null)
									{
										gdRegion.SeriesIndex = views[p].SeriesIndex;
										gdRegion.PointIndex = views[p].PointIndex;
										pcache.Shapes.Add(gdRegion);
									}

									// Event arguments are released only after the bar that used
									// their brush is drawn.
									if (_eDDS != null)
										_eDDS.Release();
								}
							}
						}
					}

					// Shapes in 3D are put in order at the end: MultiRow shapes are sorted by
					// their Order key, all others reversed.
					if (sh3D)
						if (!adjust)
							pcache.Shapes.Reverse();
						else
							pcache.Shapes.Sort();

					// release unmanaged resources:
					pen.Dispose();
					transform.Dispose();

					// Effects are rendered only after every bar is queued, then disposed.
					if (progressiveVisualEffects != null)
					{
						EffectsPainter.Render(g, progressiveVisualEffects);
						progressiveVisualEffects.Dispose();
					}

					// post-draw series:
					for(int i = 0; i < ns; i++)
						if(data[i].HasPostDraw && !isseries[i])
							data[i].RaisePostDraw(new PostDrawSeriesEventArgs(data[i], g));
				}
				else
				{
					((ChartPlotContext)pcache).SetScale(IsTransposed, xBase.GetScale(), yBase.GetScale(), xBase.GetOffset(), yBase.GetOffset());
				}
		
				// draw trends above series:
				data.TrendsList.Draw(g, ChartGroup, true);

				// draw functions above series:
				data.FunctionsList.Draw(g,true);
				
				// Restoring the saved state removes the clip set above.
				g.Restore(st);
			}
		}

		/// <summary>
		/// Builds the polygon of a flat cone or pyramid and paints it with whichever of pen and
		/// brush is not null. Stacked segments become trapezoids whose width grows linearly from 0
		/// at left_dx to full at right_dx; e.g. a vertical segment with top 100, left_dx 50 and
		/// right_dx 250 has top_c_dx 0.25, so its top half-width is a quarter of radX. Unstacked
		/// shapes are triangles with the apex at the value end. The returned region is used as a
		/// SegmentEntry.
		/// </summary>
		private SegmentEntry genSh3dData(System.Drawing.Graphics g, RectangleF bounds, Pen pen, Brush sdwBrush, bool stacked, bool isReversed, float left_dx, float right_dx)
		{
			PointF[] curr_pts = null;
			if (stacked)
			{
				curr_pts = new PointF[5];
				if (IsTransposed)
				{
					// Transposed stacks narrow along x, so the scale factors are measured on the
					// left and right edges.
					float radY = 0.5f * bounds.Height;
					float mY = bounds.Top + radY;
					float left_c_dx = (bounds.Left - left_dx) / (right_dx - left_dx);
					float right_c_dx = (bounds.Right - left_dx) / (right_dx - left_dx);
					if (isReversed)
					{
						curr_pts[0] = new PointF(bounds.Left, mY + radY * left_c_dx);
						curr_pts[1] = new PointF(bounds.Left, mY - radY * left_c_dx);
						curr_pts[2] = new PointF(bounds.Right, mY - radY * right_c_dx);
						curr_pts[3] = new PointF(bounds.Right, mY + radY * right_c_dx);
					}
					else
					{
						curr_pts[0] = new PointF(bounds.Left, mY + radY * left_c_dx);
						curr_pts[1] = new PointF(bounds.Left, mY - radY * left_c_dx);
						curr_pts[2] = new PointF(bounds.Right, mY - radY * right_c_dx);
						curr_pts[3] = new PointF(bounds.Right, mY + radY * right_c_dx);
					}
				}
				else
				{
					// stacked chart, vertical
					float radX = 0.5f * bounds.Width;
					float mX = bounds.Left + radX;
					// Vertical stacks narrow along y, so the scale factors are measured on the top
					// and bottom edges.
					float top_c_dx = (bounds.Top - left_dx) / (right_dx - left_dx);
					float bot_c_dx = (bounds.Bottom - left_dx) / (right_dx - left_dx);
					if (isReversed)
					{
						curr_pts[0] = new PointF(mX - radX * top_c_dx, bounds.Top);
						curr_pts[1] = new PointF(mX + radX * top_c_dx, bounds.Top);
						curr_pts[2] = new PointF(mX + radX * bot_c_dx, bounds.Bottom);
						curr_pts[3] = new PointF(mX - radX * bot_c_dx, bounds.Bottom);
					}
					else
					{
						curr_pts[0] = new PointF(mX - radX * top_c_dx, bounds.Top);
						curr_pts[1] = new PointF(mX + radX * top_c_dx, bounds.Top);
						curr_pts[2] = new PointF(mX + radX * bot_c_dx, bounds.Bottom);
						curr_pts[3] = new PointF(mX - radX * bot_c_dx, bounds.Bottom);
					}
				}
			}
			else
			{
				curr_pts = new PointF[4];
				if (IsTransposed)
				{
					// A transposed triangle points left when the axis is reversed and right
					// otherwise.
					if (isReversed)
					{
						curr_pts[0] = new PointF(bounds.Left, bounds.Top + 0.5f * bounds.Height);
						curr_pts[1] = new PointF(bounds.Right, bounds.Top);
						curr_pts[2] = new PointF(bounds.Right, bounds.Bottom);
					}
					else
					{
						curr_pts[0] = new PointF(bounds.Left, bounds.Top);
						curr_pts[1] = new PointF(bounds.Right, bounds.Top + 0.5f * bounds.Height);
						curr_pts[2] = new PointF(bounds.Left, bounds.Bottom);
					}
				}
				else
				{
					// A vertical triangle points down (apex on Bottom) when the axis is reversed
					// and up otherwise.
					if (isReversed)
					{
						curr_pts[0] = new PointF(bounds.Left, bounds.Top);
						curr_pts[1] = new PointF(bounds.Right, bounds.Top);
						curr_pts[2] = new PointF(bounds.Left + 0.5f * bounds.Width, bounds.Bottom);
					}
					else
					{
						curr_pts[0] = new PointF(bounds.Left, bounds.Bottom);
						curr_pts[1] = new PointF(bounds.Left + 0.5f * bounds.Width, bounds.Top);
						curr_pts[2] = new PointF(bounds.Right, bounds.Bottom);
					}
				}
			}
			// The last slot repeats the first corner, which is why the arrays hold one more point
			// than the shape has corners.
			curr_pts[curr_pts.Length - 1] = curr_pts[0];
			if (sdwBrush != null)
				g.FillPolygon(sdwBrush, curr_pts);
			if (pen != null)
				g.DrawPolygon(pen, curr_pts);
			PolygonResult grRgn = new PolygonResult(curr_pts);
			return grRgn;
		}
	}
}
