namespace C1.Win.C1Chart
{
	/// <summary>
	/// Whether and how a series is shown.
	/// </summary>
	public enum SeriesDisplayEnum
	{
		/// <summary>Drawn; a hole breaks the line.</summary>
		Show = 0,
		/// <summary>Not drawn, but keeps its place (e.g. its bar slot).</summary>
		Hide = 1,
		/// <summary>Left out of the chart, the axes and the legend.</summary>
		Exclude = 2,
		/// <summary>Drawn with the holes left out, so the line goes on past them.</summary>
		ExcludeHoles = 3
	}
}
