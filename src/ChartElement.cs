/// <summary>
/// An item that has an entry in the chart legend (a series, trend line, point style or
/// function); the legend shows its Label.
/// </summary>
internal interface ChartElement
{
	/// <summary>
	/// The text of the legend entry.
	/// </summary>
	string Label { get; }
}
