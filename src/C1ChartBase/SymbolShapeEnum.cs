namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Util.Styles;
	using C1.Util.Localization;
	using C1.Win.C1Chart;

	/// <summary>
	/// SymbolShapeEnum
	/// </summary>
	internal enum SymbolShapeEnum
	{
		None,
		Box,
		Circle,
		Cross,
		DiagCross,
		Diamond,
		Dot,
		HorizontalLine,
		InvertedTri,
		OpenDiamond,
		OpenInvertedTri,
		OpenTri,
		Square,
		Star,
		Tri,
		VerticalLine
	}
}
