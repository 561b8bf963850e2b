namespace C1.Win.C1ChartBase
{
	using System.Drawing;

	/// <summary>
	/// The entries of the legend, in display order, as the legend gets them from
	/// baseChartLegend.GetSeriesInfo.
	/// </summary>
	public interface IChartSeriesInfo
	{
		/// <summary>
		/// The number of entries.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// The text of each entry.
		/// </summary>
		string[] GetLabels();

		/// <summary>
		/// A text per entry that tells apart entries with the same text.
		/// </summary>
		string[] GetLabelsUnique();

		/// <summary>
		/// Records the rectangle the legend drew entry i in.
		/// </summary>
		void SetSeriesRect(int i, Rectangle rect);
	}
}
