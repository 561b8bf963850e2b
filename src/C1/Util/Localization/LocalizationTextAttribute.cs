namespace C1.Util.Localization
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// LocalizationTextAttribute
	/// </summary>
	internal class LocalizationTextAttribute : System.ComponentModel.DescriptionAttribute
	{
		public LocalizationTextAttribute(string p0)
		{
		}
	}
}
