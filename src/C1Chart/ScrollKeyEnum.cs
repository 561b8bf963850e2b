namespace C1.Win.C1Chart
{
	using System;

	/// <summary>
	/// Keys that scroll an axis scroll bar while the chart has the focus; the values combine.
	/// </summary>
	[Flags]
	public enum ScrollKeyEnum
	{
		/// <summary>No key scrolls the axis.</summary>
		None = 0,
		/// <summary>Left/Right scroll a horizontal bar, Up/Down a vertical one, by a tenth of the window.</summary>
		Arrows = 1,
		/// <summary>PageUp/PageDown scroll by the width of the window.</summary>
		PageKeys = 2,
		/// <summary>Home/End scroll to the start/end of the range.</summary>
		HomeEnd = 4,
		/// <summary>All the keys above.</summary>
		All = 7
	}
}
