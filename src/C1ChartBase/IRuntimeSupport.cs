namespace C1.Win.C1ChartBase
{
	/// <summary>
	/// Gives the runtime support information of a chart control (baseChart.GetRuntimeSupportInfo).
	/// </summary>
	internal interface IRuntimeSupport
	{
		/// <summary>
		/// The runtime support information, or null.
		/// </summary>
		string a();
	}
}
