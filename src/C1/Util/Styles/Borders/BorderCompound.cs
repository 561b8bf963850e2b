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
	/// BorderCompound
	/// </summary>
	public abstract class BorderCompound : C1.Util.Styles.Borders.Border
	{
		public abstract void AddInner(Borders.Border p0);

		public abstract void AddOuter(Borders.Border p0);

		internal void EvaluateObsolete()
		{
			throw new NotImplementedException();
		}

		protected internal Color m_Color;

		protected internal Borders.Border m_Inner;

		protected internal Borders.Border m_Outer;
	}
}
