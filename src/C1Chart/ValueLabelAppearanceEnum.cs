namespace C1.Win.C1Chart
{
	/// <summary>
	/// Marker drawn with an axis value label.
	/// </summary>
	public enum ValueLabelAppearanceEnum
	{
		/// <summary>No marker; the label and its tick only.</summary>
		None = 0,
		ArrowMarker = 1,
		TriangleMarker = 2,
		/// <summary>Drawn by the DrawMarker event.</summary>
		CustomMarker = 3
	}
}
