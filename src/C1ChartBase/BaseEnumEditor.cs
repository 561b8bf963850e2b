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
	/// BaseEnumEditor
	/// </summary>
	public class BaseEnumEditor : System.Drawing.Design.UITypeEditor
	{
		protected virtual void FillListBox(System.Windows.Forms.ListBox p0, System.ComponentModel.ITypeDescriptorContext p1)
		{
			throw new NotImplementedException();
		}

		protected virtual object objectFromString(string p0)
		{
			throw new NotImplementedException();
		}

		protected virtual string stringFromObject(object p0)
		{
			throw new NotImplementedException();
		}
	}
}
