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
	/// EffectsEngine
	/// </summary>
	internal class EffectsEngine
	{
		internal void a(Graphics p0, EffectCollection p1)
		{
			throw new NotImplementedException();
		}

		internal void a(Graphics p0, Color p1, Rectangle p2, string p3)
		{
			throw new NotImplementedException();
		}

		internal void a(Graphics p0, string p1, Font p2, Color p3, Rectangle p4, string p5)
		{
			throw new NotImplementedException();
		}

		internal void AddChangedHandler(EventHandler p0)
		{
			throw new NotImplementedException();
		}

		internal float Angle
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal float BorderExtraWidth
		{
			get { throw new NotImplementedException(); }
		}

		internal int Brightness
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal event EventHandler Changed;

		internal PaintPreset d(string p0)
		{
			throw new NotImplementedException();
		}

		internal float DimF(float p0)
		{
			throw new NotImplementedException();
		}

		internal void Draw(Graphics p0, EffectCollection p1)
		{
			throw new NotImplementedException();
		}

		internal void Draw(Graphics p0, EffectCollection p1, object p2, EffectsRenderMode p3)
		{
			throw new NotImplementedException();
		}

		internal void DrawColorPath(Graphics p0, Color p1, System.Drawing.Drawing2D.GraphicsPath p2, float p3, bool p4)
		{
			throw new NotImplementedException();
		}

		internal void DrawColorRectangle(Graphics p0, Color p1, RectangleF p2, int p3, float p4, bool p5)
		{
			throw new NotImplementedException();
		}

		internal void DrawEffect(Graphics p0, EffectCollection p1)
		{
			throw new NotImplementedException();
		}

		internal void DrawEffect(Graphics p0, EffectCollection p1, object p2, EffectsRenderMode p3)
		{
			throw new NotImplementedException();
		}

		internal void DrawEffects(Graphics p0, EffectCollection p1)
		{
			throw new NotImplementedException();
		}

		internal bool Enabled
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int f(float p0)
		{
			throw new NotImplementedException();
		}

		internal float Focus
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal object GetChartRegion3D()
		{
			throw new NotImplementedException();
		}

		internal float GetDepth()
		{
			throw new NotImplementedException();
		}

		internal float GetDepthOffset(float p0)
		{
			throw new NotImplementedException();
		}

		internal static int GetNumberOfPresets()
		{
			throw new NotImplementedException();
		}

		internal object GetPlotBounds()
		{
			throw new NotImplementedException();
		}

		internal PaintPreset GetPreset(string p0)
		{
			throw new NotImplementedException();
		}

		internal object GetRenderArea()
		{
			throw new NotImplementedException();
		}

		internal object GetShapePath()
		{
			throw new NotImplementedException();
		}

		internal object GetWallRegion()
		{
			throw new NotImplementedException();
		}

		internal LightGradient Gradient
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool GroupElements
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int HueShift
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal float Intensity
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void LoadFromString(string p0)
		{
			throw new NotImplementedException();
		}

		internal void LoadPreset(int p0)
		{
			throw new NotImplementedException();
		}

		internal float Offset
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void RemoveChangedHandler(EventHandler p0)
		{
			throw new NotImplementedException();
		}

		internal void Render(Graphics p0, EffectCollection p1)
		{
			throw new NotImplementedException();
		}

		internal void Render(Graphics p0, EffectCollection p1, object p2, EffectsRenderMode p3)
		{
			throw new NotImplementedException();
		}

		internal void Reset()
		{
			throw new NotImplementedException();
		}

		internal float Rounding
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal int Saturation
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal string SaveToString()
		{
			throw new NotImplementedException();
		}

		internal bool Scalable
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal float Scale
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal float ScaleEffect
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal LightShape Shape
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal float Shift
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal float Size
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal bool Soft
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal float ToPixels(float p0)
		{
			throw new NotImplementedException();
		}

		internal int Transparency
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal void Update()
		{
			throw new NotImplementedException();
		}

		internal float[] Values
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal float Width
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
