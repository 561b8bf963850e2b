namespace C1.Util.Localization
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// ControlLocalizer
	/// </summary>
	internal static class ControlLocalizer
	{
		public static string GetString(string p0)
		{
			throw new NotImplementedException();
		}

		public static string ir(string p0)
		{
			throw new NotImplementedException();
		}

		public static void Localize(object p0, System.ComponentModel.IContainer p1)
		{
			throw new NotImplementedException();
		}

		public static string tr(string p0)
		{
			throw new NotImplementedException();
		}
	}
}
