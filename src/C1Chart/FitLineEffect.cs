using C1.Util.VisualEffects;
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
		}
	}
}
