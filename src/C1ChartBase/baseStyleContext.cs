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

	/// <summary>
	/// The chart's store of named styles, all inheriting in the end from one base style.
	/// </summary>
	public class baseStyleContext
	{
		private Style m_baseStyle;
		// Named styles by name.
		private Hashtable m_styles = new Hashtable();
		private int m_nameCount;

		/// <summary>
		/// The size last given to the chart through its Size property.
		/// </summary>
		internal Size m_limits;

		/// <summary>
		/// Creates an empty context holding only the base style.
		/// </summary>
		public baseStyleContext()
		{
			m_baseStyle = new Style("Base", null, this);
		}

		/// <summary>
		/// Adds a style of the given name inheriting from the base style.
		/// </summary>
		internal Style AddStyle(string name)
		{
			return AddStyle(name, m_baseStyle);
		}

		/// <summary>
		/// Adds a style of the given name inheriting from the style named baseName (the base style
		/// when there is none of that name).
		/// </summary>
		internal Style AddStyle(string name, string baseName)
		{
			return AddStyle(name, FindStyle(baseName));
		}

		/// <summary>
		/// Adds a style of the given name inheriting from parent (the base style when null). A null
		/// name gets a new unique name; a style already stored under the name is replaced.
		/// </summary>
		internal Style AddStyle(string name, Style parent)
		{
			if (name == null)
			{
				do
				{
					name = "Style" + m_nameCount.ToString();
					m_nameCount++;
				}
				while (m_styles.ContainsKey(name));
			}
			Style style = new Style(name, parent == null ? m_baseStyle : parent, this);
			m_styles[name] = style;
			return style;
		}

		/// <summary>
		/// The style stored under the name, or null.
		/// </summary>
		internal Style FindStyle(string name)
		{
			return name == null ? null : (Style)m_styles[name];
		}

		/// <summary>
		/// Removes every named style and every value of the base style.
		/// </summary>
		internal void Clear()
		{
			m_styles.Clear();
			m_nameCount = 0;
			m_baseStyle.ClearAll();
		}

		/// <summary>
		/// The style every other style inherits from in the end.
		/// </summary>
		internal Style GetBaseStyle()
		{
			return m_baseStyle;
		}
	}
}
