namespace C1.Win.C1Chart
{
	/// <summary>
	/// Face of a 3D element, for its shading.
	/// </summary>
	internal enum FaceKind
	{
		TopFace = 0,
		SideFace = 1
	}
}
