namespace C1.Util.VisualEffects
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1Chart;

	/// <summary>
	/// SampleInfoEventHandler
	/// </summary>
	internal delegate void SampleInfoEventHandler(object p0, C1.Util.VisualEffects.StyleLookupEventArgs p1);
}
