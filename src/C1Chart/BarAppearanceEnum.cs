namespace C1.Win.C1Chart
{
	/// <summary>
	/// Shape of the bars of a bar chart; the solid shapes are drawn in 3D views.
	/// </summary>
	public enum BarAppearanceEnum
	{
		/// <summary>Plain rectangular bars.</summary>
		Bar = 0,
		Cylinder = 1,
		Cone = 2,
		Pyramid = 3
	}
}
