namespace C1.Win.C1Chart
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// Shows a sample of each hatch style beside its name in the property grid; the name is
	/// picked from the enum's own drop-down list.
	/// </summary>
	internal class HatchStyleEditor : UITypeEditor
	{
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			HatchStyleEnum style = (HatchStyleEnum)e.Value;
			if (style == HatchStyleEnum.None)
				return;
			using (HatchBrush brush = new HatchBrush((HatchStyle)style, Color.Black, Color.White))
			{
				e.Graphics.FillRectangle(brush, e.Bounds);
			}
		}
	}
}
