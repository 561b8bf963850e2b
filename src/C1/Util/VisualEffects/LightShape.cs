namespace C1.Util.VisualEffects
{
	/// <summary>
	/// Shape of the light on a painted element.
	/// </summary>
	public enum LightShape
	{
		/// <summary>Light from a point; sized by Scale.</summary>
		Point = 0,
		/// <summary>Elliptical spot; sized by Size and moved by Shift.</summary>
		Ellipse = 1,
		/// <summary>Light along the element's edge; has no gradient.</summary>
		Edge = 2
	}
}
