/*
 * Holds a chart plot's elevation, rotation, depth and shading settings and turns them into a
 * screen offset that the drawing methods use to extrude flat shapes into 3D solids.
 * ComputeProjection has to run before drawing. It clamps elevation, derives the full-depth offset
 * (deltaX, deltaY) from the plot size, and splits it evenly among the 3D chart groups as
 * deltaXG/deltaYG. Each drawing method picks a case from the signs of the offsets and whether the
 * container is inverted. It scales the per-group offset by a z index and paints boxes or solids
 * with elliptical or rectangular ends, shaded per face. The drawn outlines are returned as Face
 * objects. The public setters clamp their values and call Update.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Represents the chart's 3D properties.
	/// </summary>
	[TypeConverter(typeof(C1.Win.C1ChartBase.c1ChartTypeConverter))]
	public class View3D
	{
		/// <summary>
		/// Angles are in degrees. Elevation is clamped by ClampElevation, rotation to -45..45 and
		/// depth, a percentage of the plot width, to 0..100.
		/// </summary>
		private int				elevation;
		private int				rotation;
		private int				depth;

		/// <summary>
		/// Screen offset in pixels from the front to the back of the full depth, set by
		/// ComputeProjection. A negative deltaY places the back above the front.
		/// </summary>
		private float		deltaX;
		private float		deltaY;
		/// <summary>
		/// Share of the full offset for one 3D chart group: deltaX and deltaY divided by the number
		/// of 3D groups.
		/// </summary>
		private float		deltaXG;
		private float		deltaYG;

		/// <summary>
		/// Number of groups with Is3DPlot counted by the last ComputeProjection.
		/// </summary>
		private int			_numG3;
		/// <summary>
		/// Shading factors: top faces are scaled by 1 ± 0.3 and side faces by 1 ± 0.1.
		/// </summary>
		private	float		maxRelativeLuminance = 0.3f;
		private	float		minRelativeLuminance = 0.1f;

		private ShadingEnum		shading = ShadingEnum.ColorDark;
		
		/// <summary>
		/// Plot that owns these settings. It supplies the size, the chart groups and the container
		/// used below.
		/// </summary>
		internal PlotRect		chart;

		/// <summary>
		/// Initializes a new instance of the <see cref="View3D"/> class.
		/// </summary>
		internal View3D (PlotRect cp)
		{
			chart = cp;
		}
		
		/// <summary>
		/// A pie only needs a positive depth. Other chart types also need a nonzero rotation or
		/// elevation, so depth 20 with rotation 0 and elevation 0 on a bar chart gives false.
		/// </summary>
		internal bool Is3D
		{
			get 
			{
				if (chart.GetChart().ChartGroups[0].ChartType == Chart2DTypeEnum.Pie) 
				{
					return depth > 0;
				}
				return (depth > 0) && ((rotation != 0) || (elevation != 0));
			}
		}
		/// <summary>
		/// True when the offset runs against the X axis on screen. In an inverted chart the X axis
		/// is vertical, so deltaY is tested instead of deltaX. A reversed axis flips the sign test.
		/// Always false when the view is not 3D.
		/// </summary>
		internal bool IsReverseOrder
		{
			get 
			{
				if (!Is3D)
				{
					return false;
				}
				if (chart.GetContainer().IsInverted())
				{
					if (chart.GetContainer().AxisX().IsReversed())
					{
						return deltaY < 0;
					}
					return deltaY > 0;
				}
				if (chart.GetContainer().AxisX().IsReversed())
				{
					return deltaX > 0;
				}
				return deltaX < 0;
			}
		}
		/// <summary>
		/// Same test for an axis in the other direction. A non-inverted chart tests deltaY, an
		/// inverted one tests deltaX, and a reversed axis flips the sign.
		/// </summary>
		internal bool IsReversedFor(ChartAxis o)
		{
			if (!Is3D)
			{
				return false;
			}
			if (chart.GetContainer().IsInverted())
			{
				if (o.IsReversed())
				{
					return deltaX > 0;
				}
				return deltaX < 0;
			}
			if (o.IsReversed())
			{
				return deltaY < 0;
			}
			return deltaY > 0;
		}
		
		internal float DeltaX
		{
			get
			{
				return deltaX;
			}
		}		
		internal float DeltaY
		{
			get
			{
				return deltaY;
			}
		}
		internal float DeltaXG
		{
			get
			{
				return deltaXG;
			}
		}
		internal float DeltaYG
		{
			get
			{
				return deltaYG;
			}
		}
		internal int Num3DGroups
		{
			get 
			{
				return _numG3;
			}
		}
		
		#region init coefficients for 3D drawing
		/// <summary>
		/// Clears only the full offsets. The per-group offsets and the group count keep their last
		/// values.
		/// </summary>
		internal void ResetDelta()
		{
			deltaX = 0;
			deltaY = 0;
		}
		
		/// <summary>
		/// Example: rotation 30, elevation 20, depth 50, width 400. Then alpha = 0.5, beta ≈ 0.342,
		/// gamma ≈ 0.940 and d = 400 / 1.235 ≈ 323.9. This gives len ≈ 162, deltaX ≈ 76.1 and
		/// deltaY ≈ -55.4. d is the front width for which d + |deltaX| equals the plot width, so
		/// the front face plus its offset fills the plot.
		/// </summary>
		internal void ComputeProjection()
		{
			// Elevation can be stored unclamped by Configure, so it is clamped here before use.
			ClampElevation();
			double alpha = Math.Sin(rotation * Math.PI / 180);		
			double beta = Math.Sin(elevation * Math.PI / 180);		
			double gamma = Math.Cos(elevation * Math.PI / 180);	
			Size s = chart.Size;					
			double d = s.Width / (1 + Math.Abs(alpha) * gamma * depth / 100);
			double len = d * depth / 100;			
			deltaX =  (float)(len * alpha * gamma);	
			deltaY = (float)( - len * beta);	
			float dy = Math.Abs(deltaY);
			// The vertical offset is capped at 75% of the plot height. Both offsets are scaled by
			// the same k so the direction is kept. With height 60 and |deltaY| 55.4, k = 45 / 55.4
			// ≈ 0.81.
			if (dy > chart.Size.Height * 0.75f)
			{
				float k = chart.Size.Height * 0.75f / dy;
				deltaY *= k;
				deltaX *= k;
			}
			
			ChartGroups groups = chart.GetChart().ChartGroups;
			int nG3 = 0;
			foreach (ChartGroup g in groups.ChartGroupsCollection)
			{
				if (g.Is3DPlot)
				{
					nG3++;
				}
			}
			// With two 3D groups each group gets half of the offset. With none, every offset is
			// zeroed, so all drawing stays flat.
			if (nG3 != 0)
			{
				deltaXG = deltaX / nG3 ;		
				deltaYG = deltaY / nG3 ;			
			}
			else
			{
				deltaXG = 0;
				deltaYG = 0;
				deltaY = 0;
				deltaX = 0;
			}
			_numG3 = nG3;
		}
		
		/// <summary>
		/// This makes label positions refresh and the container repaint the chart after any 3D
		/// setting changes. Nothing is done before a plot is attached.
		/// </summary>
		private void Update()
		{
			if (chart != null)
			{
				C1Chart c = chart.GetChart();
				if (c.ChartLabels != null)
				{
					c.ChartLabels.ResetArrangement();
				}
				chart.GetContainer().NotifyChanges();
			}
		}

		/// <summary>
		/// Called by ComputeProjection and by the Elevation and Depth setters. Both of the first
		/// two chart groups are read, so it expects at least two groups. A pie in either one allows
		/// 5..85 degrees, otherwise -45..45, so 60 becomes 45 on a bar chart.
		/// </summary>
		internal void ClampElevation()
		{
			if (chart.GetChart().ChartGroups[0].ChartType == Chart2DTypeEnum.Pie
				|| (chart.GetChart().ChartGroups[1].ChartType == Chart2DTypeEnum.Pie))
			{
				elevation = CheckRange(elevation, 5, 85);
			}
			else
			{
				elevation = CheckRange(elevation, -45, 45);
			}
		}

		#endregion
		#region properties

		/// <summary>
		/// Gets or sets the apparent degree of inclination of the 
		/// eye-point above the X-axis. 
		/// </summary>
		[LocalizationText("Gets or sets the apparent degree of inclination of the eye-point above the X-axis.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Elevation 
		{
			get
			{
				return elevation;
			}
			set
			{
				// The stored value depends on the chart type at the time it is set. 90 on a pie
				// chart becomes 85.
				elevation = value;
				ClampElevation();
				Update();
			}
		}

		/// <summary>
		/// Gets or sets the apparent degree of rotation of the eye-point 
		/// to the right of the Y-axis. 
		/// </summary>
		[LocalizationText("Gets or sets the apparent degree of rotation of the eye-point to the right of the Y-axis.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Rotation
		{
			get
			{
				return rotation;
			}
			set
			{
				// Out-of-range values are clamped rather than rejected, so 60 is stored as 45.
				rotation = CheckRange(value, -45, 45);
				Update();
			}
		}

		/// <summary>
		/// Gets or sets the apparent chart depth as a percentage of chart width.
		/// </summary>
		[LocalizationText("Gets or sets the apparent chart depth as a percentage of chart width.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Depth
		{
			get
			{
				return depth;
			}
			set
			{
				// Elevation is clamped again here as well, together with the depth.
				depth = CheckRange(value, 0, 100);
				ClampElevation();
				Update();
			}
		}
			
		/// <summary>
		/// Gets or sets the type of shading applied to 3D areas of the chart.
		/// </summary>
		[LocalizationText("Gets or sets the type of shading applied to 3D areas of the chart.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ShadingEnum Shading
		{
			get
			{
				return shading;
			}
		
			set
			{
				shading = value;
				Update();
			}
		}

		#endregion

		#region 3d drawing
		
		#region new project
		/// <summary>
		/// Chooses the corner case from the offset signs: 0 is right and up, 1 is left and up, 2 is
		/// right and down, 3 is left and down. Only NaN offsets fail every test and return null.
		/// </summary>
		internal Face[] DrawBoxFaces(Graphics g, Pen pen, Brush brush, RectangleF  rect, bool shadowPlane, float indexZ)
		{
			if ((deltaX >= 0f) && (deltaY < 0f))
			{
				return DrawRectangle3DInternalNew(g, pen, brush, rect, 0, shadowPlane, indexZ);
			}
			else if ((deltaX < 0f) && (deltaY < 0f))
			{
				return DrawRectangle3DInternalNew(g, pen, brush, rect, 1, shadowPlane, indexZ);
			}
			else if ((deltaX >= 0f) && (deltaY >= 0f))
			{
				return DrawRectangle3DInternalNew(g, pen, brush, rect, 2, shadowPlane, indexZ);
			}
			else if ((deltaX < 0f) && (deltaY >= 0f))
			{
				return DrawRectangle3DInternalNew(g, pen, brush, rect, 3, shadowPlane, indexZ);
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// start1 is the rectangle corner on the side the offset points to, and start2 is the
		/// opposite corner. The offset is the per-group offset times indexZ, so a group at z index
		/// 2 sits twice as deep.
		/// </summary>
		private Face[] DrawRectangle3DInternalNew(Graphics g, Pen pen, Brush brush, RectangleF rect, int flag, bool drawShadowPlane, float indexZ)
		{
			float deltaYZ = deltaYG * indexZ;
			float deltaXZ = deltaXG * indexZ;
			PointF[] pts = (PointF[])Array.CreateInstance(typeof(PointF),5);
			PointF start1 = PointF.Empty;
			PointF start2 = PointF.Empty;

			switch (flag)
			{
				case 0:
					start1 = new PointF(rect.Right,  rect.Top);
					start2 = new PointF(rect.Left,  rect.Bottom);
					break;
				case 1:
					start1 = new PointF(rect.Left, rect.Top);
					start2 = new PointF(rect.Right, rect.Bottom);
					break;
				case 2:
					start1 = new PointF(rect.Right, rect.Bottom);
					start2 = new PointF(rect.Left, rect.Top);
					break;
				case 3:
					start1 = new PointF(rect.Left, rect.Bottom);
					start2 = new PointF(rect.Right, rect.Top);
					break;
			}

			Face[] rets = null;
			int nrets = 2;
			if (!drawShadowPlane)
			{
				nrets = 1;
			}
			rets = (Face[])Array.CreateInstance(typeof(Face), nrets);

			bool usefull3d = true;

			ShadedBrush bw = new ShadedBrush(brush);

			// With a pen, the three back edges are drawn from start2: the depth edge, then the
			// back edges along the width and the height.
			if (pen != null)
			{
				if (usefull3d)
				{
					g.DrawLine(pen, start2.X, start2.Y, start2.X + deltaXZ, start2.Y + deltaYZ);

					start2.X += deltaXZ;
					start2.Y += deltaYZ;

					float widthEx = rect.Width;
					float heightEx = rect.Height;
					if (deltaXZ < 0)
						widthEx = - widthEx;
					if (deltaYZ >= 0)
						heightEx = - heightEx;

					g.DrawLine(pen, start2.X, start2.Y, start2.X + widthEx, start2.Y);
					g.DrawLine(pen, start2.X, start2.Y, start2.X, start2.Y - heightEx);
				}
			}
			pts[0].X = start1.X;
			pts[0].Y = start1.Y;
			pts[4].X = start1.X;
			pts[4].Y = start1.Y;
			pts[1].X = start1.X + deltaXZ;
			pts[1].Y = start1.Y + deltaYZ;
			// The face along the horizontal edge through start1 is a parallelogram made of that
			// corner, its shifted copy and both moved by the rectangle width. It is drawn for
			// inverted charts or when both faces are wanted, and filled with the SideFace shade.
			if (drawShadowPlane || chart.GetContainer().IsInverted()) 
			{
				if (deltaX >= 0)
				{
					pts[2].X = pts[1].X - rect.Width;
					pts[3].X = pts[0].X - rect.Width;
				}
				else
				{
					pts[2].X = pts[1].X + rect.Width;
					pts[3].X = pts[0].X + rect.Width;
				}
				pts[2].Y = pts[1].Y;
				pts[3].Y = pts[0].Y;
				Brush saved = ShadeBrush(bw, FaceKind.SideFace);
				if (saved != null)
				{
					g.FillPolygon(saved, pts);
					// A shaded brush that differs from the caller's brush is released here. The
					// caller's brush is left to the caller.
					if (!saved.Equals(brush))
						saved.Dispose();
				}
				if (pen != null)
					g.DrawPolygon(pen, pts);
				// pts is cloned because the same array is overwritten for the second face below.
				rets[nrets - 1] = new Face((PointF[])pts.Clone());
			}
			// The face along the vertical edge through start1 uses the same two points, widened by
			// the rectangle height. It is filled with the TopFace shade and stored in slot 0. With
			// a single face wanted, slot 0 is the only slot.
			if (drawShadowPlane || !chart.GetContainer().IsInverted())
			{
				if (deltaY >= 0)
				{
					pts[2].Y = pts[1].Y - rect.Height;
					pts[3].Y = pts[0].Y - rect.Height;
				}
				else
				{
					pts[2].Y = pts[1].Y + rect.Height;
					pts[3].Y = pts[0].Y + rect.Height;
				}
				pts[2].X = pts[1].X;
				pts[3].X = pts[0].X;
				Brush saved = ShadeBrush(bw, FaceKind.TopFace);
				if (saved != null)
				{
					g.FillPolygon(saved, pts);
					if (!saved.Equals(brush))
						saved.Dispose();
				}
				if (pen != null)
					g.DrawPolygon(pen, pts);
				rets[0] = new Face(pts);
			}
			bw.DisposeShades();
			return rets;

		}

		/// <summary>
		/// Rectangles of a pixel or less in either size return null. Inverted charts put the ends
		/// on the left or right (flag 1 or 3, chosen by the sign of deltaX only). Others put them
		/// on the top or bottom (flag 0 or 2, chosen by the sign of deltaY only).
		/// </summary>
		internal Face[] DrawQuadrantFaces(Graphics g, Pen pen, Brush brush, RectangleF rect, float indexZ)
		{
			if (rect.Width <= 1 || rect.Height <= 1)
			{
				return null;
			}
			if (chart.GetContainer().IsInverted())
			{
				if ((deltaX >= 0f) && (deltaY < 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 1, indexZ);
				}
				else if ((deltaX < 0f) && (deltaY < 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 3, indexZ);
				}
				else if ((deltaX >= 0f) && (deltaY >= 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 1, indexZ);
				}
				else if ((deltaX < 0f) && (deltaY >= 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 3, indexZ);
				}
			}
			else
			{
				if ((deltaX >= 0f) && (deltaY < 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 0, indexZ);
				}
				else if ((deltaX < 0f) && (deltaY < 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 0, indexZ);
				}
				else if ((deltaX >= 0f) && (deltaY >= 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 2, indexZ);
				}
				else if ((deltaX < 0f) && (deltaY >= 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 2, indexZ);
				}
			}
			return null;
		}

		/// <summary>
		/// Draws a cylinder along the rectangle. boundsTop is an end strip as long as the rectangle
		/// side and as thick as the offset. Matrix(rect, points) maps it to the depth
		/// parallelogram, so an ellipse in it becomes the skewed end ellipse. m moves that end to
		/// the opposite side of the rectangle.
		/// </summary>
		private Face[] DrawRectangle3DInternalNew(Graphics g, Pen pen, Brush brush, 
			RectangleF rect, int flag, float indexZ)
		{
			float deltaYG1 = deltaYG * indexZ;
			float deltaXG1 = deltaXG * indexZ;

			RectangleF boundsTop = RectangleF.Empty;
			Matrix m1 = null;
			Matrix m = new Matrix();
			float pieAngle = -90;	

			switch (flag) 
			{
				case 0:
					boundsTop = AdjustSize(new RectangleF(rect.X, rect.Y + deltaYG1, rect.Width, Math.Abs(deltaYG1)));
					RectangleF rTop = boundsTop;
					PointF[] pointsTop = new PointF[3]
						{
							new PointF(boundsTop.X + deltaXG1, boundsTop.Y),
							new PointF(boundsTop.Right + deltaXG1, boundsTop.Y),
							new PointF(boundsTop.Left, boundsTop.Bottom)
						};
					m1 = new Matrix(rTop, pointsTop);
					m.Translate(0, rect.Height);
					break;
				case 1:
					boundsTop = AdjustSize(new RectangleF(rect.X, rect.Y, Math.Abs(deltaXG1), rect.Height));
					RectangleF rLeft = boundsTop;
					PointF[] pointsRight = new PointF[3]
						{
							new PointF(boundsTop.X    , boundsTop.Y),
							new PointF(boundsTop.Right, boundsTop.Y + deltaYG1), 
							new PointF(boundsTop.Left , boundsTop.Bottom)
						};
					m1 = new Matrix(rLeft, pointsRight);
					m.Translate(rect.Width, 0);
					pieAngle = 0;
					break;
				case 2:
					boundsTop = AdjustSize(new RectangleF(rect.X, rect.Y, rect.Width, Math.Abs(deltaYG1)));
					RectangleF rDown = boundsTop;
					PointF[] pointsDown = new PointF[3]
						{
							new PointF(boundsTop.X   , boundsTop.Y),
							new PointF(boundsTop.Right, boundsTop.Y),
							new PointF(boundsTop.Left + deltaXG1, boundsTop.Bottom)
						};
					m1 = new Matrix(rDown, pointsDown);
					m.Translate(0, rect.Height);
					pieAngle = 90;
					break;
				case 3:
					boundsTop = AdjustSize(new RectangleF(rect.X + deltaXG1, rect.Y, Math.Abs(deltaXG1), rect.Height));
					RectangleF rRight = boundsTop;
					PointF[] pointsLeft = new PointF[3]
						{
							new PointF(boundsTop.X    , boundsTop.Y + deltaYG1),
							new PointF(boundsTop.Right, boundsTop.Y), 
							new PointF(boundsTop.Left , boundsTop.Bottom + deltaYG1)
						};
					m1 = new Matrix(rRight, pointsLeft);
					m.Translate(rect.Width, 0);
					pieAngle = 180;
					break;
				default: return null;
			}
		
			GraphicsPath cavity = new GraphicsPath(FillMode.Winding);
			GraphicsPath pathBottom = null;
			PointF[] outer = new PointF[4];

			// A full turn starting at pieAngle fixes where the point list begins, and so where
			// the silhouette scan below wraps. It is added as two halves, because Mono starts a
			// 360° arc at 0° and runs it the other way.
			cavity.AddArc(boundsTop, pieAngle, 180);
			cavity.AddArc(boundsTop, pieAngle + 180, 180);
			cavity.Transform(m1);
			cavity.Flatten();

			// The flattened end ellipse is scanned for its extreme points: leftmost and rightmost
			// for flags 0 and 2, topmost and bottommost for 1 and 3. These are where the side
			// silhouette touches the end.
			PointF[] pts = cavity.PathPoints;
			int minPointIndex = 0;
			int maxPointIndex = 0;
			switch (flag)
			{
				case 0:
				case 2:
					for (int eng = 0; eng < pts.Length; eng ++)
					{
						if ((eng == 0) || (pts[eng].X < outer[0].X))
						{
							outer[0].X = pts [eng].X;
							outer[0].Y = pts [eng].Y;
							minPointIndex = eng;
						}
						if ((eng == 0) || (pts[eng].X > outer[1].X))
						{
							outer[1].X = pts [eng].X;
							outer[1].Y = pts [eng].Y;
							maxPointIndex = eng;
						}
					}
					outer[2] = new PointF(outer[1].X, outer[1].Y + rect.Height);
					outer[3] = new PointF(outer[0].X, outer[0].Y + rect.Height);
					break;
				case 1:
				case 3:
					for (int eng = 0; eng < pts.Length; eng ++)
					{
						if ((eng == 0) || (pts[eng].Y < outer[0].Y))
						{
							outer[0].X = pts [eng].X;
							outer[0].Y = pts [eng].Y;
							minPointIndex = eng;
						}
						if ((eng == 0) || (pts[eng].Y > outer[1].Y))
						{
							outer[1].X = pts [eng].X;
							outer[1].Y = pts [eng].Y;
							maxPointIndex = eng;
						}
					}
					outer[2] = new PointF(outer[1].X + rect.Width, outer[1].Y);
					outer[3] = new PointF(outer[0].X + rect.Width, outer[0].Y);
					break;
			}

			pathBottom = (GraphicsPath)cavity.Clone();
			pathBottom.Transform(m);
			// After this swap, cavity is the end drawn shaded on top: the unshifted ellipse for
			// flags 0 and 3, and the shifted one for flags 1 and 2.
			if ((flag == 1) || (flag == 2))
			{
				GraphicsPath path  = cavity;
				cavity = pathBottom;
				pathBottom = path;
			}

			ArrayList al = new ArrayList();
			// Only the ascending run of indices between the two extremes is kept. Which half of
			// the ellipse forms the side outline therefore depends on where the point list starts,
			// and pieAngle sets that.
			if (maxPointIndex < minPointIndex)
			{
				for (int eng = maxPointIndex; eng <= minPointIndex; eng ++)
				{
					al.Add(pts [eng]);
				}
			}
			else
			{
				for (int eng = minPointIndex; eng <= maxPointIndex; eng ++)
				{
					al.Add(pts [eng]);
				}
			}

			// Built from lines, not from points and types: Mono starts a new figure for anything
			// added to a path built from points and types, so AddPath(..., true) would not join
			// the shifted arc.
			GraphicsPath pathSide = new GraphicsPath();
			pathSide.AddLines((PointF[])al.ToArray(typeof(PointF)));
			// The side outline is that arc, followed by the same arc moved to the other end and
			// run backwards, then closed.
			GraphicsPath pathShifted = (GraphicsPath)pathSide.Clone();
			pathShifted.Transform(m);
			pathShifted.Reverse();
			pathSide.AddPath(pathShifted, true);
			pathSide.CloseFigure();

			// Painting order: the far end outline, then the side in the plain brush, then the near
			// end in the SideFace shade so it covers the side's edge. pathSide and cavity are
			// returned inside the faces, so they are not disposed here.
			if (pen != null)
				g.DrawPath(pen, pathBottom);
			if (brush != null)
				g.FillPath(brush, pathSide);
			if (pen != null)
				g.DrawPath(pen, pathSide);
			if (brush != null)
			{
				ShadedBrush bw = new ShadedBrush(brush);
				Brush saved = ShadeBrush(bw, FaceKind.SideFace);
				if (saved != null)
				{
					g.FillPath(saved, cavity);
					if (!saved.Equals(brush))
						saved.Dispose();
				}
				bw.DisposeShades();
			}
			if (pen != null)
				g.DrawPath(pen, cavity);

			pathBottom.Dispose();
			m1.Dispose();
			m.Dispose();
			pathShifted.Dispose();

			return new Face[] { new PathFace(pathSide), new PathFace(cavity) };
		}
		/// <summary>
		/// Finds the part of a flattened end ellipse that forms the silhouette and returns it as an
		/// open polyline. For flags 0 and 2 the extremes are the points at the smallest and largest
		/// Atan2 angle seen from pMiddle, shifted up by r.Height unless drawShadowPlane is set.
		/// These are the tangent points from a cone apex. Flags 1 and 3 use the topmost and
		/// bottommost points. outer receives the two extremes and their copies moved by the
		/// rectangle's height or width.
		/// </summary>
		private GraphicsPath WorkPath(RectangleF r, GraphicsPath path, 
													 PointF pMiddle, ref PointF[] outer, 
													int flag, bool drawShadowPlane)
		{	 
			PointF[] pts = path.PathPoints;
			int minPointIndex = 0;
			int maxPointIndex = 0;
			double minAngle = 0;
			double maxAngle = 0;
			switch (flag)
			{
				case 0:
				case 2:
					for (int eng = 0; eng < pts.Length; eng ++)
					{
						double angl = Math.Atan2(pMiddle.Y - pts[eng].Y - (drawShadowPlane ? 0 : r.Height), pMiddle.X - pts[eng].X);
						if ((eng == 0) || (angl < minAngle))
						{
							outer[0].X = pts [eng].X;
							outer[0].Y = pts [eng].Y;
							minPointIndex = eng;
							minAngle = angl;
						}
						if ((eng == 0) || (angl > maxAngle))
						{
							outer[1].X = pts [eng].X;
							outer[1].Y = pts [eng].Y;
							maxPointIndex = eng;
							maxAngle = angl;
						}
					}
					outer[2] = new PointF(outer[1].X, outer[1].Y + r.Height);
					outer[3] = new PointF(outer[0].X, outer[0].Y + r.Height);
					break;
				case 1:
				case 3:
					for (int eng = 0; eng < pts.Length; eng ++)
					{
						if ((eng == 0) || (pts[eng].Y < outer[0].Y))
						{
							outer[0].X = pts [eng].X;
							outer[0].Y = pts [eng].Y;
							minPointIndex = eng;
						}
						if ((eng == 0) || (pts[eng].Y > outer[1].Y))
						{
							outer[1].X = pts [eng].X;
							outer[1].Y = pts [eng].Y;
							maxPointIndex = eng;
						}
					}
					outer[2] = new PointF(outer[1].X + r.Width, outer[1].Y);
					outer[3] = new PointF(outer[0].X + r.Width, outer[0].Y);
					break;
			}

			ArrayList al = new ArrayList();
			if (maxPointIndex < minPointIndex)
			{
				for (int eng = maxPointIndex; eng <= minPointIndex; eng ++)
				{
					al.Add(pts [eng]);
				}
			}
			else
			{
				for (int eng = minPointIndex; eng <= maxPointIndex; eng ++)
				{
					al.Add(pts [eng]);
				}
			}

			GraphicsPath arc = new GraphicsPath();
			arc.AddLines((PointF[])al.ToArray(typeof(PointF)));
			return arc;
		}

		/// <summary>
		/// Gives the rectangle at least a 1 × 1 size, so the end mapping and arcs still have extent
		/// when the offset is under one pixel.
		/// </summary>
		RectangleF AdjustSize(RectangleF rectangle)
		{
			if(rectangle.Width < 1) 
				rectangle.Width = 1;
			if(rectangle.Height < 1)
				rectangle.Height = 1;
			return rectangle;
		}

		/// <summary>
		/// Same case choice and size guard as DrawQuadrantFaces. It also passes on the value range
		/// used to taper the solid.
		/// </summary>
		internal Face[] DrawShadedBox(Graphics g, Pen pen, Brush brush, RectangleF  rect, 
			float indexZ, float valueMin, float valueMax, 
			bool hasValueMin, bool hasValueMax)
		{	
			if (rect.Width <= 1 || rect.Height <= 1)
			{
				return null;
			}
			if (chart.GetContainer().IsInverted())
			{
				if ((deltaX >= 0f) && (deltaY < 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 1, indexZ, valueMin, valueMax, hasValueMin, hasValueMax);
				}
				else if ((deltaX < 0f) && (deltaY < 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 3, indexZ, valueMin, valueMax, hasValueMin, hasValueMax);
				}
				else if ((deltaX >= 0f) && (deltaY >= 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 1, indexZ, valueMin, valueMax, hasValueMin, hasValueMax);
				}
				else if ((deltaX < 0f) && (deltaY >= 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 3, indexZ, valueMin, valueMax, hasValueMin, hasValueMax);
				}
			}
			else
			{
				if ((deltaX >= 0f) && (deltaY < 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 0, indexZ, valueMin, valueMax, hasValueMin, hasValueMax);
				}
				else if ((deltaX < 0f) && (deltaY < 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 0, indexZ, valueMin, valueMax, hasValueMin, hasValueMax);
				}
				else if ((deltaX >= 0f) && (deltaY >= 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 2, indexZ, valueMin, valueMax, hasValueMin, hasValueMax);
				}
				else if ((deltaX < 0f) && (deltaY >= 0f))
				{
					return DrawRectangle3DInternalNew(g, pen, brush, rect, 2, indexZ, valueMin, valueMax, hasValueMin, hasValueMax);
				}
			}
			return null;
		}

		/// <summary>
		/// Tapered solid. heightMin and heightMax are the fractions of the full end size at the two
		/// ends, measured by where the rectangle edges lie between the pixel positions valueMin and
		/// valueMax.
		/// </summary>
		private Face[] DrawRectangle3DInternalNew(Graphics g, Pen pen, Brush brush, 
			RectangleF rect, int flag, float indexZ, float valueMin, float valueMax, 
			bool hasValueMin, bool hasValueMax)
		{
			float deltaXZ = deltaXG * indexZ;
			float deltaYZ = deltaYG * indexZ;

			RectangleF boundsTop = RectangleF.Empty;
			RectangleF boundsBottom = RectangleF.Empty;
			Matrix m1 = null;
			Matrix m = new Matrix();
			Matrix m2 = null;
			float pieAngle = -90;

			bool hasMin1 = valueMin != valueMax;
			// Example: valueMin 100, valueMax 300, rect.Top 150 and rect.Bottom 250 give heightMin
			// 0.75 and heightMax 0.25. Equal values mean no taper, and both fractions stay 1.
			float heightMin = hasMin1 ? (rect.Bottom - valueMin) / (valueMax - valueMin) : 1;
			
			if (heightMin == 0)
				heightMin = 1;

			float heightMax = 1;
			if (hasMin1)
			{
				heightMax = (rect.Top - valueMin) / (valueMax - valueMin);
			}
			
			switch (flag) 
			{
				// For flag 0, boundsTop is the end at the rectangle's bottom edge and boundsBottom
				// the end at its top edge. Inflate shrinks each end by its fraction around its
				// centre, so a width of 40 at 0.75 becomes 30.
				case 0:
					boundsTop = AdjustSize(new RectangleF(rect.X, rect.Y + deltaYZ + rect.Height, rect.Width, Math.Abs(deltaYZ)));
					RectangleF rTop = boundsTop;
					PointF[] pointsTop = new PointF[3]
						{
							new PointF(boundsTop.X + deltaXZ, boundsTop.Y),
							new PointF(boundsTop.Right + deltaXZ, boundsTop.Y),
							new PointF(boundsTop.Left, boundsTop.Bottom)
						};
					m1 = new Matrix(rTop, pointsTop);
					boundsTop.Inflate(- 0.5f * (1 - heightMin) * boundsTop.Width, - 0.5f * (1 - heightMin) * boundsTop.Height);
					
					m.Translate(0, rect.Height);
					if (hasMin1)
					{
						boundsBottom = AdjustSize(new RectangleF(rect.X, rect.Y + deltaYZ, rect.Width, Math.Abs(deltaYZ)));
						RectangleF rBottom = boundsBottom;
						PointF[] pointsBottom = new PointF[3]
							{
								new PointF(boundsBottom.X + deltaXZ, boundsBottom.Y),
								new PointF(boundsBottom.Right + deltaXZ, boundsBottom.Y),
								new PointF(boundsBottom.Left, boundsBottom.Bottom)
							};
						m2 = new Matrix(rBottom, pointsBottom);
						boundsBottom.Inflate(- 0.5f * (1 - heightMax) * boundsBottom.Width, - 0.5f * (1 - heightMax) * boundsBottom.Height);
					}

					break;
				case 1:
					// Horizontal cases measure the fractions from rect.Left and rect.Right instead
					// of the vertical edges.
					heightMin = hasMin1 ? (rect.Left - valueMin) / (valueMax - valueMin) : 1;
					boundsTop = AdjustSize(new RectangleF(rect.X, rect.Y, Math.Abs(deltaXZ), rect.Height));
					RectangleF rLeft = boundsTop;
					PointF[] pointsRight = new PointF[3]
						{
							new PointF(boundsTop.X    , boundsTop.Y),
							new PointF(boundsTop.Right, boundsTop.Y + deltaYZ), 
							new PointF(boundsTop.Left , boundsTop.Bottom)
						};
					m1 = new Matrix(rLeft, pointsRight);
					boundsTop.Inflate(- 0.5f * (1 - heightMin) * boundsTop.Width, - 0.5f * (1 - heightMin) * boundsTop.Height);
					m.Translate(rect.Width, 0);
					pieAngle = 0;

					if (hasMin1)
					{
						heightMax = hasMin1 ? (rect.Right - valueMin) / (valueMax - valueMin) : 1;
						boundsBottom = AdjustSize(new RectangleF(rect.X + rect.Width, rect.Y, Math.Abs(deltaXZ), rect.Height));
						RectangleF rRight2 = boundsBottom;
						PointF[] pointsLeft2 = new PointF[3]
							{
								new PointF(boundsBottom.X    , boundsBottom.Y),
								new PointF(boundsBottom.Right, boundsBottom.Y + deltaYZ), 
								new PointF(boundsBottom.Left , boundsBottom.Bottom)
							};
						m2 = new Matrix(rRight2, pointsLeft2);
						boundsBottom.Inflate(- 0.5f * (1 - heightMax) * boundsBottom.Width, - 0.5f * (1 - heightMax) * boundsBottom.Height);
					}
					break;
				case 2:
					boundsTop = AdjustSize(new RectangleF(rect.X, rect.Y + rect.Height, rect.Width, Math.Abs(deltaYZ)));
					RectangleF rDown = boundsTop;
					PointF[] pointsDown = new PointF[3]
						{
							new PointF(boundsTop.X   , boundsTop.Y),
							new PointF(boundsTop.Right, boundsTop.Y),
							new PointF(boundsTop.Left + deltaXZ, boundsTop.Bottom)
						};
					m1 = new Matrix(rDown, pointsDown);
					boundsTop.Inflate(- 0.5f * (1 - heightMin) * boundsTop.Width, - 0.5f * (1 - heightMin) * boundsTop.Height);

					if (hasMin1)
					{
						boundsBottom = AdjustSize(new RectangleF(rect.X, rect.Y, rect.Width, Math.Abs(deltaYZ)));
						RectangleF rUp = boundsBottom;
						PointF[] pointsUp = new PointF[3]
							{
								new PointF(boundsBottom.X   , boundsBottom.Y),
								new PointF(boundsBottom.Right, boundsBottom.Y),
								new PointF(boundsBottom.Left + deltaXZ, boundsBottom.Bottom)
							};
						m2 = new Matrix(rUp, pointsUp);
						boundsBottom.Inflate(- 0.5f * (1 - heightMax) * boundsBottom.Width, - 0.5f * (1 - heightMax) * boundsBottom.Height);
					}
					m.Translate(0, rect.Height);
					// When only a maximum is given, the start angle is turned half a circle. This
					// moves where the flattened point list begins and so which arc WorkPath keeps.
					pieAngle = (hasValueMax && !hasMin1) ? 270 : 90;
					break;
				case 3:
					heightMin = hasMin1 ? (rect.Left - valueMin) / (valueMax - valueMin) : 1;
					boundsTop = AdjustSize(new RectangleF(rect.X + deltaXZ, rect.Y, Math.Abs(deltaXZ), rect.Height));
					RectangleF rRight = boundsTop;
					PointF[] pointsLeft = new PointF[3]
						{
							new PointF(boundsTop.X    , boundsTop.Y + deltaYZ),
							new PointF(boundsTop.Right, boundsTop.Y), 
							new PointF(boundsTop.Left , boundsTop.Bottom + deltaYZ)
						};
					m1 = new Matrix(rRight, pointsLeft);
					m.Translate(rect.Width, 0);
					pieAngle = (hasValueMax && !hasMin1) ? 0 : 180;
					boundsTop.Inflate(- 0.5f * (1 - heightMin) * boundsTop.Width, - 0.5f * (1 - heightMin) * boundsTop.Height);

					if (hasMin1)
					{
						heightMax = hasMin1 ? (rect.Right - valueMin) / (valueMax - valueMin) : 1;
						boundsBottom = AdjustSize(new RectangleF(rect.X + rect.Width + deltaXZ, rect.Y, Math.Abs(deltaXZ), rect.Height));
						RectangleF rLeft2 = boundsBottom;
						PointF[] pointsRight2 = new PointF[3]
							{
								new PointF(boundsBottom.X    , boundsBottom.Y + deltaYZ),
								new PointF(boundsBottom.Right, boundsBottom.Y), 
								new PointF(boundsBottom.Left , boundsBottom.Bottom + deltaYZ)
							};
						m2 = new Matrix(rLeft2, pointsRight2);
						boundsBottom.Inflate(- 0.5f * (1 - heightMax) * boundsBottom.Width, - 0.5f * (1 - heightMax) * boundsBottom.Height);
					}
					break;
				default: return null;
			}

			// pt[0] starts as the centre of the first end, mapped onto the depth parallelogram. It
			// becomes the apex below: at valueMin plus half the depth offset when a range exists,
			// otherwise one rectangle length past the first end.
			PointF[] pt = new PointF[1] // origin of arc
							{
								new PointF(boundsTop.X + 0.5f * boundsTop.Width, boundsTop.Y + 0.5f * boundsTop.Height)
							};
			
			m1.TransformPoints(pt);
			if (hasMin1)
			{
				if ((flag == 0) || (flag == 2))
				{
					pt[0].Y = valueMin + deltaYZ * 0.5f;
				}
				else
				{
					pt[0].X = valueMin + deltaXZ * 0.5f;
				}
			}
			else
			{
				if ((flag == 0) || (flag == 2))
				{
					pt[0].Y -= rect.Height;
				}
				else
				{
					pt[0].X += rect.Width;
				}
			}
		
			GraphicsPath pathTop = null;
			GraphicsPath cavity = new GraphicsPath(FillMode.Winding);
			GraphicsPath pathBottom = null;
			PointF[] outer = new PointF[4];
			// With a maximum given and no taper at the first end, the second end's rectangle and
			// matrix take the first end's place, and the second end is dropped.
			if (hasMin1)
			{
				if (hasValueMax)
				{
					if (heightMin == 1 || heightMin == 0)
					{
						boundsTop = boundsBottom;
						m1 = m2;
						boundsBottom = RectangleF.Empty;
					}
				}
			}
			// hasValueMin selects the pyramid form: rectangular ends with flat faces instead of
			// ellipses.
			if (hasValueMin)
			{
				// Quadrant of the offset, plus 4 for inverted charts. If either offset is exactly
				// zero, none of the tests match and the code stays 0 (or 4).
				int faceCode = 0;
				if (deltaXZ > 0 && deltaYZ < 0)
				{
					faceCode = 0; // right , top
				}
				else if (deltaXZ > 0 && deltaYZ > 0)
				{
					faceCode = 1; // right , bottom
				}
				else if (deltaXZ < 0 && deltaYZ > 0)
				{
					faceCode = 2; // left , bottom
				}
				else if (deltaXZ < 0 && deltaYZ < 0)
				{
					faceCode = 3; // left , top
				}
				if (chart.GetContainer().IsInverted())
				{
					faceCode += 4;
				}
				// For each case, the corner indices of the end rectangle that bound the two
				// visible slanted faces: p1/p2 for the first face, p3/p4 for the second.
				int[][] faceIndex = new int[][]
					{
						new int[]{3,2,2,1},//00
						new int[]{0,1,1,2},//01
						new int[]{1,0,0,3},//02
						new int[]{2,3,3,0},//03
						new int[]{0,3,1,0},//04
						new int[]{3,0,2,3},//05
						new int[]{2,3,1,2},//06
						new int[]{1,0,2,1},//07
					};
				
				cavity.AddRectangle(boundsTop);
				cavity.Transform(m1);
				// With only a maximum given, the end rectangle is moved back one rectangle length
				// and the apex forward by the same amount. The point then lies at the other end.
				if (hasValueMax && !hasMin1)
				{
					using (Matrix m3 = new Matrix())
					{
						if (flag % 2 == 0)
						{
							m3.Translate(0, - rect.Height);
							pt[0].Y += rect.Height;
						}
						else
						{
							m3.Translate(rect.Width, 0);
							pt[0].X -= rect.Width;
						}
						cavity.Transform(m3);
					}
				}

				PointF[] points = cavity.PathPoints;
				pathTop = new GraphicsPath();
				int p1 = faceIndex[faceCode][0];
				int p2 = faceIndex[faceCode][1];
				int p3 = faceIndex[faceCode][2];
				int p4 = faceIndex[faceCode][3];

				GraphicsPath pathSide = new GraphicsPath();
				// When a second end larger than a pixel exists, the faces are quadrilaterals
				// joining matching corners of both ends. With a maximum given, the two ends trade
				// roles, so cavity becomes the second end.
				if (hasMin1 && boundsBottom.Width > 1 && boundsBottom.Height > 1)
				{
					pathBottom = new GraphicsPath();
					pathBottom.AddRectangle(boundsBottom);
					pathBottom.Transform(m2);

					PointF[] points1 = pathBottom.PathPoints;
					PointF[] temp;
					if (hasValueMax)
					{
						temp = points1;
						points1 = points;
						points = temp;
						cavity.Dispose();
						cavity = pathBottom;
					}
					else
					{
						pathBottom.Dispose();
					}
					pathTop.AddPolygon(new PointF[] 
						{
							points[p1], 
							points[p2],
							points1[p2],
							points1[p1]
						});
					pathSide.AddPolygon(new PointF[] 
						{
							points[p3], 
							points[p4],
							points1[p4],
							points1[p3]
						});
				}
				else
				{
					// Without a second end, each face is a triangle from two end corners to the
					// apex.
					pathTop.AddPolygon(new PointF[]
						{
							points[p1], 
							pt[0],
							points[p2]
						});
					pathSide.AddPolygon(new PointF[]
						{
							points[p3], 
							pt[0],
							points[p4]
						});
				}
			
				// Order: end rectangle, first face in the plain brush, then second face in the
				// TopFace shade. Three faces are returned in that order.
				if (brush != null)
				{
					g.FillPath(brush, cavity);
				}
				if (pen != null)
				{
					g.DrawPath(pen, cavity);
				}
				if (brush != null)
				{
					g.FillPath(brush, pathTop);
				}
				if (pen != null)
				{
					g.DrawPath(pen, pathTop);
				}
				if (brush != null)
				{
					ShadedBrush bw = new ShadedBrush(brush);
					Brush saved = ShadeBrush(bw, FaceKind.TopFace);
					if (saved != null)
					{
						g.FillPath(saved, pathSide);
						if (!saved.Equals(brush))
							saved.Dispose();
					}
					bw.DisposeShades();
				}
				if (pen != null)
				{
					g.DrawPath(pen, pathSide);
				}

				return new Face[] {new PathFace(cavity), new PathFace(pathTop), new PathFace(pathSide)};
			}
			// Elliptical form. The end ellipse is built and mapped as in the cylinder case, and
			// WorkPath keeps the silhouette arc as seen from the apex.
			cavity.AddArc(boundsTop, pieAngle, 180);
			cavity.AddArc(boundsTop, pieAngle + 180, 180);
			cavity.Transform(m1);
			cavity.Flatten();
			pathTop = WorkPath(rect, cavity, pt[0], ref outer, flag, hasValueMax);

			// A truncated cone joins the near arc to the far end's arc, reversed, into one closed
			// side.
			if (boundsBottom.Width > 1 && boundsBottom.Height > 1)
			{
				pathBottom = new GraphicsPath(FillMode.Winding);
				pathBottom.AddArc(boundsBottom, pieAngle, 180);
				pathBottom.AddArc(boundsBottom, pieAngle + 180, 180);
				pathBottom.Transform(m2);
				pathBottom.Flatten();
				GraphicsPath bottomPath2 = WorkPath(rect, pathBottom, pt[0], ref outer, flag, hasValueMax);
				bottomPath2.Reverse();
				pathTop.AddPath(bottomPath2, true);
				pathTop.CloseFigure();
				if (hasValueMax)
				{
					cavity.Dispose();
					cavity = pathBottom;
				}
				else
				{
					pathBottom.Dispose();
				}
			}
			else if (!cavity.IsVisible(pt[0])) 
			{
				pathTop.AddLine(pathTop.GetLastPoint(), pt[0]);
				pathTop.AddLine(pt[0], pathTop.PathPoints[0]);
			}

			// With only a maximum given, the side is turned 180 degrees about a point half a
			// rectangle length past the apex. The end ellipse is moved by the same length, so the
			// cone points the other way. For flags 0 and 1 the paths then swap, so cavity holds
			// the side.
			if (hasValueMax)
			{
				if (!hasMin1)
				{
					float tx = 0;
					float ty = 0;
					Matrix m3 = new Matrix();
					if ((flag == 0) || (flag == 2))
					{
						ty = rect.Height;
						m3.RotateAt(180, new PointF(pt[0].X, pt[0].Y + rect.Height * 0.5f ), MatrixOrder.Append);
					}
					else
					{
						tx = rect.Width;
						m3.RotateAt(180, new PointF(pt[0].X - rect.Width * 0.5f, pt[0].Y), MatrixOrder.Append);
					}
					pathTop.Transform(m3);
					m3.Reset();
					m3.Translate(tx, -ty);
					cavity.Transform(m3);
					// fill bottom
					if (flag != 2 && flag != 3)
					{
						GraphicsPath path  = cavity;
						cavity = pathTop;
						pathTop = path;
					}
				}
			}
			else
			{
				// back-based
				if (flag == 2)
				{
					// For flag 2 the paths are swapped, so the end ellipse is painted after the
					// side and covers it.
					GraphicsPath path  = cavity;
					cavity = pathTop;
					pathTop = path;
				}
			}
			// Whichever path is in cavity is painted first and pathTop over it, so the swaps above
			// decide the overlap.
			if (brush != null)
				g.FillPath(brush, cavity);
			if (pen != null)
				g.DrawPath(pen, cavity);

			if (brush != null)
				g.FillPath(brush, pathTop);
			if (pen != null)
				g.DrawPath(pen, pathTop);

			return new Face[] { new PathFace(cavity), new PathFace(pathTop) };
		}

		#endregion
		
		/// <summary>
		/// Scales R, G and B by k, clamps each to 0..255 and keeps alpha. (200, 100, 50) with k 1.3
		/// gives (255, 130, 65).
		/// </summary>
		private Color ColorFromColor(Color color, float k)
		{
			return Color.FromArgb((int)color.A, CheckRange((int)(color.R * k), 0, 255), CheckRange((int)(color.G * k), 0, 255), CheckRange((int)(color.B * k), 0, 255));
		}
		
		private int CheckRange(int k, int left, int right)
		{
			if (k < left)
				return left;
			if (k > right)
				return right;
			return k;
		}
		
		/// <summary>
		/// ColorDark darkens side faces to 0.9 and top faces to 0.7. Any other shading but None
		/// brightens them to 1.1 and 1.3. An unknown face kind returns the color unchanged.
		/// </summary>
		internal Color ShadeColor(Color color, FaceKind type)
		{
			if (shading == ShadingEnum.None)
				return color;
			switch (type)
			{
				case FaceKind.SideFace:
					if (shading == ShadingEnum.ColorDark)
						return ColorFromColor(color, 1 - minRelativeLuminance);
					else
						return ColorFromColor(color, 1 + minRelativeLuminance);
				case FaceKind.TopFace:
					if (shading == ShadingEnum.ColorDark)
						return ColorFromColor(color, 1 - maxRelativeLuminance);
					else
						return ColorFromColor(color, 1 + maxRelativeLuminance);
			}
			return color;
		}

		/// <summary>
		/// Same factors as ShadeColor, applied through the ShadedBrush wrapper. An unknown face
		/// kind returns null, and callers skip the fill in that case.
		/// </summary>
		internal Brush ShadeBrush(ShadedBrush bw, FaceKind type)
		{
			if (shading == ShadingEnum.None)
				return bw.GetUnshaded();
			switch (type)
			{
				case FaceKind.SideFace:
					if (shading == ShadingEnum.ColorDark)
						return bw.GetShaded(1 - minRelativeLuminance);
					return bw.GetShaded(1 + minRelativeLuminance);
				case FaceKind.TopFace:
					if (shading == ShadingEnum.ColorDark)
						return bw.GetShaded(1 - maxRelativeLuminance);
					return bw.GetShaded(1 + maxRelativeLuminance);
			}
			return null;
		}

		/// <summary>
		/// Initializes 3D properties.
		/// </summary>
		/// <param name="depth">Depth of 3D box.</param>
		/// <param name="elevation">Elevation of 3D box.</param>
		/// <param name="rotation">Rotation of 3D box.</param>
		internal void Configure(int depth, int elevation, int rotation, ShadingEnum shading)
		{
			// Sets the values without calling Update. Elevation is stored as given until
			// ClampElevation runs, at the latest in ComputeProjection.
			this.depth = CheckRange(depth, 0, 100);
			this.elevation = elevation;
			this.rotation = CheckRange(rotation, -45, 45);
			this.shading = shading;
		}
		#endregion
	}
}
