namespace C1.Win.C1Chart
{
	/// <summary>
	/// How the side and top faces of 3D elements are shaded.
	/// </summary>
	public enum ShadingEnum
	{
		/// <summary>The faces keep the element colour.</summary>
		None = 0,
		/// <summary>The faces are darker.</summary>
		ColorDark = 1,
		/// <summary>The faces are lighter.</summary>
		ColorLight = 2
	}
}
