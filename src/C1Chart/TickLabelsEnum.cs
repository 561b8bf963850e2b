namespace C1.Win.C1Chart
{
	/// <summary>
	/// Whether an axis annotates its ticks.
	/// </summary>
	public enum TickLabelsEnum
	{
		/// <summary>No annotation.</summary>
		None = 0,
		/// <summary>Annotation beside the axis line.</summary>
		NextToAxis = 1
	}
}
