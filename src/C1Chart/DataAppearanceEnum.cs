namespace C1.Win.C1Chart
{
	using System;

	/// <summary>
	/// Settings of the highlight style that replace those of the highlighted series; combine with |.
	/// </summary>
	[Flags]
	public enum DataAppearanceEnum
	{
		/// <summary>Use the highlight SymbolStyle.Color.</summary>
		SymbolColor = 1,
		/// <summary>Use the highlight SymbolStyle.Shape.</summary>
		SymbolShape = 2,
		/// <summary>Use the highlight SymbolStyle.Size.</summary>
		SymbolSize = 4,
		/// <summary>Use the highlight SymbolStyle.OutlineColor.</summary>
		SymbolOutlineColor = 8,
		/// <summary>Use the highlight LineStyle.Color.</summary>
		LineColor = 16,
		/// <summary>Use the highlight LineStyle.Pattern.</summary>
		LinePattern = 32,
		/// <summary>Use the highlight LineStyle.Thickness.</summary>
		LineThickness = 64,
		/// <summary>Use the highlight FillStyle.Alpha.</summary>
		FillAlpha = 128,
		/// <summary>Use the highlight FillStyle.Color1.</summary>
		FillColor1 = 256,
		/// <summary>Use the highlight FillStyle.Color2.</summary>
		FillColor2 = 512,
		/// <summary>Use the highlight FillStyle.FillType.</summary>
		FillType = 1024,
		/// <summary>Use the highlight FillStyle.GradientStyle.</summary>
		FillGradientStyle = 2048,
		/// <summary>Use the highlight FillStyle.HatchStyle.</summary>
		FillHatchStyle = 4096,
		/// <summary>Use the highlight FillStyle.Image.</summary>
		FillImage = 8192,
		/// <summary>Move the highlighted point or slice out by 10.</summary>
		Offset = 16384
	}
}
