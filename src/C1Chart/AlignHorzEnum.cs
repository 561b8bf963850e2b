namespace C1.Win.C1Chart
{
	/// <summary>
	/// Horizontal alignment of a style's content; same values as C1.Util.Styles.AlignHorzEnum.
	/// </summary>
	public enum AlignHorzEnum
	{
		/// <summary>Left edge (StringAlignment.Near).</summary>
		Near = 0,
		Center = 1,
		/// <summary>Right edge (StringAlignment.Far).</summary>
		Far = 2
	}
}
