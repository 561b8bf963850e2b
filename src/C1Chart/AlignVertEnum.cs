namespace C1.Win.C1Chart
{
	/// <summary>
	/// Vertical alignment of a style's content; same values as C1.Util.Styles.AlignVertEnum.
	/// </summary>
	public enum AlignVertEnum
	{
		Top = 0,
		Center = 1,
		Bottom = 2
	}
}
