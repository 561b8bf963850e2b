namespace C1.Win.C1Chart
{
	/// <summary>
	/// Side of its anchor on which a label is drawn.
	/// </summary>
	public enum LabelCompassEnum
	{
		/// <summary>Centred on the anchor.</summary>
		Center = 0,
		North = 1,
		South = 2,
		East = 3,
		West = 4,
		NorthEast = 5,
		NorthWest = 6,
		SouthEast = 7,
		SouthWest = 8,
		/// <summary>Chosen by the automatic label arrangement.</summary>
		Auto = 9
	}
}
