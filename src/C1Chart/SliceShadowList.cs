namespace C1.Win.C1Chart
{
	/// <summary>
	/// The sides (SliceShadow) of the slices of one 3D pie: sorted back to front to be drawn,
	/// then kept by PieSliceGrid to hit test them.
	/// </summary>
	internal class SliceShadowList : PointOutlineList
	{
		/// <summary>
		/// Ends the drawing: the sides let go of the slices' brushes and pens, keeping only their
		/// outlines.
		/// </summary>
		internal void Complete()
		{
			foreach (SliceShadow shadow in this)
				shadow.Release();
		}
	}
}
