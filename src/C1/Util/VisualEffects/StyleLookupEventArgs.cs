namespace C1.Util.VisualEffects
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Asks for the colour and font of the chart element a visual effect sample stands for; the
	/// handler fills in what it knows and leaves the rest as it is.
	/// </summary>
	internal class StyleLookupEventArgs : EventArgs
	{
		private string identifier;
		private Color color;
		private Font font;

		internal StyleLookupEventArgs(string identifier)
		{
			this.identifier = identifier;
		}

		/// <summary>
		/// The name of the element, such as "Header" or "Header.Text".
		/// </summary>
		internal string Identifier
		{
			get { return identifier; }
		}

		/// <summary>
		/// The element's colour; empty until a handler sets it.
		/// </summary>
		internal Color Color
		{
			get { return color; }
			set { color = value; }
		}

		/// <summary>
		/// The element's font; null until a handler sets it.
		/// </summary>
		internal Font Font
		{
			get { return font; }
			set { font = value; }
		}
	}
}
