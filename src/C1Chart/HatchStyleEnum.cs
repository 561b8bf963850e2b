/*
 * Lists the hatch patterns a fill can use, each taking its number straight from the HatchStyle
 * member of the same name, so a plain cast turns one enum into the other without any lookup table.
 * The one extra member, None, is -1, so code that builds a HatchBrush from a value must test for
 * None before casting, as HatchStyleEditor does.
 */
namespace C1.Win.C1Chart
{
	using System.Drawing.Drawing2D;

	/// <summary>
	/// Hatch pattern of a fill; same values as C1.Util.Styles.HatchStyleEnum. Each pattern has the value of the System.Drawing.Drawing2D.HatchStyle
	/// member of the same name, so it casts to HatchStyle; None lies outside them.
	/// </summary>
	public enum HatchStyleEnum
	{
		/// <summary>No hatch pattern.</summary>
		None = -1,
		/// <summary>
		/// Horizontal is 0. A new or unset field of this type therefore holds Horizontal, not None,
		/// and code that means "no pattern" has to set None explicitly.
		/// </summary>
		Horizontal = (int)HatchStyle.Horizontal,
		Vertical = (int)HatchStyle.Vertical,
		ForwardDiagonal = (int)HatchStyle.ForwardDiagonal,
		BackwardDiagonal = (int)HatchStyle.BackwardDiagonal,
		/// <summary>
		/// Cross is 4. HatchStyle also gives the value 4 to LargeGrid, so a LargeGrid value cast
		/// into this enum reads back as Cross.
		/// </summary>
		Cross = (int)HatchStyle.Cross,
		DiagonalCross = (int)HatchStyle.DiagonalCross,
		Percent05 = (int)HatchStyle.Percent05,
		Percent10 = (int)HatchStyle.Percent10,
		Percent20 = (int)HatchStyle.Percent20,
		Percent25 = (int)HatchStyle.Percent25,
		Percent30 = (int)HatchStyle.Percent30,
		Percent40 = (int)HatchStyle.Percent40,
		Percent50 = (int)HatchStyle.Percent50,
		Percent60 = (int)HatchStyle.Percent60,
		Percent70 = (int)HatchStyle.Percent70,
		Percent75 = (int)HatchStyle.Percent75,
		Percent80 = (int)HatchStyle.Percent80,
		Percent90 = (int)HatchStyle.Percent90,
		LightDownwardDiagonal = (int)HatchStyle.LightDownwardDiagonal,
		LightUpwardDiagonal = (int)HatchStyle.LightUpwardDiagonal,
		DarkDownwardDiagonal = (int)HatchStyle.DarkDownwardDiagonal,
		DarkUpwardDiagonal = (int)HatchStyle.DarkUpwardDiagonal,
		WideDownwardDiagonal = (int)HatchStyle.WideDownwardDiagonal,
		WideUpwardDiagonal = (int)HatchStyle.WideUpwardDiagonal,
		LightVertical = (int)HatchStyle.LightVertical,
		LightHorizontal = (int)HatchStyle.LightHorizontal,
		NarrowVertical = (int)HatchStyle.NarrowVertical,
		NarrowHorizontal = (int)HatchStyle.NarrowHorizontal,
		DarkVertical = (int)HatchStyle.DarkVertical,
		DarkHorizontal = (int)HatchStyle.DarkHorizontal,
		DashedDownwardDiagonal = (int)HatchStyle.DashedDownwardDiagonal,
		DashedUpwardDiagonal = (int)HatchStyle.DashedUpwardDiagonal,
		DashedHorizontal = (int)HatchStyle.DashedHorizontal,
		DashedVertical = (int)HatchStyle.DashedVertical,
		SmallConfetti = (int)HatchStyle.SmallConfetti,
		LargeConfetti = (int)HatchStyle.LargeConfetti,
		ZigZag = (int)HatchStyle.ZigZag,
		Wave = (int)HatchStyle.Wave,
		DiagonalBrick = (int)HatchStyle.DiagonalBrick,
		HorizontalBrick = (int)HatchStyle.HorizontalBrick,
		Weave = (int)HatchStyle.Weave,
		Plaid = (int)HatchStyle.Plaid,
		Divot = (int)HatchStyle.Divot,
		DottedGrid = (int)HatchStyle.DottedGrid,
		DottedDiamond = (int)HatchStyle.DottedDiamond,
		Shingle = (int)HatchStyle.Shingle,
		Trellis = (int)HatchStyle.Trellis,
		Sphere = (int)HatchStyle.Sphere,
		SmallGrid = (int)HatchStyle.SmallGrid,
		SmallCheckerBoard = (int)HatchStyle.SmallCheckerBoard,
		LargeCheckerBoard = (int)HatchStyle.LargeCheckerBoard,
		OutlinedDiamond = (int)HatchStyle.OutlinedDiamond,
		/// <summary>
		/// SolidDiamond is the highest pattern. An integer above it still casts to this type, but
		/// it names no member here.
		/// </summary>
		SolidDiamond = (int)HatchStyle.SolidDiamond
	}
}
