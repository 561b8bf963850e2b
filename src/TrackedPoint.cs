using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1ChartBase;

/// <summary>
/// The points a plot cache tracks for hit tests (HighlightTracker.TrackedPoints): the stacked
/// values drawn for each series. The list and its items are of this one type; an item holds the
/// series index (SeriesIndex), the X value (X) and the drawn Y value (Y).
/// </summary>
internal class TrackedPoint
{
	private ArrayList items;

	/// <summary>The series index of an item.</summary>
	internal int SeriesIndex;

	/// <summary>The X value of an item.</summary>
	internal double X;

	/// <summary>The Y value of an item, as drawn.</summary>
	internal double Y;

	/// <summary>
	/// Adds an item for a point of a series.
	/// </summary>
	internal void Add(int seriesIndex, double x, double y)
	{
		if (items == null)
			items = new ArrayList();
		TrackedPoint item = new TrackedPoint();
		item.SeriesIndex = seriesIndex;
		item.X = x;
		item.Y = y;
		items.Add(item);
	}

	/// <summary>
	/// The item at the given position.
	/// </summary>
	internal TrackedPoint PointAt(int index)
	{
		return (TrackedPoint)items[index];
	}

	/// <summary>
	/// The number of items.
	/// </summary>
	internal int Count
	{
		get { return items == null ? 0 : items.Count; }
	}
}
