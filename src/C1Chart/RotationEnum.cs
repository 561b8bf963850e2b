namespace C1.Win.C1Chart
{
	/// <summary>
	/// Rotation of text in quarter turns; same values as C1.Util.Styles.RotationEnum.
	/// </summary>
	public enum RotationEnum
	{
		/// <summary>Not rotated.</summary>
		Rotate0 = 0,
		/// <summary>Turned a quarter turn.</summary>
		Rotate90 = 1,
		/// <summary>Upside down.</summary>
		Rotate180 = 2,
		/// <summary>Turned three quarter turns.</summary>
		Rotate270 = 3
	}
}
