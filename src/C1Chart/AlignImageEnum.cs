namespace C1.Win.C1Chart
{
	/// <summary>
	/// Placement of a style's background image; same values as C1.Util.Styles.AlignImageEnum.
	/// </summary>
	public enum AlignImageEnum
	{
		/// <summary>Drawn at its own size at the top left (ImageLayout.None).</summary>
		Left = 0,
		/// <summary>Repeated over the area (ImageLayout.Tile).</summary>
		Tile = 1,
		/// <summary>Drawn at its own size in the middle (ImageLayout.Center).</summary>
		Center = 2,
		/// <summary>Stretched to fill the area (ImageLayout.Stretch).</summary>
		Stretch = 3,
		/// <summary>Scaled to fit the area keeping its proportions (ImageLayout.Zoom).</summary>
		Scale = 4
	}
}
