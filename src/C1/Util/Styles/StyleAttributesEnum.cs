namespace C1.Util.Styles
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// StyleAttributesEnum
	/// </summary>
	internal enum StyleAttributesEnum
	{
		AlignHorz,
		AlignImage,
		AlignVert
	}
}
