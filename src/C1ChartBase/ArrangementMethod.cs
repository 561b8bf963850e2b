namespace C1.Win.C1ChartBase
{
	/// <summary>
	/// Method of the automatic label arrangement; same values as AutoLabelArrangementMethodEnum.
	/// </summary>
	internal enum ArrangementMethod
	{
		/// <summary>Labels are moved to other positions around their anchor.</summary>
		Position = 0
	}
}
