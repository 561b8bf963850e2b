namespace C1.Util.VisualEffects
{
	/// <summary>
	/// Handles SmartPainterEditorCtrl.SampleInfo, which asks for the colour and font of a chart
	/// element to paint its sample.
	/// </summary>
	internal delegate void SampleInfoEventHandler(object sender, StyleLookupEventArgs e);
}
