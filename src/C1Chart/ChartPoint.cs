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
	/// A point of two double coordinates, the base of <see cref="DataPoint"/>.
	/// </summary>
	internal class ChartPoint
	{
		/// <summary>
		/// The X coordinate, in data or pixel units as the owner uses it.
		/// </summary>
		internal double X;

		/// <summary>
		/// The Y coordinate, in data or pixel units as the owner uses it.
		/// </summary>
		internal double Y;
	}
}
