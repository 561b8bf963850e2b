using C1.Util.VisualEffects;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Util.VisualEffects
{
	/// <summary>
	/// Rendering style for simple paths
	/// </summary>
	internal class PathEffect : VisualEffect
	{
		/// <summary>
		/// The path to render
		/// </summary>
		public GraphicsPath Path;
		/// <summary>
		/// Indicates if the renderer should fill or outline the path
		/// </summary>
		public bool Closed = false;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="c">Color</param>
		public PathEffect(Color c) 
		{
			Kind = EffectKind.Path;
			Color = c;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="c">Color</param>
		/// <param name="path">Path</param>
		public PathEffect(Color c, GraphicsPath path) 
		{
			Kind = EffectKind.Path;
			Color = c;
			this.Path = path;
		}
	}
}
