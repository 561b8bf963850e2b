namespace C1.Util.VisualEffects
{
	using System;

	/// <summary>
	/// Lets the handlers of SmartPainter.FilterProperties name painter properties to hide from
	/// the property grid.
	/// </summary>
	internal class FilterPropertiesEventArgs : EventArgs
	{
		private string[] hiddenProperties;

		/// <summary>
		/// The names of the properties to hide; null when no handler set any.
		/// </summary>
		internal string[] HiddenProperties
		{
			get { return hiddenProperties; }
		}

		/// <summary>
		/// Sets the names of the properties to hide.
		/// </summary>
		internal void SetProperties(string[] names)
		{
			hiddenProperties = names;
		}
	}
}
