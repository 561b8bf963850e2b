namespace C1.Win.C1Chart
{
	/// <summary>
	/// How a bubble's Y1 value sets its size.
	/// </summary>
	public enum BubbleMethodEnum
	{
		/// <summary>The value scales the diameter.</summary>
		Diameter = 0,
		/// <summary>The value scales the area.</summary>
		Area = 1
	}
}
