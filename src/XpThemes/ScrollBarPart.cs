namespace C1.Win.XpThemes
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// ScrollBarPart
	/// </summary>
	internal enum ScrollBarPart
	{
		Normal,
		Disabled,
		Hot,
		Pressed
	}
}
