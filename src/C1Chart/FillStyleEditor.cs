namespace C1.Win.C1Chart
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;

	/// <summary>
	/// Shows a sample of a fill style beside it in the property grid; the fill is edited through
	/// its expanded properties.
	/// </summary>
	internal class FillStyleEditor : UITypeEditor
	{
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			FillStyle fill = e.Value as FillStyle;
			// The brush belongs to the fill style, which keeps it for its own drawing.
			Brush brush = fill == null ? null : fill.GetBrush(e.Bounds);
			if (brush != null)
				e.Graphics.FillRectangle(brush, e.Bounds);
		}
	}
}
