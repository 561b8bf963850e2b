namespace C1.Util.VisualEffects
{
	/// <summary>
	/// How the light fades from its centre. Every kind but Linear places its peak by Focus.
	/// </summary>
	public enum LightGradient
	{
		/// <summary>Even fade.</summary>
		Linear = 0,
		/// <summary>Linear rise to the focus and fall after it (LinearGradientBrush.SetBlendTriangularShape).</summary>
		Triangular = 1,
		/// <summary>Bell-shaped fade around the focus (LinearGradientBrush.SetSigmaBellShape).</summary>
		SigmaBell = 2
	}
}
