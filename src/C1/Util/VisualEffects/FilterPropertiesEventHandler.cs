namespace C1.Util.VisualEffects
{
	/// <summary>
	/// Handles SmartPainter.FilterProperties.
	/// </summary>
	internal delegate void FilterPropertiesEventHandler(object sender, FilterPropertiesEventArgs e);
}
