namespace C1.Util.Styles.Borders
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Util.Localization;

	/// <summary>
	/// Smoother turns on anti-aliasing on a Graphics for as long as it lives and restores the
	/// smoothing mode it found when disposed.
	/// </summary>
	internal class Smoother : System.IDisposable
	{
		private Graphics m_g;
		private SmoothingMode m_mode;

		/// <summary>
		/// Saves the smoothing mode of g and switches it to anti-aliasing.
		/// </summary>
		public Smoother(Graphics g)
		{
			m_g = g;
			m_mode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
		}

		/// <summary>
		/// Restores the saved smoothing mode.
		/// </summary>
		public void Dispose()
		{
			m_g.SmoothingMode = m_mode;
		}
	}
}
