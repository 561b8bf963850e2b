namespace C1.Win.C1Chart
{
	/// <summary>
	/// Kind of brush of a FillStyle.
	/// </summary>
	public enum FillTypeEnum
	{
		/// <summary>One colour.</summary>
		Solid = 0,
		/// <summary>A gradient between the two colours (GradientStyle).</summary>
		Gradient = 1,
		/// <summary>A hatch pattern of the two colours (HatchStyle).</summary>
		Hatch = 2,
		/// <summary>The tiled Image.</summary>
		Texture = 3
	}
}
