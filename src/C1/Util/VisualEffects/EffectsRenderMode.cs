namespace C1.Util.VisualEffects
{
	/// <summary>
	/// How the effects engine paints a collection of effects against the region it is given; the
	/// 3D renderers pick one each.
	/// </summary>
	internal enum EffectsRenderMode
	{
		/// <summary>Effects painted one over another in their order (3D bars).</summary>
		Layered = 0,
		/// <summary>Effects clipped to the region (3D lines and areas, the plot walls).</summary>
		Intersect = 1,
		/// <summary>Effects clipped to the given shape path (3D series).</summary>
		ClipSpace = 2,
		/// <summary>Effects fitted piece by piece into the plot bounds (3D pies).</summary>
		JigSaw = 3,
		/// <summary>Clip lifted inside the region (3D Gantt bars in z order).</summary>
		UnClipOnAnimRegion = 4
	}
}
