/*
 * Draws a Gantt chart group as one bar per data point, each spanning the point's values at
 * positions 1 and 2. Points whose values are both non-holes are collected series by series and
 * sorted. Each becomes a box centred on the series slot, or on the point's X value. The box is
 * clamped to the axes, mapped to pixels, and either painted or queued as a visual effect. Optional
 * symbols mark both ends of each bar. Every bar's pixel rectangle, and in 3D its faces, is stored
 * in the CustomBoundsRenderer placed on ChartGroup._plotCache. The functions list is drawn before
 * the bars (false) and after them (true).
 */
namespace C1.Win.C1Chart
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	using C1.Util.VisualEffects;
	using C1.Win.C1ChartBase;

	[TypeConverter(typeof(c1ChartTypeConverter))]
	class GanttRenderer : ChartElement
	{
		public GanttRenderer(PlotRect view, ChartGroup group)
			: base(view, group)
		{
		}
		/// <summary>
		/// Keeps a point's original index with its value array, so sorting the bars does not lose
		/// the index that point styles, events and bounds need.
		/// </summary>
		private class IndexedValues
		{
			public double[] Values = null;
			public int Index = -1;
			public IndexedValues(int index, double[] values)
			{
				Index = index;
				Values = values;
			}
		}

		/// <summary>
		/// Sorts bars by their end value (the larger of values 1 and 2) in ascending order. When
		/// reversed, it sorts by their start value (the smaller one) in descending order. Example:
		/// with bars (2,5) and (3,4), forward compares 5 with 4, so the second bar comes first.
		/// Reversed compares 2 with 3 and returns 1, so the first bar again comes last. Wrong
		/// types, or arrays shorter than 3, compare as equal.
		/// </summary>
		class GanttBarComparer : IComparer
		{
			int sign = 1;
			public GanttBarComparer(bool reverse)
			{
				sign = reverse ? -1 : 1;
			}

			int IComparer.Compare(object o1, object o2)
			{
				if (!(o1 is IndexedValues) || !(o2 is IndexedValues))
					return 0;
				IndexedValues d1 = (IndexedValues)o1;
				IndexedValues d2 = (IndexedValues)o2;
				double[] v1 = d1.Values;
				double[] v2 = d2.Values;
				if (v1.Length < 3 || v2.Length < 3)
					return 0;
				double m1, m2;
				if (sign == 1)
				{
					m1 = Math.Max(v1[1], v1[2]);
					m2 = Math.Max(v2[1], v2[2]);
				}
				else
				{
					m1 = Math.Min(v1[1], v1[2]);
					m2 = Math.Min(v2[1], v2[2]);
				}
				if (m1 < m2)
					return -sign;
				if (m1 > m2)
					return sign;
				return 0;
			}
		}

		/// <summary>
		/// Treats Gantt.Width as a percentage of one unit-wide slot. For example, a Width of 80
		/// gives a bar from realIndex - 0.4 to realIndex + 0.4.
		/// </summary>
		private float BarWidth
		{
			get { return ChartGroup.Gantt.Width / 100.0f; }
		}

		public override void Draw(Graphics g, Rectangle pb)
		{
			// Cleared before the visibility check, so a hidden plot area leaves no cache behind
			// from an earlier draw.
			ChartGroup._plotCache = null;
			if (!PlotArea.Visible)
				return;

			ChartData data = ChartGroup.ChartData;
			ChartAxis xAxis = GetAxes().AxisX();
			ChartAxis yAxis;
			// The first group's bars go on the primary Y axis; the second group's use Y2.
			if (ChartGroup.DrawingOrder == 0)
				yAxis = GetAxes().AxisY();
			else
				yAxis = GetAxes().AxisY2();

			CustomBoundsRenderer plotCache = new CustomBoundsRenderer(PlotArea, ChartGroup);
			plotCache.Bounds = new CellBoundsList();
			ChartGroup._plotCache = plotCache;

			int seriesCount = data.SeriesList.Count;

			double minX = xAxis.GetScale();
			double minY = yAxis.GetScale();
			double maxX = xAxis.GetOffset();
			double maxY = yAxis.GetOffset();

			plotCache.SetScale(IsTransposed, minX, minY, maxX, maxY);
			data.FunctionsList.Draw(g, false);

			// With no series there are no bars, so only the second functions pass runs.
			if (seriesCount <= 0)
			{
				plotCache.SetScale(IsTransposed, xAxis.GetScale(), yAxis.GetScale(), xAxis.GetOffset(), yAxis.GetOffset());
				data.FunctionsList.Draw(g, true);
				return;
			}

			bool xValBarChart = (ChartGroup.Gantt.AxisLabelsSource == AxisLabelsSourceEnum.XValues);
			CoordinateMapper trans = CalcTransform(minX, minY, maxX, maxY, IsTransposed);
			Pen pen = new Pen(GetBorderColor());

			Brush barBrush = null;
			double bw = BarWidth;

			// Z-ordered 3D shapes are kept only when the view is 3D and this group uses 3D. The
			// shape list is then created or emptied, and the reverse-order flags are read.
			bool useZOrdering = PlotArea.view3D.Is3D && ChartGroup.Use3D;
			bool ainv = xAxis.GetLogScale();
			bool ainv1 = yAxis.GetLogScale();

			bool is_reverse_order = false;
			bool is_yy = false;
			if (useZOrdering)
			{
				if (plotCache.Shapes == null)
				{
					plotCache.Shapes = new ExtraShapeList();
				}
				else
				{
					plotCache.Shapes.Clear();
				}
				is_reverse_order = PlotArea.view3D.IsReverseOrder;
				is_yy = PlotArea.view3D.IsReversedFor(yAxis);
			}

			ChartDataSeries series = null;
			ArrayList inds = new ArrayList();
			// The comparer is reversed when the 3D view reverses this group's Y axis.
			IComparer icp = new GanttBarComparer(is_yy);
			int seriesCount1 = data.SeriesList.Count;
			int seriCnt = 0;
			int realCnt = data.SeriesList.CountNonExcluded;
			EffectCollection eff = HasVisualEffects ? new EffectCollection() : null;
			for (int ii = 0; ii < seriesCount1; ii++)
			{
				// In reverse order, series are walked from last to first. realIndex counts down
				// from the number of non-excluded series. For example, with three series the first
				// one drawn sits at position 2.
				int si = is_reverse_order ? (seriesCount1 - 1 - ii) : ii;
				double realIndex = is_reverse_order ? (realCnt - 1 - seriCnt) : seriCnt;
				series = data.SeriesList[si];
				// A Draw handler that returns true skips the series entirely: it gets no slot, no
				// bounds and no PostDraw event.
				if (series.HasDraw && series.RaiseDraw(new DrawSeriesEventArgs(series, g)))
					continue;

				if (series.Display == SeriesDisplayEnum.Exclude)
					continue;

				// Hidden series draw nothing but still reach seriCnt++, so they leave an empty
				// slot. Excluded series do not.
				if (series.Display != SeriesDisplayEnum.Hide)
				{
					SymbolRenderer sym = null;
					if (series.SymbolStyle.Shape != SymbolShapeEnum.None)
					{
						sym = new SymbolRenderer((C1.Win.C1ChartBase.SymbolShapeEnum)series.SymbolStyle.Shape,
							series.SymbolStyle.Color,
							series.SymbolStyle.Size,
							null);
						if (!series.SymbolStyle.OutlineColor.IsEmpty)
						{
							sym.BorderColor = series.SymbolStyle.OutlineColor;
							sym.BorderWidth = series.SymbolStyle.OutlineWidth;
						}
					}

					inds.Clear();
					for (int i = 0; i < series.Calculator.GetCount(); i++)
					{
						double[] ats = series.Calculator.GetValues(i);
						if (!data.IsHole(ats[1]) && !(data.IsHole(ats[2])))
							inds.Add(new IndexedValues(i, ats));
					}
					inds.Sort(icp);

					foreach (IndexedValues tp in inds)
					{
						int i = tp.Index;
						if (xValBarChart)
							realIndex = tp.Values[0]; //x value
						CandleBox bxxx;
						// The box starts at the smaller value and has a positive height. For
						// example, values 7 and 3 give top 3 and height 4.
						if (tp.Values[1] < tp.Values[2])
							bxxx = new CandleBox(realIndex - bw / 2, tp.Values[1], bw, (tp.Values[2] - tp.Values[1]));
						else
							bxxx = new CandleBox(realIndex - bw / 2, tp.Values[2], bw, (tp.Values[1] - tp.Values[2]));

						DataPoint[] fa = new DataPoint[2];
						fa[0] = new DataPoint(bxxx.Left, bxxx.Top);
						fa[1] = new DataPoint(bxxx.Left + bxxx.Width, bxxx.Top + bxxx.Height);
						// Both corners are clamped to the axis ranges, so a bar that is partly
						// outside the axes is cut at their limits.
						fa[0].Y = ChartMath.Clamp(fa[0].Y, yAxis.GetMinimum(), yAxis.GetMaximum());
						fa[0].X = ChartMath.Clamp(fa[0].X, xAxis.GetMinimum(), xAxis.GetMaximum());
						fa[1].Y = ChartMath.Clamp(fa[1].Y, yAxis.GetMinimum(), yAxis.GetMaximum());
						fa[1].X = ChartMath.Clamp(fa[1].X, xAxis.GetMinimum(), xAxis.GetMaximum());

						if (ainv || ainv1)
						{
							fa = ApplyLogScale(fa, data.Hole, xAxis, yAxis);
						}
						fa = trans.Transform(fa);

						// After the transform, pixel Y may run opposite to data Y. Swapping makes
						// fa[0] the top-left corner, so the width and height are not negative.
						double tmp = 0;
						if (fa[0].X > fa[1].X)
						{
							tmp = fa[0].X;
							fa[0].X = fa[1].X;
							fa[1].X = tmp;
						}
						if (fa[0].Y > fa[1].Y)
						{
							tmp = fa[0].Y;
							fa[0].Y = fa[1].Y;
							fa[1].Y = tmp;
						}
						CandleBox br = new CandleBox(fa[0].X, fa[0].Y, fa[1].X - fa[0].X, fa[1].Y - fa[0].Y);
						RectangleF box = br.ToRectangleF();

						FillStyle fill = null;
						// A point style's fill takes priority over the series fill. A brush set by
						// a DrawDataSeries handler overrides both.
						PointStyle pt = data.PointStylesList.SelectStyle(si, i);
						if (pt != null)
							fill = pt.FillStyle;
						else
							fill = series.FillStyle;
						DrawDataSeriesEventArgs ptevent = new DrawDataSeriesEventArgs(PlotArea, si, box);
						GetChart().OnDrawDataSeries(series, ptevent);
						if (ptevent.Brush != null)
							barBrush = ptevent.Brush;
						else
							barBrush = fill.GetBrush(box);

						// In 2D the outline pen is made from the bar brush, so the border matches
						// the fill. In 3D it keeps the border colour.
						if (!PlotArea.Is3D())
						{
							if (pen != null)
								pen.Dispose();
							pen = new Pen(barBrush);
						}

						// Degenerate boxes add no 3D faces. When effects are used, the faces are
						// only computed (with no pen or brush) and queued as effect paths.
						// Otherwise the box is shifted by the group's depth and drawn. For
						// example, with 2 groups and groupIndex 0, deltag is 1, which gives one
						// DeltaXG/DeltaYG step.
						if (useZOrdering && box.Width > 0 && box.Height > 0)
						{
							SegmentEntry[] tps = null;
							if (eff != null)
							{
								tps = PlotArea.view3D.DrawBoxFaces(g, null, null, box, true, 1);
								for (int ind = 0; ind < tps.Length; ind++)
								{
									GraphicsPath gp = new GraphicsPath();
									gp.AddPolygon(tps[ind].Points);
									eff.Add(new PathEffect(fill.AlphaColor1, gp));
								}
							}
							else
							{
								SolidBrush bb = new SolidBrush(fill.AlphaColor1);
								int groupIndex = PlotArea.threeDPlotCount;
								int ngroups = PlotArea.view3D.Num3DGroups;
								int deltag = ngroups - groupIndex - 1;
								box.Offset(deltag * PlotArea.view3D.DeltaXG, deltag * PlotArea.view3D.DeltaYG);
								tps = PlotArea.view3D.DrawBoxFaces(g, pen, bb, box, true, 1);
								bb.Dispose();
							}
							// Tags the returned faces with series and point indices for hit
							// testing. Only the first two entries are tagged.
							tps[0].SeriesIndex = si;
							tps[0].PointIndex = i;
							if (tps.Length == 2)
							{
								tps[1].SeriesIndex = si;
								tps[1].PointIndex = i;
							}

							plotCache.Shapes.AddRange(tps);
						}
						// The front rectangle is painted, or queued as an effect. Its bounds are
						// recorded, including any 3D offset applied above.
						if (eff != null)
						{
							GraphicsPath gp = new GraphicsPath();
							gp.AddRectangle(box);
							eff.Add(new PathEffect(fill.AlphaColor1, gp));
						}
						else
						{
							if (barBrush != null)
								g.FillRectangle(barBrush, box);
							g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
						}
						plotCache.Bounds.Add(new CellLocation(si, i, Rectangle.Round(box)));

						// call custom draw event(with cancelled property)
						ptevent.Release();

						// Symbols are drawn only when the slot and each end value lie within the
						// axis ranges. They use the unclamped values and prefer the point style's
						// symbol over the series symbol.
						if (ChartGroup.Gantt.ShowSymbols)
						{
							if (sym != null || pt != null)
							{
								// don't draw the symbol if outside the axis range
								if (realIndex >= xAxis.GetMinimum() && realIndex <= xAxis.GetMaximum())
								{
									if (tp.Values[1] >= yAxis.GetMinimum() && tp.Values[1] <= yAxis.GetMaximum())
									{
										DataPoint syp = new DataPoint(realIndex, tp.Values[1]);
										if (ainv || ainv1)
										{
											syp = ApplyLogScale(syp, data.Hole, xAxis, yAxis);
										}
										PointF sp = trans.GetPoint(syp);
										if (eff != null)
										{
											Layer(eff, sym, pt, sp);
										}
										else if (pt != null)
										{
											pt.DrawSymbol(g, sp);
										}
										else
										{
											sym.DrawShape(g, sp);
										}
									}
									if (tp.Values[2] >= yAxis.GetMinimum() && tp.Values[2] <= yAxis.GetMaximum())
									{
										DataPoint syp = new DataPoint(realIndex, tp.Values[2]);
										if (ainv || ainv1)
										{
											syp = ApplyLogScale(syp, data.Hole, xAxis, yAxis);
										}
										PointF sp = trans.GetPoint(syp);
										if (eff != null)
										{
											Layer(eff, sym, pt, sp);
										}
										else if (pt != null)
										{
											pt.DrawSymbol(g, sp);
										}
										else
										{
											sym.DrawShape(g, sp);
										}
									}
								}
							}
						}
					}

					if (sym != null)
						sym.ReleaseResources();
				}

				seriCnt++;
				if (series.HasPostDraw)
					series.RaisePostDraw(new DrawSeriesEventArgs(series, g));
			}

			// Reverses the collected 3D shapes once all series have been added.
			if (useZOrdering)
			{
				plotCache.Shapes.Reverse();
			}
			pen.Dispose();
			trans.Dispose();
			// Queued effects are rendered in one pass after all bars, so the functions drawn next
			// appear on top of them.
			if (eff != null)
			{
				EffectsPainter.Render(g, eff);
				eff.Dispose();
			}
			data.FunctionsList.Draw(g, true);
		}
	}
}//ns
