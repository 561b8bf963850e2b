namespace C1.Win.C1Chart
{
	using System;

	/// <summary>
	/// The base of a function plotted in a chart group and listed in the legend. The library
	/// defines no function kind of its own.
	/// </summary>
	internal abstract class FunctionBase : global::ChartElement
	{
		/// <summary>
		/// Gets the text of the function's legend entry.
		/// </summary>
		public abstract string Label { get; }

		internal abstract bool LegendEntry { get; }

		internal abstract ChartLineStyle LineStyle { get; }

		internal abstract bool Visible { get; }
	}
}
