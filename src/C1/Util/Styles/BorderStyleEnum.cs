namespace C1.Util.Styles
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// BorderStyleEnum
	/// </summary>
	public enum BorderStyleEnum
	{
		None,
		NotSet,
		Dashed,
		Double,
		Empty,
		Fillet,
		Groove,
		Inset,
		InsetBevel,
		Raised,
		RaisedBevel,
		Solid
	}
}
