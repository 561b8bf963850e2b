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
	/// A face of a 3D box that View3D has drawn; the renderer tags it with its series and point.
	/// </summary>
	internal class Face : C1.Win.C1Chart.SegmentEntry
	{
		internal Face(PointF[] points) : base(-1, -1, points)
		{
		}

		/// <summary>
		/// A face whose outline a derived class gives (PathFace).
		/// </summary>
		internal Face()
		{
		}
	}
}
