namespace C1.Win.C1Chart
{
	/// <summary>
	/// What makes a data highlight appear.
	/// </summary>
	public enum HighlightActivationEnum
	{
		/// <summary>No highlight.</summary>
		Disabled = 0,
		/// <summary>The mouse over an element.</summary>
		MouseOver = 1,
		/// <summary>A click on an element.</summary>
		Click = 2
	}
}
