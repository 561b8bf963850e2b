namespace C1.Win.C1Chart
{
	/// <summary>
	/// Shape of the symbol drawn at each data point. None is 0 and the shapes follow without gaps,
	/// since the chart presets hand out shapes 1, 2, 3, ... in turn.
	/// Same values as C1.Win.C1ChartBase.SymbolShapeEnum.
	/// </summary>
	public enum SymbolShapeEnum
	{
		/// <summary>No symbol.</summary>
		None = 0,
		/// <summary>Filled square.</summary>
		Box = 1,
		/// <summary>Filled circle.</summary>
		Dot = 2,
		/// <summary>Open circle.</summary>
		Circle = 3,
		/// <summary>Filled triangle pointing up.</summary>
		Tri = 4,
		/// <summary>Filled triangle pointing down.</summary>
		InvertedTri = 5,
		/// <summary>Open triangle pointing up.</summary>
		OpenTri = 6,
		/// <summary>Open triangle pointing down.</summary>
		OpenInvertedTri = 7,
		/// <summary>Open square.</summary>
		Square = 8,
		Star = 9,
		OpenDiamond = 10,
		/// <summary>Filled diamond.</summary>
		Diamond = 11,
		VerticalLine = 12,
		HorizontalLine = 13,
		/// <summary>Upright cross (+).</summary>
		Cross = 14,
		/// <summary>Diagonal cross (x).</summary>
		DiagCross = 15
	}
}
