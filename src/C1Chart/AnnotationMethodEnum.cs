namespace C1.Win.C1Chart
{
	/// <summary>
	/// What an axis writes at its ticks.
	/// </summary>
	public enum AnnotationMethodEnum
	{
		/// <summary>The axis values, formatted by AnnoFormat.</summary>
		Values = 0,
		/// <summary>The axis' ValueLabels instead of values.</summary>
		ValueLabels = 1,
		/// <summary>Values, with the ValueLabels drawn as well.</summary>
		Mixed = 2
	}
}
