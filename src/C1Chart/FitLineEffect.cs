using C1.Util.VisualEffects;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Chart
{
	internal class FitLineEffect : PathEffect
	{
		/// <summary>
		/// Constructor, creates a lineplot out of points.
		/// </summary>
		/// <param name="c">Style/Color to use</param>
		/// <param name="pts">Points that make up the lineplot</param>
		/// <param name="thickness">Thickness of the lines</param>
		/// <param name="fit">FitType to use</param>
		/// <param name="bounds">Region bounds</param>
		public FitLineEffect(Color c, PointF[] pts, float thickness, FitTypeEnum fit, RectangleF bounds) : 
			base(c, CreatePath(pts, thickness, fit))
		{
			// Line fits are marked Closed, since the widened path is an outline to be filled.
			if (fit==FitTypeEnum.Line)
				this.Closed = true;
			// Bounds grow by half the thickness on each side, since the widened stroke reaches
			// that far past the points.
			bounds.Inflate(
				.5f*thickness,
				.5f*thickness);
			this.Bounds = bounds;
		}

		/// <summary>
		/// Constructor, used by the ChartRenderer to create a lineplot.
		/// </summary>
		/// <param name="c">Style/Color to use</param>
		/// <param name="inPath">Path that make up the lineplot</param>
		/// <param name="thickness">Thickness of the lines</param>
		/// <param name="reg">Interior region to fill</param>
		public FitLineEffect(Color c, GraphicsPath inPath, float thickness, System.Drawing.Region reg) : 
			base(c)
		{
			// The supplied path is widened in place, so the caller's path object is changed.
			WidenPath(inPath, thickness);
			
			base.Path = inPath;
			this.Clip = reg;
		}

		private static GraphicsPath CreatePath(PointF[] points, float thickness, FitTypeEnum fit)
		{
			GraphicsPath returnValue = new GraphicsPath();
			// Prepare the path
			switch(fit)
			{
				case FitTypeEnum.Line:
					returnValue.AddLines(points);
					break;
				case FitTypeEnum.Spline:
					// AddBeziers needs 3n+1 points, such as 4 or 7; the other fits take any count
					// of two or more.
					returnValue.AddCurve(points);
					break;
				case FitTypeEnum.Beziers:
					returnValue.AddBeziers(points);
					break;
			}
			WidenPath(returnValue, thickness);
			return returnValue;
		}
	
		private static void WidenPath(GraphicsPath path,float thickness)
		{
			// Round joins and caps keep the widened outline from showing sharp spikes at bends and
			// ends.
			Pen pn = new Pen(Color.Black, thickness);
			pn.LineJoin = LineJoin.Round;
			pn.StartCap = LineCap.Round;
			pn.EndCap = LineCap.Round;

			path.Widen(pn);
			pn.Dispose();
			// A widened path ends in a closed outline. Mono's libgdiplus does not widen paths and
			// leaves the line open, so the outline of the stroke is built here.
			if (path.PointCount > 0 && (path.PathTypes[path.PointCount - 1] & (byte)PathPointType.CloseSubpath) == 0)
				OutlineStroke(path, thickness);
		}

		/// <summary>
		/// Replaces each figure of the path by the polygon that runs half the thickness to one side
		/// of its flattened line and back along the other side.
		/// </summary>
		private static void OutlineStroke(GraphicsPath path, float thickness)
		{
			path.Flatten();
			PointF[] pts = path.PathPoints;
			byte[] types = path.PathTypes;
			path.Reset();
			path.FillMode = FillMode.Winding;
			int start = 0;
			for (int end = 1; end <= pts.Length; end++)
			{
				if (end < pts.Length && types[end] != (byte)PathPointType.Start)
					continue;
				int n = end - start;
				PointF[] outline = new PointF[2 * n];
				for (int i = 0; i < n; i++)
				{
					// The side step is square to the line through the point's neighbours.
					PointF a = pts[start + Math.Max(i - 1, 0)];
					PointF b = pts[start + Math.Min(i + 1, n - 1)];
					double length = Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
					float dx = length > 0 ? (float)((a.Y - b.Y) / length * thickness / 2) : 0;
					float dy = length > 0 ? (float)((b.X - a.X) / length * thickness / 2) : 0;
					PointF p = pts[start + i];
					outline[i] = new PointF(p.X + dx, p.Y + dy);
					outline[2 * n - 1 - i] = new PointF(p.X - dx, p.Y - dy);
				}
				if (n > 1)
					path.AddPolygon(outline);
				start = end;
			}
		}
	}
}
