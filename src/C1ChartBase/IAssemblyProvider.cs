namespace C1.Win.C1ChartBase
{
	using System.Reflection;

	/// <summary>
	/// Gives the calling assembly of a chart control (baseChart.GetCallingAssembly).
	/// </summary>
	internal interface IAssemblyProvider
	{
		/// <summary>
		/// The calling assembly.
		/// </summary>
		Assembly a();
	}
}
