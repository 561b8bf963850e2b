namespace C1.Util.VisualEffects
{
	/// <summary>
	/// Kind of a queued visual effect.
	/// </summary>
	internal enum EffectKind
	{
		/// <summary>A rectangle filled with one colour (FillEffect).</summary>
		solid = 0,
		/// <summary>A gradient over a rectangle (GradientEffect).</summary>
		gradient = 1,
		/// <summary>A gradient clipped to a target rectangle (RectGradientEffect).</summary>
		shade = 2,
		/// <summary>A filled path (PathEffect).</summary>
		Path = 3
	}
}
