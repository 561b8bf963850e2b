namespace C1.Util.Styles
{
	/// <summary>
	/// Rotation of a style's text in quarter turns; the value is the number of quarter turns, as
	/// the axis title cycles through the values in order.
	/// </summary>
	internal enum RotationEnum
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
