namespace C1.Util.Styles
{
	/// <summary>
	/// Vertical alignment of a style's content.
	/// </summary>
	internal enum AlignVertEnum
	{
		Top = 0,
		Center = 1,
		Bottom = 2
	}
}
