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
	/// What a chart group's renderer leaves behind after drawing (ChartGroup._plotCache): the
	/// mapping between pixels and data and the drawn shapes, for the group's coordinate
	/// conversions and hit tests.
	/// </summary>
	internal abstract class PlotCache
	{
		/// <summary>
		/// Finds the series (limited to seriesIndex when it is a valid index) and point nearest
		/// the pixel; distance is in pixels, 0 inside a drawn shape.
		/// </summary>
		internal abstract bool CoordToDataIndex(int x, int y, CoordinateFocusEnum focus, ref int seriesIndex, out int pointIndex, out int distance);

		/// <summary>
		/// Finds the series whose drawn line or shape is nearest the pixel.
		/// </summary>
		internal abstract bool CoordToCustomElementIndex(int x, int y, ref int seriesIndex, out int distance);

		/// <summary>
		/// The data value at the pixel.
		/// </summary>
		internal abstract DataPoint CoordToDataCoord(int x, int y);

		/// <summary>
		/// The pixel of the data value.
		/// </summary>
		internal abstract Point DataCoordToCoord(double x, double y);

		/// <summary>
		/// The pixel where the point of the series is drawn.
		/// </summary>
		internal abstract Point DataIndextoCoord(int seriesIndex, int pointIndex);

		/// <summary>
		/// The rectangle the point of the series is drawn in (a bar, a bubble, a symbol), or an
		/// empty one.
		/// </summary>
		internal abstract RectangleF DataIndextoRect(int seriesIndex, int pointIndex);
	}
}
