namespace C1.Win.C1Chart.DataBinding
{
	using System;

	/// <summary>
	/// Options of DataBindingHelper.BindCore.
	/// </summary>
	[Flags]
	internal enum DataBindingFlags
	{
		Default = 0,
		/// <summary>Bind into the second chart group.</summary>
		Use2Group = 1,
		/// <summary>Keep the series already there.</summary>
		KeepData = 2,
		/// <summary>Combine the new series with the existing ones.</summary>
		Combine = 4
	}
}
