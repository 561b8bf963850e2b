namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;

	/// <summary>
	/// A slice of a 3D pie kept until the slices of the pie are drawn in depth order: its series
	/// and point, fill and border, the pie rectangle it was cut from and its angles, and the
	/// flattened rectangle its top is drawn in.
	/// </summary>
	internal class Slice3D
	{
		private int seriesIndex;
		private int pointIndex;
		private Pen border;
		private Brush fill;
		private Rectangle pieRect;
		private float startAngle;
		private float sweepAngle;
		private int holeSize;
		private RectangleF drawRect;
		private Color edgeColor = Color.Empty;

		/// <summary>
		/// A slice of the pie in pieRect from start sweeping sweep degrees (either way); holeSize
		/// is the doughnut hole in percent of the diameter.
		/// </summary>
		internal Slice3D(int seriesIndex, int pointIndex, Pen border, Brush fill, Rectangle pieRect, float start, float sweep, int holeSize)
		{
			this.seriesIndex = seriesIndex;
			this.pointIndex = pointIndex;
			this.border = border;
			this.fill = fill;
			this.pieRect = pieRect;
			// kept as the same slice with a positive sweep, as the depth ordering measures it
			this.startAngle = sweep < 0 ? start + sweep : start;
			this.sweepAngle = Math.Abs(sweep);
			this.holeSize = holeSize;
			SolidBrush solid = fill as SolidBrush;
			if (solid != null)
				edgeColor = solid.Color;
		}

		internal int SeriesIndex
		{
			get { return seriesIndex; }
		}

		internal int PointIndex
		{
			get { return pointIndex; }
		}

		internal Pen Border
		{
			get { return border; }
		}

		internal Brush Fill
		{
			get { return fill; }
		}

		/// <summary>
		/// The rectangle of the round pie the slice was cut from.
		/// </summary>
		internal Rectangle PieRect
		{
			get { return pieRect; }
		}

		internal float StartAngle
		{
			get { return startAngle; }
			set { startAngle = value; }
		}

		internal float SweepAngle
		{
			get { return sweepAngle; }
			set { sweepAngle = value; }
		}

		/// <summary>
		/// The flattened rectangle the top of the slice is drawn in.
		/// </summary>
		internal RectangleF DrawRect
		{
			get { return drawRect; }
			set { drawRect = value; }
		}

		/// <summary>
		/// The colour of a solid fill, else empty.
		/// </summary>
		internal Color EdgeColor
		{
			get { return edgeColor; }
		}

		/// <summary>
		/// Sets the colour a solid fill shows until <see cref="PrepareFill"/>: the sides made by
		/// CreateShadow and drawn before the tops are filled in it.
		/// </summary>
		internal void SetTopColor(Color color)
		{
			SolidBrush solid = fill as SolidBrush;
			if (solid != null)
				solid.Color = color;
		}

		/// <summary>
		/// Gives a solid fill back its own colour, to fill the top.
		/// </summary>
		internal void PrepareFill()
		{
			SolidBrush solid = fill as SolidBrush;
			if (solid != null)
				solid.Color = edgeColor;
		}

		/// <summary>
		/// The sides of the slice below its top: the top is the ellipse slice of rectangle top
		/// from start sweeping sweep degrees, and the sides go down by depth.
		/// </summary>
		internal SliceShadow CreateShadow(RectangleF top, float start, float sweep, float depth)
		{
			return new SliceShadow(seriesIndex, pointIndex, top, start, sweep, depth, holeSize, fill, border);
		}
	}
}
