namespace C1.Util.Localization
{
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Looks up the user interface texts of the library. No translation tables exist, so every
	/// text is shown as it is written; a caller that fills in arguments formats the text itself.
	/// </summary>
	internal static class ControlLocalizer
	{
		/// <summary>
		/// Returns the text to show for the given text: the text itself.
		/// </summary>
		public static string GetString(string text)
		{
			return text;
		}

		/// <summary>
		/// Localizes the texts of a form or user control and of its components. Without
		/// translation tables the texts stay as they are.
		/// </summary>
		public static void Localize(Control control, IContainer components)
		{
		}
	}
}
