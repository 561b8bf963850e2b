namespace C1.Win.C1Chart
{
	/// <summary>
	/// Method of the automatic label arrangement; same values as C1.Win.C1ChartBase.ArrangementMethod.
	/// </summary>
	public enum AutoLabelArrangementMethodEnum
	{
		/// <summary>Labels are moved to other positions around their anchor.</summary>
		Position = 0
	}
}
