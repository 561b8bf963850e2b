namespace C1.Win.C1Chart
{
	using System;

	/// <summary>
	/// Pages shown by the chart properties dialog.
	/// </summary>
	[Flags]
	internal enum PropertyPageFlags
	{
		/// <summary>Every page.</summary>
		All = -1
	}
}
