namespace C1.Win.XpThemes
{
	/// <summary>
	/// State of a themed scroll bar part. The values are the uxtheme state ids of the scroll bar
	/// parts, passed on as they are.
	/// </summary>
	internal enum ScrollBarPart
	{
		Normal = 1,
		/// <summary>Under the mouse.</summary>
		Hot = 2,
		Pressed = 3,
		Disabled = 4
	}
}
