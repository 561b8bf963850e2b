/*
 * Draws one chart marker shape at a given center with GDI+, caching its pen, brush, optional
 * border pen and the shape's vertex offsets between calls. DrawShape picks the drawer for the
 * current Shape. Each drawer calls PrepareDraw to create missing drawing objects and map the
 * center through the optional transform, builds the offsets around the origin once, then shifts
 * them to the center and draws. Setters for color, size, shape and transform drop the cached state
 * they make stale, and ReleaseResources disposes the rest.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;

namespace C1.Win.C1ChartBase
{
	#region Symbol

	/// <summary>
	/// Symbol.
	/// </summary>
	internal class SymbolRenderer
	{
		private const float Sqrt2 = 1.4142135f;    // sqrt(2)
		/// <summary>
		/// Used for the diagonal arms of DiagCross and Star; InvSqrt3 and OneThird size the
		/// triangle.
		/// </summary>
		private const float InvSqrt2 = 0.70710677f;   // 1/sqrt(2)
		private const float Sqrt3 = 1.7320508f;    // sqrt(3)
		private const float InvSqrt3 = 0.57735026f;   // 1/sqrt(3)
		private const float OneThird = 0.33333334f;   // 1/3
	
		/// <summary>
		/// Applied to the center point only, never to the offsets, so a symbol keeps its pixel size
		/// under scaling.
		/// </summary>
		private Matrix transform;
		private Color color;
		private int size;
		private SymbolShapeEnum shape;
		private Brush brush;
		private Pen pen;
		private Pen borderPen;

		public SymbolRenderer()
		{
			this.Initialize(SymbolShapeEnum.None, Color.Black, 0, null);
		}

		public SymbolRenderer(SymbolShapeEnum shape, Color color, int size)
		{
			this.Initialize(shape, color, size, null);
		}

		public SymbolRenderer(SymbolShapeEnum shape, Color color, int size, Matrix transform)
		{
			this.Initialize(shape, color, size, transform);
		}

		private void Initialize(SymbolShapeEnum shape, Color color, int size, Matrix transform)
		{
			this.shape = shape;
			this.color = color;
			this.size = size;
			// extent starts as the raw size and becomes the drawn extent only after the first draw
			// builds the offsets.
			this.extent = size;

			if (transform == null) 
			{
				this.transform = null;
			}
			else 
			{
				// Cloned so the caller may dispose or change its matrix without affecting this
				// renderer.
				this.transform = transform.Clone();
			}
		}

		/// <summary>
		/// After release the pen and brushes are recreated on the next draw, but the transform
		/// stays null, so later draws are untransformed.
		/// </summary>
		public void ReleaseResources()
		{
			if (this.transform != null)
			{
				this.transform.Dispose();
				this.transform = null;
			}
			if (this.brush != null)
			{
				this.brush.Dispose();
				this.brush = null;
			}
			if (this.pen != null)
			{
				this.pen.Dispose();
				this.pen = null;
			}
			if (this.borderPen != null)
			{
				this.borderPen.Dispose();
				this.borderPen = null;
			}
		}

		internal int ToPixelsFromFloat(float value)
		{
			return ChartMath.RoundToPixel(value);
		}

		internal int ToPixelsFromDouble(double value)
		{
			return ChartMath.RoundToPixel(value);
		}

		/// <summary>
		/// Gets or sets symbol color.
		/// </summary>
		/// <value>Symbol color.</value>
		public Color Color
		{
			get
			{
				return this.color;
			}
			set 
			{
				// The border pen is left alone because its color comes from BorderColor.
				if (!this.color.Equals(value)) 
				{
					// changing the color - have to recreate brush and pen
					if (this.brush != null)
					{
						this.brush.Dispose();
						this.brush = null;
					}
					if (this.pen != null)
					{
						this.pen.Dispose();
						this.pen = null;
					}
				}
				this.color = value;
			}
		}

		private Color borderColor = Color.Empty;
		public Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set 
			{
				// A live border pen is updated in place instead of being recreated; an empty
				// color drops it, so the normal outline is drawn again.
				if (!this.borderColor.Equals(value) && this.borderPen != null)
				{
					if (value.IsEmpty)
					{
						this.borderPen.Dispose();
						this.borderPen = null;
					}
					else
					{
						this.borderPen.Color = value;
					}
				}
				this.borderColor = value;
			}
		}

		private int borderWidth = 1;
		public int BorderWidth
		{
			get
			{
				return this.borderWidth;
			}
			set 
			{
				// Only a live border pen needs updating; otherwise PrepareDraw creates it with
				// this width.
				if (this.borderWidth != value && this.borderPen != null)
				{
					this.borderPen.Width = value;
				}
				this.borderWidth = value;
			}
		}

		public int Size
		{
			get
			{
				return size;
			}
			set 
			{
				// A new size invalidates the cached offsets and the pen, whose width is derived
				// from size; the brush does not depend on size and is kept.
				if (size != value) 
				{
					this.points = null;
					if (this.pen != null)
					{
						this.pen.Dispose();
						this.pen = null;
					}
				}
				size = value;
				this.extent = size;
			}
		}

		public SymbolShapeEnum Shape
		{
			get
			{
				return this.shape;
			}
			set
			{
				// Offsets differ per shape, so a change forces them to be rebuilt.
				if (this.shape != value) 
				{
					this.points = null;
				}
				this.shape = value;
			}
		}

		public Matrix Transform
		{
			get
			{
				return transform;
			}
			set
			{
				if (value == null)
				{
					transform = null;
				}
				else 
				{
					transform = value.Clone();
				}
				this.points = null;
			}
		}

		/// <summary>
		/// Returns false only for None, which turns every drawer into a no-op. Otherwise it
		/// guarantees the pen and brush exist, plus the border pen when BorderColor is set.
		/// </summary>
		private bool PrepareDraw(ref PointF center)
		{
			if (this.shape == SymbolShapeEnum.None) 
			{
				return false;
			}
			if (this.pen == null) 
			{
				int penWidth = 1;
				// Pen width grows with size by integer division: size 9 gives 1, size 25 gives 2,
				// size 30 gives 3.
				if (size >= 10) 
				{
					penWidth = size / 10;
				}
				this.pen = new Pen(color, penWidth);
			}
			if (this.brush == null) 
			{
				this.brush = new SolidBrush(color);
			}
			if (!this.borderColor.IsEmpty && this.borderPen == null)
			{
				this.borderPen = new Pen(this.borderColor, this.borderWidth);
			}
			// The center is mapped in place through the ref parameter; shape offsets are added
			// afterwards in device units.
			if (transform != null) 
			{
				PointF[] source = new PointF[1];
				source[0] = center;
				PointF[] transformed = source;
				transform.TransformPoints(transformed);
				center = transformed[0];
			}
			return true;
		}
		/// <summary>
		/// Vertex offsets from the center, cached across draws and cleared by Size, Shape and
		/// Transform. The cache is not keyed by shape, so it matches only while drawing goes
		/// through the drawer for the current Shape, as DrawShape does.
		/// </summary>
		private Point[] points;

		private Point[] OffsetPoints(PointF center)
		{
			// Cloned so the cached offsets stay relative to the origin. Each center coordinate is
			// rounded with Math.Round's default ties-to-even, so 2.5 becomes 2 and 3.5 becomes 4.
			Point[] result = (Point[])this.points.Clone();
			for (int index = 0; index < result.Length; index++) 
			{
				result[index].X += (int)System.Math.Round((double)center.X,0);
				result[index].Y += (int)System.Math.Round((double)center.Y,0);
			}
			return result;
		}

		internal void DrawCircle(Graphics g, PointF center, bool filled)
		{
			if (this.PrepareDraw(ref center)) 
			{
				int half;
				if (points == null) 
				{
					// For ellipses the second entry holds width and height, not a point: size 7
					// gives half 4, a bounding box from -4 to +4 and width 8.
					half = (size + 1) / 2;
					points = new Point[] {new Point(-half, -half), new Point(half + half, half + half)};
					extent = 2 * half + ToPixelsFromFloat(pen.Width / 2f);
				}
				int x = (int)System.Math.Round((double)center.X,0);
				int y = (int)System.Math.Round((double)center.Y,0);
				// With a border pen the plain outline is skipped; the fill goes first and the
				// border is drawn over it.
				if (this.borderPen == null)
				{
					g.DrawEllipse(pen, this.points[0].X + x, this.points[0].Y + y, this.points[1].X, this.points[1].Y);
				}
				if (filled) 
				{
					g.FillEllipse(brush, this.points[0].X + x, this.points[0].Y + y, this.points[1].X, this.points[1].Y);
				}
				if (this.borderPen != null)
				{
					// Outset alignment is set only for this call and reset to Center, because the
					// border pen is cached and shared with the line shapes.
					borderPen.Alignment = PenAlignment.Outset;
					g.DrawEllipse(this.borderPen, this.points[0].X + x, this.points[0].Y + y, this.points[1].X, this.points[1].Y);
					borderPen.Alignment = PenAlignment.Center;
				}
			}
		}

		internal void DrawSquare(Graphics g, PointF center, bool filled)
		{
			if (this.PrepareDraw(ref center))
			{
				int half;
				if (this.points == null) 
				{
					// Same layout as the circle: a top-left offset, then the side length, so the
					// square spans 2 * half pixels.
					half = (size + 1) / 2;
					points = new Point[] {new Point(-half, -half), new Point(half + half, half + half)};
					extent = 2 * half + ToPixelsFromFloat(pen.Width / 2f);
				}
				int x = (int)System.Math.Round((double)center.X,0);
				int y = (int)System.Math.Round((double)center.Y,0);
				if (this.borderPen == null)
				{
					g.DrawRectangle(pen, this.points[0].X + x, this.points[0].Y + y, this.points[1].X, this.points[1].Y);
				}
				if (filled)
				{
					g.FillRectangle(brush, this.points[0].X + x, this.points[0].Y + y, this.points[1].X, this.points[1].Y);
				}
				if (this.borderPen != null)
				{
					borderPen.Alignment = PenAlignment.Outset;
					g.DrawRectangle(this.borderPen, this.points[0].X + x, this.points[0].Y + y, this.points[1].X, this.points[1].Y);
					borderPen.Alignment = PenAlignment.Center;
				}
			}
		}

		internal void DrawDiamond(Graphics g, PointF center, bool filled)
		{
			if (this.PrepareDraw(ref center))
			{
				int half;
				if (points == null) 
				{
					half = (size + 1) / 2;
					// Vertices are top, right, bottom and left, each half from the center, e.g.
					// size 10 gives half 5.
					points = new Point[] {new Point(0, -half), new Point(half, 0), new Point(0, half), new Point(-half, 0)};
					extent = 2 * half + ToPixelsFromFloat(pen.Width / 2f);
				}
				Point[] shapePoints = this.OffsetPoints(center);
				if (this.borderPen == null)
				{
					g.DrawPolygon(pen, shapePoints);
				}
				if (filled)
				{
					g.FillPolygon(brush, shapePoints);
				}
				if (this.borderPen != null)
				{
					borderPen.Alignment = PenAlignment.Outset;
					g.DrawPolygon(this.borderPen, shapePoints);
					borderPen.Alignment = PenAlignment.Center;
				}
			}
		}

		internal void DrawVerticalLine(Graphics g, PointF center)
		{
			if (this.PrepareDraw(ref center))
			{
				int half;
				if (points == null) 
				{
					half = (size + 1) / 2;
					points = new Point[] {new Point(0, -half), new Point(0, half)};
					extent = 2 * half + ToPixelsFromFloat(pen.Width / 2f);
				}
				Point[] shapePoints = this.OffsetPoints(center);
				// With a border, a wider stroke is drawn first and the line is drawn over it with
				// square caps, so the border shows as a halo on every side.
				if (this.borderPen != null)
				{
					this.DrawBorderPolyline(g, shapePoints);
					this.DrawCappedLines(g, shapePoints);
				}
				else
				{
					g.DrawLines(pen, shapePoints);
				}
			}
		}

		internal void DrawHorizontalLine(Graphics g, PointF center)
		{
			if (this.PrepareDraw(ref center))
			{
				int half;
				if (points == null) 
				{
					half = (size + 1) / 2;
					points = new Point[] {new Point(-half, 0), new Point(half, 0)};
					extent = 2 * half + ToPixelsFromFloat(pen.Width / 2f);
				}
				Point[] shapePoints = this.OffsetPoints(center);
				if (this.borderPen != null)
				{
					this.DrawBorderPolyline(g, shapePoints);
					this.DrawCappedLines(g, shapePoints);
				}
				else
				{
					g.DrawLines(pen, shapePoints);
				}
			}
		}

		internal void DrawCross(Graphics g, PointF center)
		{
			if (this.PrepareDraw(ref center)) 
			{
				int half;
				if (points == null) 
				{
					half = (size + 1) / 2;
					// Two separate segments, horizontal then vertical, drawn as two lines rather
					// than one polyline through the center.
					points = new Point[] {new Point(-half, 0), new Point(half, 0), new Point(0, -half), new Point(0, half)};
					extent = 2 * half + ToPixelsFromFloat(pen.Width / 2f);
				}
				Point[] shapePoints = this.OffsetPoints(center);
				if (this.borderPen != null)
				{
					this.DrawBorderSegment(g, shapePoints[0], shapePoints[1]);
					this.DrawBorderSegment(g, shapePoints[2], shapePoints[3]);
					// Caps are squared only while a border is drawn, to match the border stroke's
					// caps, then restored to Flat for the cached pen.
					pen.StartCap = LineCap.Square;
					pen.EndCap = LineCap.Square;
					g.DrawLine(pen, shapePoints[0], shapePoints[1]);
					g.DrawLine(pen, shapePoints[2], shapePoints[3]);
					pen.StartCap = LineCap.Flat;
					pen.EndCap = LineCap.Flat;
				}
				else
				{
					g.DrawLine(pen, shapePoints[0], shapePoints[1]);
					g.DrawLine(pen, shapePoints[2], shapePoints[3]);
				}
			}
		}

		internal void DrawDiagonalCross(Graphics g, PointF center)
		{
			if (this.PrepareDraw(ref center))
			{
				int half;
				if (points == null) 
				{
					// Integer division comes before the scaling, and the cast truncates: size 9
					// gives (10 / 2) * 0.7071 = 3.54, so half is 3 and the arms end at ±3 on both
					// axes.
					half = (int)(((size + 1) / 2) * InvSqrt2);
					points = new Point[] {new Point(-half, -half), new Point(half, half), new Point(-half, half), new Point(half, -half)};
					extent = 2 * half + ToPixelsFromFloat(pen.Width / 2f);
				}
				Point[] shapePoints = this.OffsetPoints(center);
				if (this.borderPen != null)
				{
					this.DrawBorderSegment(g, shapePoints[0], shapePoints[1]);
					this.DrawBorderSegment(g, shapePoints[2], shapePoints[3]);
					pen.StartCap = LineCap.Square;
					pen.EndCap = LineCap.Square;
					g.DrawLine(pen, shapePoints[0], shapePoints[1]);
					g.DrawLine(pen, shapePoints[2], shapePoints[3]);
					pen.StartCap = LineCap.Flat;
					pen.EndCap = LineCap.Flat;
				}
				else
				{
					g.DrawLine(pen, shapePoints[0], shapePoints[1]);
					g.DrawLine(pen, shapePoints[2], shapePoints[3]);
				}
			}
		}

		internal void DrawStar(Graphics g, PointF center)
		{
			if (this.PrepareDraw(ref center)) 
			{
				int half;
				int diagonal;
				if (points == null) 
				{
					half = (size + 1) / 2;
					// The diagonal arms are rounded by ToPixelsFromFloat rather than truncated, so
					// they end near half / sqrt(2) on each axis and all eight arms have about
					// equal length.
					diagonal = this.ToPixelsFromFloat(half * InvSqrt2);
					points = new Point[] {new Point(-half, 0), new Point(half, 0), new Point(0, -half), new Point(0, half), new Point(-diagonal, -diagonal), new Point(diagonal, diagonal), new Point(-diagonal, diagonal), new Point(diagonal, -diagonal)};
					extent = 2 * half + ToPixelsFromFloat(pen.Width / 2f);
				}
				Point[] shapePoints = this.OffsetPoints(center);
				if (this.borderPen != null)
				{
					this.DrawBorderSegment(g, shapePoints[0], shapePoints[1]);
					this.DrawBorderSegment(g, shapePoints[2], shapePoints[3]);
					this.DrawBorderSegment(g, shapePoints[4], shapePoints[5]);
					this.DrawBorderSegment(g, shapePoints[6], shapePoints[7]);
					pen.StartCap = LineCap.Square;
					pen.EndCap = LineCap.Square;
					g.DrawLine(pen, shapePoints[0], shapePoints[1]);
					g.DrawLine(pen, shapePoints[2], shapePoints[3]);
					g.DrawLine(pen, shapePoints[4], shapePoints[5]);
					g.DrawLine(pen, shapePoints[6], shapePoints[7]);
					pen.StartCap = LineCap.Flat;
					pen.EndCap = LineCap.Flat;
				}
				else
				{
					g.DrawLine(pen, shapePoints[0], shapePoints[1]);
					g.DrawLine(pen, shapePoints[2], shapePoints[3]);
					g.DrawLine(pen, shapePoints[4], shapePoints[5]);
					g.DrawLine(pen, shapePoints[6], shapePoints[7]);
				}
			}
		}

		internal void DrawTriangle(Graphics g, PointF center, bool filled, bool inverted)
		{
			if (this.PrepareDraw(ref center))
			{
				int height;
				int halfBase;
				if (points == null) 
				{
					// Height here is a third of the full triangle height. The apex sits at -2 *
					// height and the base at +height, so the center is the centroid and the total
					// height of 3 * height is about size. halfBase of size / sqrt(3) keeps the
					// triangle close to equilateral.
					height = this.ToPixelsFromDouble(size * OneThird + 0.5);
					halfBase = this.ToPixelsFromDouble(size * InvSqrt3 + 0.5);
					if (inverted)
					{
						// Negating height mirrors the offsets vertically; the flag is baked into
						// the cached offsets, so it is read only when they are rebuilt.
						height = -height;
					}
					points = new Point[] {new Point(0, -(height + height)), new Point(halfBase, height), new Point(-halfBase, height)};
					// Extent spans the full triangle height plus half the pen width.
					extent = 3 * System.Math.Abs(height) + ToPixelsFromFloat(pen.Width / 2f);
				}
				Point[] shapePoints = this.OffsetPoints(center);
				if (this.borderPen == null)
				{
					g.DrawPolygon(pen, shapePoints);
				}
				if (filled) 
				{
					g.FillPolygon(brush, shapePoints);
				}
				if (this.borderPen != null)
				{
					borderPen.Alignment = PenAlignment.Outset;
					g.DrawPolygon(this.borderPen, shapePoints);
					borderPen.Alignment = PenAlignment.Center;
				}
			}
		}
		/// <summary>
		/// Pixel extent of the drawn symbol, set when offsets are built; it equals size before the
		/// first draw and after Size changes.
		/// </summary>
		private int extent;

		internal int Extent
		{
			get
			{
				return this.extent;
			}
		}

		public void DrawShape(Graphics g, PointF center)
		{
			// Clamps the stored border width to the symbol size before drawing, e.g. size 4 with
			// border width 6 keeps 4.
			if (this.borderWidth > size)
			{
				this.borderWidth = size;
			}
			// Filled and open variants share one drawer and are told apart by flags; None and any
			// unlisted value draw nothing.
			switch (this.shape)
			{
				case SymbolShapeEnum.Box:
					this.DrawSquare(g, center, true);
					break;
				case SymbolShapeEnum.Dot:
					this.DrawCircle(g, center, true);
					break;
				case SymbolShapeEnum.Circle:
					this.DrawCircle(g, center, false);
					break;
				case SymbolShapeEnum.Tri:
					this.DrawTriangle(g, center, true, false);
					break;
				case SymbolShapeEnum.InvertedTri:
					this.DrawTriangle(g, center, true, true);
					break;
				case SymbolShapeEnum.OpenTri:
					this.DrawTriangle(g, center, false, false);
					break;
				case SymbolShapeEnum.OpenInvertedTri:
					this.DrawTriangle(g, center, false, true);
					break;
				case SymbolShapeEnum.Square:
					DrawSquare(g, center, false);
					break;
				case SymbolShapeEnum.Star:
					this.DrawStar(g, center);
					break;
				case SymbolShapeEnum.OpenDiamond:
					this.DrawDiamond(g, center, false);
					break;
				case SymbolShapeEnum.Diamond:
					this.DrawDiamond(g, center, true);
					break;
				case SymbolShapeEnum.VerticalLine:
					this.DrawVerticalLine(g, center);
					break;
				case SymbolShapeEnum.HorizontalLine:
					this.DrawHorizontalLine(g, center);
					break;
				case SymbolShapeEnum.Cross:
					DrawCross(g, center);
					break;
				case SymbolShapeEnum.DiagCross:
					this.DrawDiagonalCross(g, center);
					break;
				case SymbolShapeEnum.None:
					break;
			}
		}

		public void DrawShapeAt(Graphics g, Point point)
		{
			PointF center = new PointF(point.X, point.Y);
			this.DrawShape(g, center);
		}

		internal void DrawBorderPolyline(Graphics g, Point[] linePoints)
		{
			// Temporarily widens the border pen to twice its width plus the main pen's width, e.g.
			// border 1 and pen 2 give 4. Once the main line is drawn on top, border-width stays
			// visible on each side. It needs the pen that PrepareDraw creates, and it restores
			// width and caps for the next call.
			float width = this.borderPen.Width;

			this.borderPen.StartCap = LineCap.Square;
			this.borderPen.EndCap = LineCap.Square;
			this.borderPen.Width = width * 2 + this.pen.Width;
			g.DrawLines(this.borderPen, linePoints);
			this.borderPen.Width = width;
			this.borderPen.StartCap = LineCap.Flat;
			this.borderPen.EndCap = LineCap.Flat;
		}

		internal void DrawBorderSegment(Graphics g, Point start, Point end)
		{
			this.DrawBorderPolyline(g, new Point[]{start, end});
		}

		internal void DrawCappedLines(Graphics g, Point[] linePoints)
		{
			// Square caps extend each end by half the pen width to match the border stroke; Flat
			// is restored because the pen is cached.
			pen.StartCap = LineCap.Square;
			pen.EndCap = LineCap.Square;
			g.DrawLines(pen, linePoints);
			pen.StartCap = LineCap.Flat;
			pen.EndCap = LineCap.Flat;
		}

		internal void DrawCappedSegment(Graphics g, Point start, Point end)
		{
			this.DrawCappedLines(g, new Point[]{start, end});
		}
	
	}
	#endregion
}
