namespace C1.Win.C1Chart
{
	using System;

	/// <summary>
	/// Pages shown by the chart properties dialog.
	/// </summary>
	[Flags]
	internal enum PropertyPageFlags
	{
		/// <summary>The chart type and style.</summary>
		Gallery = 1,
		Header = 2,
		Footer = 4,
		Legend = 8,
		/// <summary>The chart area and its plot area.</summary>
		ChartArea = 16,
		/// <summary>The X, Y and Y2 axes.</summary>
		Axes = 32,
		/// <summary>The two chart groups with their data.</summary>
		ChartGroups = 64,
		/// <summary>The chart labels.</summary>
		Labels = 128,
		/// <summary>Every page.</summary>
		All = -1
	}
}
