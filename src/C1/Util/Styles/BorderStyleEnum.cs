namespace C1.Util.Styles
{
	/// <summary>
	/// Kind of border drawn by AnyBorder. The chart's own BorderStyleEnum types have the same
	/// values; NotSet, only here, lies outside them.
	/// </summary>
	public enum BorderStyleEnum
	{
		/// <summary>No style chosen; drawn as None.</summary>
		NotSet = -1,
		/// <summary>No border.</summary>
		None = 0,
		/// <summary>Space of the border width, nothing drawn.</summary>
		Empty = 1,
		Solid = 2,
		/// <summary>3D edge that stands out.</summary>
		Raised = 3,
		/// <summary>3D edge that sinks in.</summary>
		Inset = 4,
		/// <summary>Raised 3D edge with a bevel.</summary>
		RaisedBevel = 5,
		/// <summary>Inset 3D edge with a bevel.</summary>
		InsetBevel = 6,
		/// <summary>An inset bevel outside a raised bevel.</summary>
		Groove = 7,
		/// <summary>A raised bevel outside an inset bevel.</summary>
		Fillet = 8,
		/// <summary>Two parallel lines.</summary>
		Double = 9,
		Dashed = 10
	}
}
