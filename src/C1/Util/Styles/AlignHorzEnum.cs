namespace C1.Util.Styles
{
	/// <summary>
	/// Horizontal alignment of a style's content (values as StringAlignment).
	/// </summary>
	internal enum AlignHorzEnum
	{
		/// <summary>Left edge (StringAlignment.Near).</summary>
		Near = 0,
		Center = 1,
		/// <summary>Right edge (StringAlignment.Far).</summary>
		Far = 2
	}
}
