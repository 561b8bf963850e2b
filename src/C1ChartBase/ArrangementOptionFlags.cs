namespace C1.Win.C1ChartBase
{
	using System;

	/// <summary>
	/// Options of the automatic label arrangement; same values as AutoLabelArrangementOptions.
	/// </summary>
	[Flags]
	internal enum ArrangementOptionFlags
	{
		None = 0,
		/// <summary>Labels also keep clear of the data points.</summary>
		DataPoints = 1
	}
}
