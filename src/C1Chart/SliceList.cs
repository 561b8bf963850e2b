namespace C1.Win.C1Chart
{
	/// <summary>
	/// The slices (Slice3D) of one 3D pie, gathered to be drawn in depth order.
	/// </summary>
	internal class SliceList : System.Collections.ArrayList
	{
	}
}
