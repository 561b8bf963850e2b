namespace C1.Util.Styles
{
	/// <summary>
	/// Direction of a two-colour gradient fill.
	/// </summary>
	internal enum GradientStyleEnum
	{
		/// <summary>No gradient; the area is filled with the first colour.</summary>
		None = 0,
		/// <summary>From the first colour at the left to the second at the right.</summary>
		Horizontal = 1,
		/// <summary>From the first colour at the top to the second at the bottom.</summary>
		Vertical = 2,
		/// <summary>From the bottom left corner to the top right corner.</summary>
		Diagonal = 3,
		/// <summary>From the top left corner to the bottom right corner.</summary>
		DiagonalBack = 4,
		/// <summary>From the first colour in the middle outwards along an ellipse.</summary>
		Radial = 5,
		/// <summary>From the first colour in the middle out to the four corners.</summary>
		FromCenter = 6,
		/// <summary>A horizontal band of the first colour through the middle, fading up and down.</summary>
		VerticalCenter = 7,
		/// <summary>A vertical band of the first colour through the middle, fading left and right.</summary>
		HorizontalCenter = 8,
		/// <summary>A band of the first colour along the top left to bottom right diagonal.</summary>
		DiagonalCenter = 9,
		/// <summary>A band of the first colour along the bottom left to top right diagonal.</summary>
		DiagonalBackCenter = 10
	}
}
