namespace C1.Win.C1Chart
{
	using System;

	/// <summary>
	/// Options of the automatic label arrangement; same values as C1.Win.C1ChartBase.ArrangementOptionFlags.
	/// </summary>
	[Flags]
	public enum AutoLabelArrangementOptions
	{
		None = 0,
		/// <summary>Labels also keep clear of the data points.</summary>
		DataPoints = 1
	}
}
