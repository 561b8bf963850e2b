namespace C1.Win.C1Chart
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;

	/// <summary>
	/// Shows a sample of each gradient style, black to white, beside its name in the property
	/// grid; the name is picked from the enum's own drop-down list.
	/// </summary>
	internal class GradientStyleEditor : UITypeEditor
	{
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			Brush brush = FillStyle.CreateGradientBrush(Color.Black, Color.White, e.Bounds, (GradientStyleEnum)e.Value);
			if (brush != null)
			{
				e.Graphics.FillRectangle(brush, e.Bounds);
				brush.Dispose();
			}
		}
	}
}
