/*
 * Builds a chart marker symbol as a GraphicsPath centred on a point and hands it, with its color,
 * to the PathEffect base. CreateSymbolPath picks the geometry by shape, where size is the full
 * extent across. The Square, Circle, OpenDiamond, OpenTri and OpenInvertedTri variants add a
 * second, smaller figure inside the first. None, or a shape without a case, gives a null path. The
 * static cos30 and cos45 values scale the slanted shapes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using C1.Util.VisualEffects;

namespace C1.Win.C1Chart
{
	internal class SymbolEffect : PathEffect
	{
		/// <summary>
		/// Constructor for the symbol renderer style, used to draw the
		/// symbols in the legend and the overridden symbols in series.
		/// </summary>
		/// <param name="inColor">Color of the symbol</param>
		/// <param name="inCenter">Center of the symbol</param>
		/// <param name="inShape">Shape of the symbol</param>
		/// <param name="inSize">Size of the symbol</param>
		public SymbolEffect(Color inColor, PointF inCenter, SymbolShapeEnum inShape, float inSize) :
			base(inColor, CreateSymbolPath(inCenter, inShape, inSize))
		{
		}
		/// <summary>
		/// Each figure is built around center, with half = size/2 as its reach; for size 10 at the
		/// origin, most shapes span -5 to 5 on both axes.
		/// </summary>
		private static GraphicsPath CreateSymbolPath(PointF center, SymbolShapeEnum shape, float size)
		{
			// The null path is passed on to PathEffect, so Path stays null for this shape.
			if (shape==SymbolShapeEnum.None)
				return null;
			GraphicsPath returnValue = null;
			// Prepare the path
			switch(shape)
			{
				case SymbolShapeEnum.Box:
				case SymbolShapeEnum.Square:
					returnValue = new GraphicsPath();
					// C# switch sections share one scope, so half, inner, middle and pts declared
					// in earlier cases are reused later, and each case assigns them before use.
					// For size 10 at (0,0), the outer square is (-5,-5,10,10).
					float half = size*.5f;
					returnValue.AddRectangle(
						new RectangleF(
						center.X-half, 
						center.Y-half, 
						size, 
						size));
					float inner = .2f*size;
					// Square adds an inner square inset by 0.2*size, which is (-3,-3,6,6) for size
					// 10. If the path is filled under the default alternate fill mode, this leaves
					// the centre hollow.
					if (shape == SymbolShapeEnum.Square) 
						returnValue.AddRectangle(
							new RectangleF(
							center.X-half+inner, 
							center.Y-half+inner, 
							size-inner*2, 
							size-inner*2));
					break;
				case SymbolShapeEnum.Dot:
				case SymbolShapeEnum.Circle:
					returnValue = new GraphicsPath();
					half = size*.5f;
					returnValue.AddEllipse(
						new RectangleF(
						center.X-half, 
						center.Y-half, 
						size, 
						size));
					inner = .2f*size;
					// Circle likewise adds a concentric ellipse of diameter 0.6*size.
					if (shape == SymbolShapeEnum.Circle) 
						returnValue.AddEllipse(
							new RectangleF(
							center.X-half+inner, 
							center.Y-half+inner, 
							size-inner*2, 
							size-inner*2));
					break;
				// A plus sign drawn as one outline with 12 corners. Each arm reaches half from the
				// centre and is inner = 0.2*size wide, so middle is half the arm width. For size
				// 10, the vertical arm spans x -1..1 and y -5..5, and the last point repeats the
				// first to close the polygon.
				case SymbolShapeEnum.Cross:
					returnValue = new GraphicsPath();
					half = size*.5f;
					inner = .2f*size;
					float middle = .5f*inner;
					PointF[] pts = new PointF[]{
						new PointF(
							center.X-middle,
							center.Y-half),
						new PointF(
							center.X+middle,
							center.Y-half),
						new PointF(
							center.X+middle,
							center.Y-middle),
						new PointF(
							center.X+half,
							center.Y-middle),
						new PointF(
							center.X+half,
							center.Y+middle),
						new PointF(
							center.X+middle,
							center.Y+middle),
						new PointF(
							center.X+middle,
							center.Y+half),
						new PointF(
							center.X-middle,
							center.Y+half),
						new PointF(
							center.X-middle,
							center.Y+middle),
						new PointF(
							center.X-half,
							center.Y+middle),
						new PointF(
							center.X-half,
							center.Y-middle),
						new PointF(
							center.X-middle,
							center.Y-middle),
						new PointF(
							center.X-middle,
							center.Y-half),
					};
					returnValue.AddPolygon(pts);
					break;
				// An X shape drawn as one outline. Scaling by cos45 puts the square's corners
				// size/2 from the centre, so the diagonal arms reach as far as the straight arms
				// of other shapes. inner = 0.4*half sets both the cut at each tip and the depth of
				// the notches at the centre. For size 10, half is about 3.54 and inner about 1.41.
				case SymbolShapeEnum.DiagCross:
					returnValue = new GraphicsPath();
					half = size*.5f*cos45;
					inner = .4f*half;
					pts = new PointF[]{
						new PointF(
							center.X-half+inner,
							center.Y-half),
						new PointF(
							center.X,
							center.Y-inner),
						new PointF(
							center.X+half-inner,
							center.Y-half),
						new PointF(
							center.X+half,
							center.Y-half+inner),
						new PointF(
							center.X+inner,
							center.Y),
						new PointF(
							center.X+half,
							center.Y+half-inner),
						new PointF(
							center.X+half-inner,
							center.Y+half),
						new PointF(
							center.X,
							center.Y+inner),
						new PointF(
							center.X-half+inner,
							center.Y+half),
						new PointF(
							center.X-half,
							center.Y+half-inner),
						new PointF(
							center.X-inner,
							center.Y),
						new PointF(
							center.X-half,
							center.Y-half+inner),
						new PointF(
							center.X-half+inner,
							center.Y-half),
					};
					returnValue.AddPolygon(pts);
					break;
				// The upright cross and the diagonal arms form a single outline. Straight arms are
				// inner wide as in Cross, and alfa = inner*cos45 is how far each corner tip is cut
				// back along both edges, which makes each diagonal arm about inner wide too. For
				// size 10: half 5, inner 2, middle 1, alfa about 1.41.
				case SymbolShapeEnum.Star:
					returnValue = new GraphicsPath();
					half = size*.5f;
					inner = .2f*size;
					middle = .5f*inner;
					float alfa = inner*cos45;
					pts = new PointF[]{
						new PointF(
							center.X-half+alfa,
							center.Y-half),
						new PointF(
							center.X-middle,
							center.Y-half+middle+alfa),
						new PointF(
							center.X-middle,
							center.Y-half),
						new PointF(
							center.X+middle,
							center.Y-half),
						new PointF(
							center.X+middle,
							center.Y-half+middle+alfa),
						new PointF(
							center.X+half-alfa,
							center.Y-half),
						new PointF(
							center.X+half,
							center.Y-half+alfa),
						new PointF(
							center.X+(half-middle-alfa),
							center.Y-middle),
						new PointF(
							center.X+half,
							center.Y-middle),
						new PointF(
							center.X+half,
							center.Y+middle),
						new PointF(
							center.X+(half-middle-alfa),
							center.Y+middle),
						new PointF(
							center.X+half,
							center.Y+half-alfa),
						new PointF(
							center.X+half-alfa,
							center.Y+half),
						new PointF(
							center.X+middle,
							center.Y+half-middle-alfa),
						new PointF(
							center.X+middle,
							center.Y+half),
						new PointF(
							center.X-middle,
							center.Y+half),
						new PointF(
							center.X-middle,
							center.Y+half-middle-alfa),
						new PointF(
							center.X-half+alfa,
							center.Y+half),
						new PointF(
							center.X-half,
							center.Y+half-alfa),
						new PointF(
							center.X-(half-middle-alfa),
							center.Y+middle),
						new PointF(
							center.X-half,
							center.Y+middle),
						new PointF(
							center.X-half,
							center.Y-middle),
						new PointF(
							center.X-(half-middle-alfa),
							center.Y-middle),
						new PointF(
							center.X-half,
							center.Y-half+alfa),
						new PointF(
							center.X-half+alfa,
							center.Y-half),
					};
					returnValue.AddPolygon(pts);
					break;
				// A square turned 45 degrees with its vertices on the axes; for size 10 these are
				// (-5,0), (0,-5), (5,0) and (0,5).
				case SymbolShapeEnum.Diamond:
				case SymbolShapeEnum.OpenDiamond:
					returnValue = new GraphicsPath();
					half = size*.5f;
					pts = new PointF[]{
						new PointF(center.X-half, center.Y), 
						new PointF(center.X, center.Y-half), 
						new PointF(center.X+half, center.Y), 
						new PointF(center.X, center.Y+half), 
						new PointF(center.X-half, center.Y) 
					};
					returnValue.AddPolygon(pts);
					// The open variant adds a second diamond with each vertex moved inner =
					// 0.2*size toward the centre, so it reaches 3 for size 10.
					if (shape == SymbolShapeEnum.OpenDiamond) 
					{
						inner = .2f*size;
						PointF[] pts2 = new PointF[]{
							new PointF(center.X-half+inner, center.Y), 
							new PointF(center.X, center.Y-half+inner), 
							new PointF(center.X+half-inner, center.Y), 
							new PointF(center.X, center.Y+half-inner), 
							new PointF(center.X-half+inner, center.Y) 
						};
						returnValue.AddPolygon(pts2);
					}
					break;
				// An equilateral triangle with its vertices on a circle of radius half. The apex
				// is half above the centre (Y grows downward), and the base lies half/2 below it
				// with half-width half*cos30. For size 10: apex (0,-5), base corners (±4.33, 2.5).
				case SymbolShapeEnum.Tri:
				case SymbolShapeEnum.OpenTri:
					returnValue = new GraphicsPath();
					half = size*.5f;
					float delta = half*.5f;
					float alfa2 = half*cos30;
					pts = new PointF[]{
						new PointF(center.X, center.Y-half), 
						new PointF(center.X+alfa2, center.Y+delta), 
						new PointF(center.X-alfa2, center.Y+delta), 
						new PointF(center.X, center.Y-half)
					};
					returnValue.AddPolygon(pts);
					// The open variant adds the same triangle scaled by 0.6 about the centre: apex
					// (0,-3) and base (±2.60, 1.5) for size 10.
					if (shape == SymbolShapeEnum.OpenTri) 
					{
						half *= .6f;
						delta *= .6f;
						alfa2 *= .6f;
						pts = new PointF[]{
							new PointF(center.X, center.Y-half), 
							new PointF(center.X+alfa2, center.Y+delta), 
							new PointF(center.X-alfa2, center.Y+delta), 
							new PointF(center.X, center.Y-half)
						};
						returnValue.AddPolygon(pts);
					}
					break;
				// The same triangles mirrored top to bottom, with the apex below the centre.
				case SymbolShapeEnum.InvertedTri:
				case SymbolShapeEnum.OpenInvertedTri:
					returnValue = new GraphicsPath();
					half = size*.5f;
					delta = half*.5f;
					alfa2 = half*cos30;
					pts = new PointF[]{
						new PointF(center.X, center.Y+half), 
						new PointF(center.X+alfa2, center.Y-delta), 
						new PointF(center.X-alfa2, center.Y-delta), 
						new PointF(center.X, center.Y+half)
					};
					returnValue.AddPolygon(pts);
					if (shape == SymbolShapeEnum.OpenInvertedTri) 
					{
						half *= .6f;
						delta *= .6f;
						alfa2 *= .6f;
						pts = new PointF[]{
							new PointF(center.X, center.Y+half), 
							new PointF(center.X+alfa2, center.Y-delta), 
							new PointF(center.X-alfa2, center.Y-delta), 
							new PointF(center.X, center.Y+half)
						};
						returnValue.AddPolygon(pts);
					}
					break;
				// A bar the full size wide and 0.2*size tall, running from (-5,-1) to (5,1) for
				// size 10.
				case SymbolShapeEnum.HorizontalLine:
					returnValue = new GraphicsPath();
					half = size*.5f;
					inner = .2f*size;
					middle = .5f*inner;
					pts = new PointF[]{
						new PointF(center.X-half, center.Y-middle),
						new PointF(center.X+half, center.Y-middle),
						new PointF(center.X+half, center.Y+middle),
						new PointF(center.X-half, center.Y+middle),
						new PointF(center.X-half, center.Y-middle),
					};
					returnValue.AddPolygon(pts);
					break;
				// The same bar turned upright.
				case SymbolShapeEnum.VerticalLine:
					returnValue = new GraphicsPath();
					half = size*.5f;
					inner = .2f*size;
					middle = .5f*inner;
					pts = new PointF[]{
						new PointF(center.X-middle, center.Y-half),
						new PointF(center.X+middle, center.Y-half),
						new PointF(center.X+middle, center.Y+half),
						new PointF(center.X-middle, center.Y+half),
						new PointF(center.X-middle, center.Y-half),
					};
					returnValue.AddPolygon(pts);
					break;
			}
			
			return returnValue;
		}

		/// <summary>
		/// Trigonometric constants for angles in degrees
		/// </summary>
		private static float cos30 = (float)(Math.Sqrt(3)*.5);
		/// <summary>
		/// Both values are computed once at type initialisation. cos45 serves DiagCross and Star,
		/// and cos30 serves the triangle shapes.
		/// </summary>
		private static float cos45 = (float)(Math.Sqrt(2)*.5);
	}
}
