namespace C1.Win.C1ChartBase
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The Windows clipboard calls that put the chart's metafile on the clipboard. They live in
	/// user32.dll, so they work on Windows only; elsewhere the first call throws to the caller
	/// (EntryPointNotFoundException under Mono, DllNotFoundException where there is no user32).
	/// </summary>
	internal class NativeMethods
	{
		/// <summary>
		/// Opens the clipboard for the window; false when another window holds it.
		/// </summary>
		[DllImport("user32.dll")]
		internal static extern bool OpenClipboard(IntPtr hWndNewOwner);

		/// <summary>
		/// Puts the data handle on the open clipboard under the given clipboard format.
		/// </summary>
		[DllImport("user32.dll")]
		internal static extern IntPtr SetClipboardData(int format, IntPtr data);

		/// <summary>
		/// Closes the clipboard opened by OpenClipboard.
		/// </summary>
		[DllImport("user32.dll")]
		internal static extern bool CloseClipboard();
	}
}
