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
	/// The vertices of an alarm zone polygon: X and Y values as doubles, with the element types
	/// they were given in.
	/// </summary>
	internal class ChartCoordData
	{
		/// <summary>
		/// The X values of the vertices.
		/// </summary>
		internal double[] xValues = new double[0];

		/// <summary>
		/// The Y values of the vertices.
		/// </summary>
		internal double[] yValues = new double[0];

		/// <summary>
		/// The element types the X values (index 0) and Y values (index 1) were given in.
		/// </summary>
		internal Type[] elementTypes = new Type[] { typeof(double), typeof(double) };

		private ChartCoordHolder holder;

		internal ChartCoordData(ChartCoordHolder holder)
		{
			this.holder = holder;
		}

		/// <summary>
		/// The number of vertices: the shorter of the X and Y values.
		/// </summary>
		internal int VertexCount()
		{
			return Math.Min(xValues.Length, yValues.Length);
		}

		/// <summary>
		/// Tells the holder the vertices changed.
		/// </summary>
		internal void Changed()
		{
			holder.Refresh();
		}

		/// <summary>
		/// Which array of an alarm zone's polygon a ChartCoordArray holds.
		/// </summary>
		internal enum ChartCoordType
		{
			/// <summary>The x values of the polygon vertices.</summary>
			DataX = 0,
			/// <summary>The y values of the polygon vertices.</summary>
			DataY = 1,
			/// <summary>The vertices as points.</summary>
			PointData = 2
		}
	}
}
