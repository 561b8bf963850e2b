namespace C1.Win.C1Chart.DataBinding
{
	using System;

	/// <summary>
	/// Options of SeriesBinder.BindCore.
	/// </summary>
	[Flags]
	internal enum DataBindingFlags
	{
		/// <summary>One series for each Y field in the first group, replacing its series.</summary>
		Default = 0,
		/// <summary>Bind into the second chart group.</summary>
		Use2Group = 1,
		/// <summary>Keep the series already there instead of clearing them.</summary>
		KeepData = 2,
		/// <summary>Bind all the fields into one series: Y, Y1, Y2 and Y3.</summary>
		Combine = 4
	}
}
