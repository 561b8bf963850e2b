using System;
using System.Drawing;

/// <summary>
/// A drawn outline of a chart element with the series and point it belongs to (the sides of a
/// 3D pie slice, SliceShadow), kept in a list (x) for hit tests.
/// </summary>
internal class PointOutline
{
	private int seriesIndex;
	private int pointIndex;

	/// <summary>
	/// The outline, set by the derived class.
	/// </summary>
	protected PointF[] outline;

	internal PointOutline(int seriesIndex, int pointIndex)
	{
		this.seriesIndex = seriesIndex;
		this.pointIndex = pointIndex;
	}

	/// <summary>
	/// The outline.
	/// </summary>
	internal PointF[] GetOutline()
	{
		return outline;
	}

	/// <summary>
	/// The series (X) and point (Y) index.
	/// </summary>
	internal Point GetDataIndex()
	{
		return new Point(seriesIndex, pointIndex);
	}
}
