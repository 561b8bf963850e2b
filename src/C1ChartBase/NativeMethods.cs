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
	/// NativeMethods
	/// </summary>
	internal class NativeMethods
	{
		internal static void CloseClipboard()
		{
			throw new NotImplementedException();
		}

		internal static bool OpenClipboard(IntPtr p0)
		{
			throw new NotImplementedException();
		}

		internal static void SetClipboardData(int p0, IntPtr p1)
		{
			throw new NotImplementedException();
		}
	}
}
