namespace C1.Util.Styles
{
	/// <summary>
	/// Names a style setting for Style.SetAttribute.
	/// </summary>
	internal enum StyleAttributesEnum
	{
		/// <summary>Horizontal alignment (AlignHorzEnum).</summary>
		AlignHorz = 0,
		/// <summary>Vertical alignment (AlignVertEnum).</summary>
		AlignVert = 1,
		/// <summary>Image alignment (AlignImageEnum).</summary>
		AlignImage = 2
	}
}
