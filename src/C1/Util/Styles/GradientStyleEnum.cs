namespace C1.Util.Styles
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// GradientStyleEnum
	/// </summary>
	internal enum GradientStyleEnum
	{
		None,
		Diagonal,
		DiagonalBack,
		DiagonalBackCenter,
		DiagonalCenter,
		FromCenter,
		Horizontal,
		HorizontalCenter,
		Radial,
		Vertical,
		VerticalCenter
	}
}
