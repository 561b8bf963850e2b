/*
 * Prepares chart data for drawing and draws the plot area of a chart. ChartElementList takes a
 * flat array of DataPoint values and rebuilds it into rows: either one compacted row, or several
 * contiguous runs split wherever a point is empty. It can also record, for each row, the source
 * index of every kept point and which points had their empty Y replaced by zero. PlotRect draws
 * the plot area for the chart's groups: the background (clipped to a circle for polar and radar
 * axes, or with a 3D box when the chart is 3D), then alarm zones and background normal curves,
 * then each group's renderer and its series labels.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;


using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Holds DataPoint[] rows built from the points array. When maps or flags are on, indexLists
	/// and flagLists hold one entry per row at the same position.
	/// </summary>
	internal class ChartElementList : ArrayList
	{ 
		// the source points
		private DataPoint[] points;

		// flags whether points with an empty value are removed
		private bool skipNaN;

		// flags whether points with an empty Y value are kept (their Y set to zero)
		private bool skipHidden;

		// flags whether empty Y values are replaced by zero
		private bool zeroInvalid;

		// arrays mapping actual points' indexes to the collection points' indexes
		private ArrayList indexLists;

		// arrays flagging the points whose Y value was empty
		private ArrayList flagLists;

		// test if y value represents an empty point
		internal bool IsNullValue(double y)
		{
			// NaN and infinities always count as empty. The equality test only adds a finite
			// marker, because with the default NaN marker, y == NaN is never true.
			return double.IsNaN(y) || double.IsInfinity(y) || y == nullValue;
		}

		// Allows to find out whether actual points' indexes are mapped to the collection points' indexes
		internal bool HasIndexLists()
		{
			return indexLists != null;
		}

		// Allows to set up mapping actual points' indexes to the collection points' indexes
		internal void SetIndexLists(bool val)
		{
			// Turning maps on keeps any existing list, and turning them off discards all maps.
			// Maps are only filled by later segment builds, so set this before RebuildSegments for
			// GetIndexes to line up with the rows.
			if (val && indexLists == null)
			{
				indexLists = new ArrayList();
				return;
			}
			if (!val && indexLists != null)
			{
				indexLists = null;
			}
		}

		// Allows to find out whether empty points are flagged
		internal bool HasFlagLists()
		{
			return flagLists != null;
		}

		// Allows to set up flagging of empty points
		internal void SetFlagLists(bool val)
		{
			if (val && flagLists == null)
			{
				flagLists = new ArrayList();
				return;
			}
			if (!val && flagLists != null)
			{
				flagLists = null;
			}
		}

		/// <summary>
		/// Each element of the list is one DataPoint[] row built by AddSegment or RebuildSegments.
		/// </summary>
		public DataPoint[] GetRow(int index)
		{
			return (DataPoint[])base[index];
		}

		// A low level method that allows to add a range of points to the collection
		internal void AddSegment(int start,int end,DataPoint[] ptsrc)
		{
			// Copies source points start through end-1 into a new row. For example, AddSegment(2,
			// 4, src) copies src[2] and src[3], with map [2, 3]. With zeroInvalid set, an empty Y
			// becomes 0 and is flagged as true.
			int count = end - start;
			DataPoint[] pts = new DataPoint[count];
			bool[] empty = null;
			if (flagLists != null)
			{
				empty = new bool[count];
				empty.Initialize();
			}
			if (HasIndexLists())
			{
				int[] map = new int[count];
				for (int i = 0;i < count;i++)
				{
					map[i] = start + i;
					pts[i] = ptsrc[start + i];
					if (zeroInvalid && IsNullValue(pts[i].Y))
					{
						pts[i].Y = 0;
						if (empty != null)
						{
							empty[i] = true;
						}
					}

				}
				indexLists.Add(map);
			}
			else
			{
				for (int i = 0;i < count;i++)
				{
					pts[i] = ptsrc[start + i];
					if (zeroInvalid && IsNullValue(pts[i].Y))
					{
						pts[i].Y = 0;
						if (empty != null)
						{
							empty[i] = true;
						}
					}
				}
			}
			// The row, its map and its flags are appended together, so one position in this list,
			// indexLists and flagLists always describes the same row.
			this.Add(pts);
			if (flagLists != null)
			{
				flagLists.Add(empty);
			}
		}

		// Check whether there are empty points in the array
		internal void RebuildSegments()
		{
			// Appends rows to whatever the list already holds, since nothing here clears it. With
			// skipNaN or skipHidden set, it builds one compacted row. Otherwise it builds one row
			// per run of valid points. A point with an empty X is always dropped.
			DataPoint[] ptsrc = points;
			if (ptsrc == null)
			{
				return;
			}
			int src_size = ptsrc.Length;
			int i_start = 0;
			if (src_size == 0)
			{
				return;
			}
			// flags
			bool another_zone = skipHidden;
			bool all_zones = skipNaN || another_zone;

			int i;
			int length;


			// Compacted mode. A point is dropped if its X is empty, or if its Y is empty and
			// skipHidden is off. With skipHidden on, an empty-Y point is kept with Y = 0 and
			// flagged.
			if ( all_zones)
			{
				// The first pass only counts kept points, so the row, map and flag arrays can be
				// sized exactly before the second pass fills them.
				length = src_size;
				for (i = 0;i < src_size;i++)
				{
					if (IsNullValue(ptsrc[i].X) 
						|| (!another_zone && IsNullValue(ptsrc[i].Y)))
					{
						length--;
					}
				}
				int j = 0;
				DataPoint[] ptscol = new DataPoint[length];
				bool[] empty = null;
				if (flagLists != null)
				{
					empty = new bool[length];
					empty.Initialize();
				}

				if (HasIndexLists())
				{
					int[] map = new int[length];
					for (i = 0;i < src_size;i++)
					{
						if (!(IsNullValue(ptsrc[i].X) 
							|| (!another_zone && IsNullValue(ptsrc[i].Y))) )
						{
							map[j] = i;
							ptscol[j] = ptsrc[i];
							if (another_zone && IsNullValue(ptscol[j].Y))
							{
								ptscol[j].Y = 0;
								if (empty != null)
								{
									empty[j] = true;
								}
							}
							j++;
						}
					}
					indexLists.Add(map);
				}
				else
				{
					for (i = 0;i < src_size;i++)
					{
						if ( !(IsNullValue(ptsrc[i].X) 
							|| (!another_zone && IsNullValue(ptsrc[i].Y))) )
						{
							ptscol[j] = ptsrc[i];
							if (another_zone && IsNullValue(ptscol[j].Y))
							{
								ptscol[j].Y = 0;
								if (empty != null)
								{
									empty[j] = true;
								} 
							}
							j++;
						}
					}
				}
				Add (ptscol);
				if (flagLists != null)
				{
					flagLists.Add (empty);
				}

			}
			else
			{
				// Split mode. For points with Y = [1, NaN, 2, 3] and zeroInvalid off, i=1 emits
				// AddSegment(0, 1). Then i_start becomes 2, and after the loop AddSegment(2, 4)
				// emits the rest.
				for (i = 0; i < src_size; i++)
				{
					if (IsNullValue(ptsrc[i].X)
						|| (IsNullValue(ptsrc[i].Y) && !zeroInvalid))
					{
						// An empty point at the start of a pending run just moves the run start
						// forward. This is how leading empty points and back-to-back empty points
						// avoid creating zero-length rows.
						if (i <= i_start)
						{
							i_start++;
						}
						else if (i > i_start)
						{
							AddSegment(i_start, i, ptsrc);
							i_start = i+1;
						}
					}
				}
				// Emits the trailing run. If every point is empty, i_start reaches src_size and no
				// row is added.
				if ( i > i_start && i_start < src_size)
				{
					AddSegment(i_start,i,ptsrc);
				}
			}
		}

		// Y value representing an empty point
		private double nullValue = double.NaN;

		// Construct a new collection object
		internal ChartElementList(double emptyNum,DataPoint[] pts)
		{
			// This constructor builds no rows. A caller must set the flags and then call
			// RebuildSegments.
			nullValue = emptyNum;
			points = pts;
		}

		// Construct a new collection object
		internal ChartElementList(double emptyNum,DataPoint[] pts,bool Empty)
		{
			nullValue = emptyNum;
			points = pts;
			skipNaN = Empty;
			// Rows are built immediately, while skipHidden and zeroInvalid are still false and
			// flags are off, so setting those afterwards needs another rebuild.
			RebuildSegments();
		}

		// Construct a new collection object
		internal ChartElementList(double emptyNum,DataPoint[] pts,bool Empty,
			bool usemap)
		{
			nullValue = emptyNum;
			points = pts;
			skipNaN = Empty;
			// Maps are chosen before the build so each row gets its map as it is added.
			if (usemap)
			{
				indexLists = new ArrayList();
			}
			else
			{
				indexLists = null;
			}
			RebuildSegments();

		}

		internal int[] GetIndexes(DataPoint[] row)
		{
			// ArrayList.IndexOf on arrays matches by reference, so the row must be an array taken
			// from this list, for example through GetRow. Index lists must be on.
			int index = IndexOf(row);
			int[] map = (int[])indexLists[index];
			return map;
		}

		internal int GetIndex(DataPoint[] row, int index)
		{
			int[] map = GetIndexes(row);
			return map[index];
		}

		internal bool[] GetFlags(int index)
		{
			// Returns null when flagging is off. Otherwise it returns the flags at the same
			// position as the row, with true where Y was replaced by zero.
			if (flagLists != null)
			{
				return (bool[])flagLists[index];
			}
			return null;
		}

		internal bool SkipNaN()
		{
			return skipNaN;
		}

		internal void SetSkipNaN(bool val)
		{
			skipNaN = val;
		}

		internal bool ZeroInvalid()
		{
			return zeroInvalid;
		}

		internal void SetZeroInvalid(bool val)
		{
			zeroInvalid = val;
		}

		internal bool SkipHidden()
		{
			return skipHidden;
		}

		internal void SetSkipHidden(bool val)
		{
			skipHidden = val;
		}

		internal double NullValue()
		{
			return nullValue;
		}

		internal void SetNullValue(double val)
		{
			nullValue = val;
		}
	}

	/// <summary>
	/// The plot area of the chart. It draws the area's own style and then delegates the groups to
	/// the type-specific renderers.
	/// </summary>
	[TypeConverter(typeof(c1ChartTypeConverter))]
	internal class PlotRect : baseChartRect,iChartRect
	{
		protected C1Chart chart;
		protected PlotAxesArea chartContainer;

		internal View3D view3D;
		internal bool useAntiAlias = false;

		private AlarmZonesCollection zones;
		internal int threeDPlotCount;

		public PlotRect(baseChartStyle bcs,
			PlotAxesArea view,C1Chart graph) : base(bcs,(iChartRect)view)
		{
			m_visible = true;
			chart = graph;
			chartContainer = view;
			// This is the region code getRegionCode reports for a hit inside the area.
			m_gPointZ = 9;
			view3D = new View3D(this);

		}

		internal PlotAxesArea GetContainer()
		{
			return chartContainer;
		}

		internal C1Chart GetChart()
		{
			return chart;
		}

		/// <summary>
		/// The plot area takes exactly the rectangle it is given, with no margins.
		/// </summary>
		public override void AutoPosition(Graphics g,Rectangle cr)
		{
			int cw,ch,cx,cy;
			cw = cr.Width;
			ch = cr.Height;
			cx = cr.Left;
			cy = cr.Top;
			m_location.X = cx;
			m_location.Y = cy;
			m_size.Width = cw;
			m_size.Height = ch;
		}


		/// <summary>
		/// Returns m_gPointZ when (x, y) hits a visible plot area, otherwise 0. For polar or radar
		/// axes, the point must be inside the axis plot rectangle and its squared distance to the
		/// axis centre must be below the dsqr result.
		/// </summary>
		internal override int getRegionCode(int x, int y)
		{
			int dl;
			dl = 0;
			if (Visible)
			{
				if (chartContainer.AxisX().IsPolarOrRadar())
				{
					ChartAxis axis = chartContainer.AxisX();
					System.Drawing.Rectangle r = axis.GetPlotRect();
					if (r.Contains(x,y))
					{
						System.Drawing.Point p = axis.GetCenterPoint();
						double a;
						double b;
						a = p.X - x;
						b = p.Y - y;
						a = a * a + b * b;
						b = this.dsqr((r.Width + 1)*(r.Width + 1),4);
						if (a < b)
						{
							dl = m_gPointZ;
						}
					}
				}
				else
				{
					dl = base.getRegionCode(x,y);
				}

			}
			return dl;
		}

		internal void SetVisible(bool oN)
		{
			m_visible = oN;
		}

		/// <summary>
		/// The collection is created on first request and then reused.
		/// </summary>
		public AlarmZonesCollection AlarmZones()
		{
			if (zones == null)
			{
				zones = new AlarmZonesCollection(this);
			}
			return zones ;
		}


		/// <summary>
		/// Returns a new renderer for the group's chart type. It returns null for a null or hidden
		/// group, for a group with no series and no functions, or for a type not listed below.
		/// </summary>
		private ChartElement GetCanvas(ChartGroup plt)
		{
			ChartElement canvas = null;
			if (plt != null)
			{
				if (plt.Visible)
				{
					if (plt.ChartData.SeriesList.Count > 0 || plt.ChartData.FunctionsList.Count > 0)
					{
						switch (plt.ChartType)
						{
							case Chart2DTypeEnum.XYPlot: 
								canvas = new Chart2DSeriesRenderer(this,plt);
								break;
							case Chart2DTypeEnum.Area:
							case Chart2DTypeEnum.Histogram: 
								canvas = new SeriesChartDrawer(this,plt);
								break;
							case Chart2DTypeEnum.Bubble: 
								canvas = new Chart2DSeriesRenderer(this,plt);
								break;
							case Chart2DTypeEnum.Pie: 
								canvas = new PieChartRenderer(this,plt);
								break;
							case Chart2DTypeEnum.Bar: 
								canvas = new BarSeriesRenderer(this,plt);
								break;
							case Chart2DTypeEnum.HiLo: 
							case Chart2DTypeEnum.Candle: 
							case Chart2DTypeEnum.HiLoOpenClose: 
								canvas = new HiLoCandleRenderer(this,plt); 
								break;
							case Chart2DTypeEnum.Polar: 
								canvas = new PolarLineChartType(this,plt); 
								break;
							case Chart2DTypeEnum.Radar: 
								canvas = new RadarChartType(this,plt); 
								break;
							case Chart2DTypeEnum.Gantt: 
								canvas = new GanttRenderer(this,plt); 
								break;
							case Chart2DTypeEnum.Step: 
								canvas = new Chart2DSeriesRenderer(this,plt);
								break;
						}
					}
				}

			}
			return canvas;
		}

		/// <summary>
		/// Indexes groups 0 and 1 directly, so it needs at least two groups. Group 1's foreground
		/// is drawn first, so group 0's ends up on top.
		/// </summary>
		private void AlarmZonesPaint(Graphics g, Rectangle cr)
		{
			ChartElement canvas = GetCanvas(GetChart().ChartGroups[1]);
			if (canvas != null)
			{
				canvas.DrawForeground(g,cr);
			}
			canvas = GetCanvas(GetChart().ChartGroups[0]);
			if (canvas != null)
			{
				canvas.DrawForeground(g,cr);
			}
		}

		/// <summary>
		/// Fills and outlines two faces of a 3D box that share the corner (x, y). The first uses
		/// corners (x,y), (x,y-h), (x-dx,y-h-dy), (x-dx,y-dy) with top-face shading. The second
		/// reuses the first, fourth and fifth corners with side-face shading.
		/// </summary>
		private void OpenPoly(Graphics g,int x, int y,
			int dx, int dy, int w, int h,
			System.Drawing.SolidBrush m_brush, System.Drawing.Pen m_pen)
		{
			Point[] rp;
			rp = (Point[])System.Array.CreateInstance(typeof(Point), 5);
			rp[0].X = x;
			rp[0].Y= y;
			rp[4].X = x;
			rp[4].Y = y;
			rp[1].X = x;
			rp[1].Y = y- h;
			rp[2].X = x - dx;
			rp[2].Y = y - h - dy;
			rp[3].X = x - dx;
			rp[3].Y = y - dy;
			System.Drawing.Color oldcolor;
			oldcolor = m_brush.Color;
			// The caller's brush is recoloured for each face and restored at the end, so the
			// caller gets it back unchanged.
			m_brush.Color = view3D.ShadeColor(oldcolor,FaceKind.TopFace);
			g.FillPolygon (m_brush,rp);
			g.DrawPolygon (m_pen,rp);
			//left one

			rp[1].X = x + w;
			// Only corners 1 and 2 change. Corner 3 keeps (x-dx, y-dy), which forms the second
			// face.
			rp[1].Y = y;
			rp[2].X= x + w - dx;
			rp[2].Y= y - dy;
			m_brush.Color = view3D.ShadeColor(oldcolor,FaceKind.SideFace);
			g.FillPolygon (m_brush,rp);
			g.DrawPolygon (m_pen,rp);
			//right one

			m_brush.Color = oldcolor;


		}

		/// <summary>
		/// Without 3D, returns r unchanged. With 3D, it grows r to cover the axis rectangles,
		/// shrinks it by the 3D offset to get the front face, draws the two visible side faces, and
		/// returns the front face.
		/// </summary>
		private Rectangle expandRect(Graphics g, Rectangle r)
		{
			if (Is3D() == false)
			{
				return r;
			}
			int lf, rg, tp, bm;
			lf = r.Left;
			rg = r.Right;
			tp = r.Top;
			bm= r.Bottom;
			Rectangle tw,tw1,tw2,tw3,tw4,tw5,tw6,tw7;
			// When the chart is inverted, the Y axis spans horizontally and the X axis vertically,
			// so the axis roles are swapped.
			if (GetContainer().IsInverted())
			{
				int tmp;
				tmp = lf;
				tw = GetContainer().AxisY()._rect;
				lf = System.Math.Min(tmp,tw.Left);
				tmp = rg;
				tw1 = GetContainer().AxisY()._rect;
				rg = System.Math.Max(tmp,tw1.Right);
				tmp = tp;
				tw2 = GetContainer().AxisX()._rect;
				tp = System.Math.Min(tmp,tw2.Top);
				tmp = bm;
				tw3 = GetContainer().AxisX()._rect;
				bm = System.Math.Max(tmp,tw3.Bottom);
			}
			else
			{
				int tmp;
				tmp = lf;
				tw4 = GetContainer().AxisX()._rect;
				lf = System.Math.Min(tmp,tw4.Left);
				tmp = rg;
				tw5 = GetContainer().AxisX()._rect;
				rg = System.Math.Max(tmp,tw5.Right);
				tmp = tp;
				tw6 = GetContainer().AxisY()._rect;
				tp = System.Math.Min(tmp,tw6.Top);
				tmp = bm;
				tw7 = GetContainer().AxisY()._rect;
				bm = System.Math.Max(tmp,tw7.Bottom);
			}
			r = new Rectangle(lf,tp,rg - lf,bm - tp);
			Rectangle chj = Rectangle.Empty;

			// calculate 3D graph zone size
			int dx,dy;
			// For example, r = (0,0,100,80) with dx=10 and dy=-6 gives a front face of
			// (10,0,90,74). This matches r's top and right edges, so the top right case is used.
			dx = (int)view3D.DeltaX;
			dy = (int)view3D.DeltaY;
			System.Drawing.Size bs = r.Size;
			bs.Width -= System.Math.Abs(dx);
			bs.Height -= System.Math.Abs(dy);
			chj.Size = bs;
			int lef;
			if (dx > 0)
			{
				lef = dx + r.Location.X;
			}
			else
			{
				lef = r.Location.X;
			}
			int to;
			if (dy < 0)
			{
				to = r.Location.Y;
			}
			else
			{
				to = dy + r.Location.Y;
			}
			chj.Location = new Point(lef,to);
			SolidBrush pop = new SolidBrush(Style.BackColor);
			Pen pn = new Pen(Style.ForeColor);
			// The sides of r that the front face still touches decide which corner the side faces
			// are drawn from.
			if (r.Left == chj.Left && r.Top == chj.Top )
			{
				//top left corner
				OpenPoly(g,chj.Right,chj.Bottom,dx,dy,-chj.Width,chj.Height,pop,pn);
			}
			else if (r.Right == chj.Right && r.Top == chj.Top )
			{
				//top right
				OpenPoly(g,chj.Left,chj.Bottom,dx,dy,chj.Width,chj.Height,pop,pn);
			}
			else if (r.Right == chj.Right && r.Bottom == chj.Bottom)
			{
				//bottom right
				OpenPoly(g,chj.Left,chj.Top,dx,dy,chj.Width,-chj.Height,pop,pn);
			}
			else if (r.Left == chj.Left && r.Bottom == chj.Bottom)
			{
				//bottom left
				OpenPoly(g,chj.Right,chj.Top,dx,dy,-chj.Width,-chj.Height,pop,pn);
			}
			if (pop!=null)
			{
				pop.Dispose();
			}
			if (pn!=null)
			{
				pn.Dispose();
			}

			return chj;
		}

		/// <summary>
		/// Draws the background and user content behind the series. The smoothing mode is restored
		/// at the end.
		/// </summary>
		public virtual void RenderPlot(Graphics g, Rectangle cr)
		{
			if (Visible)
			{
				Rectangle rect = new Rectangle(m_location,m_size);
				System.Drawing.Drawing2D.SmoothingMode mode = g.SmoothingMode;
				if (useAntiAlias == true)
				{
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				}
				if (chartContainer.AxisX().IsPolarOrRadar()) 
				{
					// The existing clip is saved and put back, so the circular clip only affects
					// the background.
					System.Drawing.Region s;
					s = g.Clip;
					System.Drawing.Drawing2D.GraphicsPath t;
					t = new System.Drawing.Drawing2D.GraphicsPath();
					t.AddEllipse(chartContainer.AxisX().GetPlotRect());
					g.SetClip (t);
					base.Draw(g,cr);
					g.SetClip(s,System.Drawing.Drawing2D.CombineMode.Replace);
					t.Dispose();
				}
				else if (m_ChartStyle.Border.BorderStyle != C1.Win.C1ChartBase.BorderStyleEnum.None)
				{
					// The 1-pixel inflate keeps the border outside the plotting rectangle. The
					// border colour is forced to the style's ForeColor.
					rect.Inflate(1,1);
					rect = expandRect(g,rect);
					this.m_ChartStyle.Border.SetColor(Style.ForeColor);
					m_ChartStyle.Draw(g,rect,m_text,null);
				}
				else
				{
					if (Is3D() == true)
					{
						rect = expandRect(g,rect);
						m_ChartStyle.Draw(g,rect,m_text,null);
					}
					else
					{
						base.Draw(g,cr);            
					}
				}
				// The user can handle the paint event of the plot area. The user has the to perform
				// his drawing operations in the coordinate system relative to drawing rectangle.
				if (chart.HasPaintPlotArea == true)
				{
					// For polar, radar and flat charts, rect is the unexpanded plot rectangle.
					// Otherwise it is the 3D front face.
					chart.RaisePaintPlotArea(chart.ChartArea.PlotArea,new PaintEventArgs(g,rect));
				}
				AlarmZonesPaint(g,cr);
				// Passing false draws only the normal curves marked for background display. Draw
				// passes true for the others.
				BuildPlottingCanvas(g,cr,false);
				if (g.SmoothingMode != mode)
				{
					g.SmoothingMode = mode;
				}
			}
		}

		/// <summary>
		/// Draws the normal curve of each histogram group whose curve is visible and whose
		/// foreground setting matches the argument.
		/// </summary>
		private void BuildPlottingCanvas(Graphics g,Rectangle cr,bool foreground)
		{
			ChartGroups plots = GetChart().ChartGroups;
			foreach(ChartGroup plt in plots.ChartGroupsCollection)
			{
				if (plt._isHistogram)
				{
					NormalCurve nc = plt.Histogram.NormalDisplay;
					if (nc != null)
					{
						if (nc.Visible)
						{
							if (nc.ForegroundDisplay.Equals(foreground))
							{
								Pen p = nc.LineStyle._createPen();
								System.Drawing.Brush br = null;
								// A fill brush is made only for a colour that is neither Empty nor
								// Transparent. Otherwise null is passed, so the curve is drawn
								// without a fill.
								if (!nc.FillStyle.Color1.Equals(Color.Empty))
								{
									if (!nc.FillStyle.Color1.Equals(Color.Transparent))
									{
										br = nc.FillStyle.GetBrush((System.Drawing.RectangleF)cr);
									}
								}
								CurveRenderer.BuildLine(p,br,g,plt,nc.UseAntiAlias);
							}
						}

					}

				}
			}
		}

		/// <summary>
		/// Draws groups from the last index down to 0, so group 0 is painted last and on top.
		/// </summary>
		public override void Draw(Graphics g, Rectangle cr)
		{
			if (!Visible)
			{
				return;
			}
			ChartGroups plots = GetChart().ChartGroups;
			threeDPlotCount = 0;
			Chart2DTypeEnum type = plots[0].ChartType;
			System.Collections.ArrayList asd = this.GetChart().ChartLabels.extraArranged;
			System.Collections.ArrayList asd1 = this.GetChart().ChartLabels.extraRectangles;

			System.Drawing.Drawing2D.SmoothingMode mode = g.SmoothingMode;
			if (this.useAntiAlias)
			{
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			}
			for (int i = plots.Count - 1;i>=0 ;i--)
			{
				ChartElement canvas = this.GetCanvas(plots[i]);
				bool b;
				// Group 0 always draws. Any other group draws only if its type is compatible with
				// group 0's type.
				b = (i == 0 || this.AreCompatible(type,plots[i].ChartType) );
				if (canvas != null)
				{
					if (b)
					{
						canvas.Draw(g,cr);
					}

				}
				// This call sits inside the group loop, so foreground normal curves are drawn
				// again after each group.
				BuildPlottingCanvas(g,cr,true);
				if (plots[i].Is3DPlot)
				{
					threeDPlotCount++;
				}
				ChartDataSeriesCollection sers = plots[i].ChartData.SeriesList;
				Rectangle body = this.GetChart()._chartarea._rect;
				// Labels are drawn for every series even when the group's renderer is null or
				// incompatible. The shared label lists are passed along so later labels can use
				// earlier ones' positions.
				for (int j =0;j < sers.Count;j++)
				{
					sers[j].DrawLabels(g,body,i,j,asd,asd1);
				}
			}
			if (g.SmoothingMode != mode)
			{
				g.SmoothingMode = mode;
			}
		}

		/// <summary>
		/// Forwards the interface call to the overriding Draw above through virtual dispatch.
		/// </summary>
		void iChartRect.Draw(Graphics g, Rectangle cr)
		{
			((baseChartRect)this).Draw(g,cr);
		}

		internal bool IsCartesian(Chart2DTypeEnum type)
		{
			switch (type)
			{
				case Chart2DTypeEnum.XYPlot:
				case Chart2DTypeEnum.Bar:
				case Chart2DTypeEnum.Bubble:
				case Chart2DTypeEnum.HiLo:
				case Chart2DTypeEnum.HiLoOpenClose:
				case Chart2DTypeEnum.Candle:
				case Chart2DTypeEnum.Area:
				case Chart2DTypeEnum.Step:
				case Chart2DTypeEnum.Histogram:    
					return true;
				default:
					return false;
			}
		}
		internal bool IsRadial(Chart2DTypeEnum type)
		{
			if (type == Chart2DTypeEnum.Polar || type == Chart2DTypeEnum.Radar)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Both types Cartesian, both radial, or either one Pie counts as compatible. For example,
		/// Bar with Step gives true, Bar with Polar gives false, and Pie with Polar gives true.
		/// </summary>
		internal bool AreCompatible(Chart2DTypeEnum type,Chart2DTypeEnum ntype)
		{
			if (IsCartesian(type) && IsCartesian(ntype))
			{
				return true;
			}
			if (type == Chart2DTypeEnum.Pie || ntype == Chart2DTypeEnum.Pie)
			{
				return true;
			}
			if (IsRadial(type) && IsRadial(ntype))
			{
				return true;
			}
			return false;
		}


		internal bool HasCompatibleGroups()
		{
			ChartGroups plots = GetChart().ChartGroups;
			// Only groups 0 and 1 are compared, so at least two groups must exist.
			return AreCompatible(plots[0].ChartType,plots[1].ChartType);
		}
		internal bool Is3D()
		{
			// 3D drawing needs both the view setting and the groups' 3D flag.
			return view3D.Is3D && chart.ChartGroups.Is3DPlot;
		}

		/// <summary>
		/// Counts the 3D groups with a higher index than plt. With two groups where group 1 is 3D,
		/// group 0 gets depth 1 and group 1 gets 0. A group that is not found also gets 0.
		/// </summary>
		internal int GetGroupDepth(ChartGroup plt)
		{
			ChartGroups plots = GetChart().ChartGroups;
			int sz = 0;
			for (int i = plots.Count - 1;i >=0;i--)
			{
				if	(plots[i].Equals(plt))
				{
					return sz;
				}
				if (plots[i].Is3DPlot)
				{
					sz++;
				}
			}
			return 0;
		}


	}
}
