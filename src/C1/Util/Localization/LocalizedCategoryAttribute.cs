namespace C1.Util.Localization
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// LocalizedCategoryAttribute
	/// </summary>
	internal class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		public LocalizedCategoryAttribute(string p0)
		{
		}
	}
}
