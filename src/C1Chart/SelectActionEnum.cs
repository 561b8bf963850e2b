namespace C1.Win.C1Chart
{
	/// <summary>
	/// What shows a tooltip.
	/// </summary>
	public enum SelectActionEnum
	{
		/// <summary>The mouse resting over an element.</summary>
		Hover = 0,
		/// <summary>A click on an element.</summary>
		Click = 1
	}
}
