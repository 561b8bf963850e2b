namespace C1.Util.Styles
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// A named set of style attributes that reads every attribute it does not hold from its
	/// defaults and then from its parent style.
	/// </summary>
	internal class Style
	{
		private string m_name;
		private Style m_parent;
		private C1.Win.C1ChartBase.baseStyleContext m_context;
		// Values set on this style, by attribute name ("BackColor", "Opaque", "AlignHorz", ...).
		private Hashtable m_attributes = new Hashtable();
		// Values made the defaults of this style by SetAsDefaults; a reset returns to these.
		private Hashtable m_defaults = new Hashtable();

		/// <summary>
		/// Creates a style of the given name in the given context, inheriting from parent (which
		/// may be null for the base style).
		/// </summary>
		internal Style(string name, Style parent, C1.Win.C1ChartBase.baseStyleContext context)
		{
			m_name = name;
			m_parent = parent;
			m_context = context;
		}

		/// <summary>
		/// The name the style is stored under in its context.
		/// </summary>
		internal string Name
		{
			get { return m_name; }
		}

		/// <summary>
		/// The context (the chart's store of named styles) the style belongs to.
		/// </summary>
		internal C1.Win.C1ChartBase.baseStyleContext Context
		{
			get { return m_context; }
		}

		/// <summary>
		/// The attributes set on this style itself, by name. Writing here sets a value without
		/// notifying anyone.
		/// </summary>
		internal Hashtable Attributes
		{
			get { return m_attributes; }
		}

		/// <summary>
		/// Sets an attribute on this style.
		/// </summary>
		internal void SetAttribute(StyleAttributesEnum attribute, object value)
		{
			m_attributes[attribute.ToString()] = value;
		}

		/// <summary>
		/// The value in force for an attribute: set here, else a default of this style, else the
		/// parent's value; null when no style in the chain has one.
		/// </summary>
		internal object GetAttribute(string name)
		{
			for (Style s = this; s != null; s = s.m_parent)
			{
				if (s.m_attributes.ContainsKey(name))
					return s.m_attributes[name];
				if (s.m_defaults.ContainsKey(name))
					return s.m_defaults[name];
			}
			return null;
		}

		/// <summary>
		/// Makes the values set so far the defaults of this style: they stay in force but no
		/// longer count as set, and a reset returns to them.
		/// </summary>
		internal void SetAsDefaults()
		{
			foreach (DictionaryEntry e in m_attributes)
				m_defaults[e.Key] = e.Value;
			m_attributes.Clear();
		}

		/// <summary>
		/// Drops every value set on the style and its defaults.
		/// </summary>
		internal void ClearAll()
		{
			m_attributes.Clear();
			m_defaults.Clear();
		}
	}
}
