namespace C1.Win.C1Chart
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1ChartBase;
	using C1.Util.Localization;
	using C1.Util.VisualEffects;

	/// <summary>
	/// A curved face (cylinder side, cone or pyramid face) that View3D has drawn, kept as its
	/// path.
	/// </summary>
	internal class PathFace : C1.Win.C1Chart.Face
	{
		private GraphicsPath path;

		internal PathFace(GraphicsPath path)
		{
			this.path = path;
		}

		/// <summary>
		/// Finishes the drawn face: its curves are flattened into line segments, so that its
		/// outline points and hit tests follow the shape as drawn.
		/// </summary>
		internal void Draw()
		{
			path.Flatten();
		}

		internal override GraphicsPath GetPath()
		{
			return (GraphicsPath)path.Clone();
		}

		internal override bool Contains(float x, float y)
		{
			return path.IsVisible(x, y);
		}

		internal override PointF[] Points
		{
			get { return path.PointCount > 0 ? path.PathPoints : new PointF[0]; }
		}
	}
}
