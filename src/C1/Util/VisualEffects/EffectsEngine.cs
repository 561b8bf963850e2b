namespace C1.Util.VisualEffects
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Globalization;
	using System.Text;
	using System.Windows.Forms;

	/// <summary>
	/// The engine behind SmartPainter and the chart's visual effects: it keeps the effect
	/// settings (light, edge, shadow and colour values, in the slots of
	/// SmartPainter.GetPropertyIndex), the named presets of the chart elements, and paints shapes
	/// lit by them: gradients, light spots, edges and shadows.
	/// </summary>
	internal class EffectsEngine
	{
		/// <summary>
		/// The number of settings, one per slot of SmartPainter.GetPropertyIndex.
		/// </summary>
		private const int ValueCount = 20;

		/// <summary>
		/// The side, in pixels, of a control at which scalable sizes are drawn as given.
		/// </summary>
		private const float ReferenceSide = 300f;

		private static readonly float[] defaults = new float[]
		{
			45, 1, 0.6f, 0.1f, 0.5f, 0.9f, 0, 0, 0.15f,	// the light and edge of preset 0
			0,		// Enabled
			0,		// GroupElements
			1,		// Scalable
			0,		// ScaleEffect
			0, 0, 0,	// Brightness, Saturation, HueShift
			1,		// Soft
			1,		// Offset
			180,	// Transparency
			0		// Rounding
		};

		private float[] values = (float[])defaults.Clone();
		private SortedList elements = new SortedList();
		private Control owner;

		/// <summary>
		/// Raised by <see cref="Update"/> when the settings have changed.
		/// </summary>
		internal event EventHandler Changed;

		/// <summary>
		/// Creates an engine with the default settings for the control whose size scales the
		/// scalable sizes.
		/// </summary>
		internal EffectsEngine(Control owner)
		{
			this.owner = owner;
		}

		#region settings
		/// <summary>
		/// A copy of all the settings, in the slots of SmartPainter.GetPropertyIndex; setting it
		/// copies the given values in.
		/// </summary>
		internal float[] Values
		{
			get { return (float[])values.Clone(); }
			set { Array.Copy(value, values, Math.Min(value.Length, ValueCount)); }
		}

		private float Get(string name)
		{
			return Value(values, name);
		}

		/// <summary>
		/// The named setting of the settings v.
		/// </summary>
		private static float Value(float[] v, string name)
		{
			return v[SmartPainter.GetPropertyIndex(name)];
		}

		private void Set(string name, float value)
		{
			values[SmartPainter.GetPropertyIndex(name)] = value;
		}

		internal bool Enabled
		{
			get { return Get("Enabled") != 0; }
			set { Set("Enabled", value ? 1 : 0); }
		}

		internal bool GroupElements
		{
			get { return Get("GroupElements") != 0; }
			set { Set("GroupElements", value ? 1 : 0); }
		}

		internal bool Scalable
		{
			get { return Get("Scalable") != 0; }
			set { Set("Scalable", value ? 1 : 0); }
		}

		internal float ScaleEffect
		{
			get { return Get("ScaleEffect"); }
			set { Set("ScaleEffect", value); }
		}

		internal float Angle
		{
			get { return Get("Angle"); }
			set { Set("Angle", value); }
		}

		internal float Intensity
		{
			get { return Get("Intensity"); }
			set { Set("Intensity", value); }
		}

		internal LightShape Shape
		{
			get { return (LightShape)(int)Get("Shape"); }
			set { Set("Shape", (float)value); }
		}

		internal float Scale
		{
			get { return Get("Scale"); }
			set { Set("Scale", value); }
		}

		internal float Focus
		{
			get { return Get("Focus"); }
			set { Set("Focus", value); }
		}

		internal float Shift
		{
			get { return Get("Shift"); }
			set { Set("Shift", value); }
		}

		internal float Size
		{
			get { return Get("Size"); }
			set { Set("Size", value); }
		}

		internal LightGradient Gradient
		{
			get { return (LightGradient)(int)Get("Gradient"); }
			set { Set("Gradient", (float)value); }
		}

		internal float Width
		{
			get { return Get("Width"); }
			set { Set("Width", value); }
		}

		internal float Rounding
		{
			get { return Get("Rounding"); }
			set { Set("Rounding", value); }
		}

		internal float Offset
		{
			get { return Get("Offset"); }
			set { Set("Offset", value); }
		}

		internal int Transparency
		{
			get { return (int)Get("Transparency"); }
			set { Set("Transparency", value); }
		}

		internal bool Soft
		{
			get { return Get("Soft") != 0; }
			set { Set("Soft", value ? 1 : 0); }
		}

		internal int Brightness
		{
			get { return (int)Get("Brightness"); }
			set { Set("Brightness", value); }
		}

		internal int Saturation
		{
			get { return (int)Get("Saturation"); }
			set { Set("Saturation", value); }
		}

		internal int HueShift
		{
			get { return (int)Get("HueShift"); }
			set { Set("HueShift", value); }
		}

		/// <summary>
		/// Raises <see cref="Changed"/>, so that the chart is drawn again with the settings.
		/// </summary>
		internal void Update()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Puts the engine's own settings back to their defaults.
		/// </summary>
		internal void Reset()
		{
			values = (float[])defaults.Clone();
		}
		#endregion

		#region presets
		/// <summary>
		/// The number of built-in presets.
		/// </summary>
		internal static int GetNumberOfPresets()
		{
			return PaintPreset.GetPresets.Length;
		}

		/// <summary>
		/// Takes the light and edge settings of a built-in preset; the other settings stay.
		/// </summary>
		internal void LoadPreset(int index)
		{
			float[] preset = PaintPreset.GetPresets[index].Values;
			Array.Copy(preset, values, preset.Length);
		}

		/// <summary>
		/// The preset of the named chart element (e.g. "Header", "Footer.Text"), made on first
		/// use; null for null and "Default", whose settings are the engine's own.
		/// </summary>
		internal PaintPreset GetPreset(string name)
		{
			if (name == null || name == "Default")
				return null;
			PaintPreset preset = (PaintPreset)elements[name];
			if (preset == null)
			{
				preset = new PaintPreset(name, null);
				elements[name] = preset;
			}
			return preset;
		}

		/// <summary>
		/// The settings an element is drawn with: its own values, or the engine's when it has
		/// none.
		/// </summary>
		private float[] GetElementValues(string name)
		{
			PaintPreset preset = GetPreset(name);
			if (preset != null && preset.Values != null)
				return preset.Values;
			return values;
		}

		/// <summary>
		/// The settings as text: "Default" and each element with values of its own (in name
		/// order), as "name:v0,v1,...;".
		/// </summary>
		internal string SaveToString()
		{
			StringBuilder sb = new StringBuilder();
			AppendValues(sb, "Default", values);
			foreach (DictionaryEntry entry in elements)
			{
				PaintPreset preset = (PaintPreset)entry.Value;
				if (preset.Values != null)
					AppendValues(sb, preset.Name, preset.Values);
			}
			return sb.ToString();
		}

		private static void AppendValues(StringBuilder sb, string name, float[] v)
		{
			sb.Append(name).Append(':');
			for (int i = 0; i < v.Length; i++)
			{
				if (i > 0)
					sb.Append(',');
				sb.Append(v[i].ToString("R", CultureInfo.InvariantCulture));
			}
			sb.Append(';');
		}

		/// <summary>
		/// Takes the settings from text made by <see cref="SaveToString"/>: the engine's own
		/// settings and those of each element listed; elements not listed lose theirs.
		/// </summary>
		internal void LoadFromString(string text)
		{
			foreach (PaintPreset preset in elements.Values)
			{
				preset.Enabled = false;
				preset.Values = null;
			}
			if (text == null)
				return;
			string[] entries = text.Split(';');
			for (int i = 0; i < entries.Length; i++)
			{
				int colon = entries[i].IndexOf(':');
				if (colon < 0)
					continue;
				string[] items = entries[i].Substring(colon + 1).Split(',');
				float[] v = (float[])defaults.Clone();
				for (int k = 0; k < items.Length && k < ValueCount; k++)
					v[k] = float.Parse(items[k], CultureInfo.InvariantCulture);
				PaintPreset preset = GetPreset(entries[i].Substring(0, colon));
				if (preset == null)
					values = v;
				else
					preset.Values = v;
			}
		}
		#endregion

		#region sizes
		/// <summary>
		/// The smaller side of the control, which scalable sizes follow.
		/// </summary>
		private float OwnerSide
		{
			get
			{
				if (owner == null || owner.Width <= 0 || owner.Height <= 0)
					return ReferenceSide;
				return Math.Min(owner.Width, owner.Height);
			}
		}

		/// <summary>
		/// A size of a chart element (a line thickness, a symbol size) in pixels: when Scalable,
		/// it grows and shrinks with the control by the share ScaleEffect.
		/// </summary>
		internal float ToPixels(float size)
		{
			if (!Scalable)
				return size;
			return size * (1 + ScaleEffect * (OwnerSide / ReferenceSide - 1));
		}

		/// <summary>
		/// An edge width, rounding or shadow offset of the settings v in pixels: when Scalable it
		/// counts in hundredths of the control's smaller side, else in pixels.
		/// </summary>
		private float Units(float[] v, string name)
		{
			float value = Value(v, name);
			if (Value(v, "Scalable") != 0)
				return value * OwnerSide / 100f;
			return value;
		}

		/// <summary>
		/// The width, in pixels, of the edge drawn on the outline of each shape: a shape grows by
		/// half of it on each side.
		/// </summary>
		internal float BorderExtraWidth
		{
			get { return Units(values, "Width"); }
		}
		#endregion

		#region drawing
		/// <summary>
		/// Paints the effects in their order with the engine's settings.
		/// </summary>
		internal void Render(Graphics g, EffectCollection effects)
		{
			if (effects.Count == 0)
				return;
			RectangleF group = RectangleF.Empty;
			if (GroupElements)
			{
				for (int i = 0; i < effects.Count; i++)
				{
					GraphicsPath p = GetPath(effects[i]);
					RectangleF b = GetBounds(effects[i], p);
					group = group.IsEmpty ? b : RectangleF.Union(group, b);
					if (!(effects[i] is PathEffect))
						p.Dispose();
				}
			}
			SmoothingMode mode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			for (int i = 0; i < effects.Count; i++)
			{
				VisualEffect effect = effects[i];
				GraphicsPath path = GetPath(effect);
				if (path == null)
					continue;
				GraphicsState state = g.Save();
				if (effect.Clip != null)
					g.SetClip(effect.Clip, CombineMode.Intersect);
				RectGradientEffect ring = effect as RectGradientEffect;
				if (ring != null)
				{
					// the hole of a doughnut slice
					GraphicsPath hole = new GraphicsPath();
					hole.AddEllipse(ring.Target);
					g.SetClip(hole, CombineMode.Exclude);
					hole.Dispose();
				}
				Paint(g, path, GroupElements ? group : GetBounds(effect, path), effect.Color, values, 1, true);
				g.Restore(state);
				if (!(effect is PathEffect))
					path.Dispose();
			}
			g.SmoothingMode = mode;
		}

		/// <summary>
		/// The outline of an effect: a rectangle (rounded by Rounding) for a fill, the pie slice
		/// of Area from StartValue sweeping EndValue degrees for a gradient, else its own path.
		/// </summary>
		private GraphicsPath GetPath(VisualEffect effect)
		{
			GradientEffect slice = effect as GradientEffect;
			if (slice != null)
			{
				GraphicsPath path = new GraphicsPath();
				if (slice.Area.Width > 0 && slice.Area.Height > 0)
					path.AddPie(slice.Area.X, slice.Area.Y, slice.Area.Width, slice.Area.Height, slice.StartValue, slice.EndValue);
				return path;
			}
			FillEffect fill = effect as FillEffect;
			if (fill != null)
				return GraphicsPathFactory.RoundedRectangle(fill.Area, Units(values, "Rounding"));
			return ((PathEffect)effect).Path;
		}

		/// <summary>
		/// The area an effect is lit over: its Bounds when set, else its Area or path bounds.
		/// </summary>
		private static RectangleF GetBounds(VisualEffect effect, GraphicsPath path)
		{
			if (!effect.Bounds.IsEmpty)
				return effect.Bounds;
			if (effect is GradientEffect)
				return ((GradientEffect)effect).Area;
			if (effect is FillEffect)
				return ((FillEffect)effect).Area;
			return path == null ? RectangleF.Empty : path.GetBounds();
		}

		/// <summary>
		/// Paints the background of a title with the settings of the named element.
		/// </summary>
		internal void DrawElementBackground(Graphics g, Color color, Rectangle rect, string elementName)
		{
			float[] v = GetElementValues(elementName);
			GraphicsPath path = GraphicsPathFactory.RoundedRectangle(rect, Units(v, "Rounding"));
			PaintSmooth(g, path, rect, color, v, 1, true);
			path.Dispose();
		}

		/// <summary>
		/// Paints the text of a title, centred in the rectangle, with the settings of the named
		/// element.
		/// </summary>
		internal void DrawElementText(Graphics g, string text, Font font, Color color, Rectangle rect, string elementName)
		{
			GraphicsPath path = new GraphicsPath();
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			path.AddString(text, font.FontFamily, (int)font.Style, font.SizeInPoints * g.DpiY / 72f, rect, format);
			format.Dispose();
			PaintSmooth(g, path, path.GetBounds(), color, GetElementValues(elementName), 0.3f, true);
			path.Dispose();
		}

		/// <summary>
		/// Paints a rectangle (rounded by Rounding when rounded is 1) with the engine's settings,
		/// its edge drawn at edgeShare of the edge width, with or without the shadow.
		/// </summary>
		internal void DrawColorRectangle(Graphics g, Color color, RectangleF rect, int rounded, float edgeShare, bool shadow)
		{
			GraphicsPath path = GraphicsPathFactory.RoundedRectangle(rect, rounded == 1 ? Units(values, "Rounding") : 0);
			PaintSmooth(g, path, rect, color, values, edgeShare, shadow);
			path.Dispose();
		}

		/// <summary>
		/// Paints a path with the engine's settings, its edge drawn at edgeShare of the edge
		/// width, with or without the shadow.
		/// </summary>
		internal void DrawColorPath(Graphics g, Color color, GraphicsPath path, float edgeShare, bool shadow)
		{
			PaintSmooth(g, path, path.GetBounds(), color, values, edgeShare, shadow);
		}

		private void PaintSmooth(Graphics g, GraphicsPath path, RectangleF light, Color color, float[] v, float edgeShare, bool shadow)
		{
			SmoothingMode mode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Paint(g, path, light, color, v, edgeShare, shadow);
			g.SmoothingMode = mode;
		}

		/// <summary>
		/// Paints a shape by the settings v: its shadow, its fill lit over the light rectangle,
		/// and its edge.
		/// </summary>
		private void Paint(Graphics g, GraphicsPath path, RectangleF light, Color color, float[] v, float edgeShare, bool shadow)
		{
			if (path.PointCount == 0 || color.A == 0)
				return;
			color = AdjustColor(color, Value(v, "Brightness"), Value(v, "Saturation"), Value(v, "HueShift"));
			float offset = Units(v, "Offset");
			int alpha = (255 - (int)Value(v, "Transparency")) * color.A / 255;
			if (shadow && offset > 0 && alpha > 0)
				PaintShadow(g, path, offset, alpha, Value(v, "Soft") != 0);

			if (light.Width < 1)
				light.Inflate(1, 0);
			if (light.Height < 1)
				light.Inflate(0, 1);
			float intensity = Value(v, "Intensity");
			Color high = Blend(color, Color.White, intensity * 0.8f);
			Color low = Blend(color, Color.Black, intensity * 0.35f);
			float angle = Value(v, "Angle");
			LightShape shape = (LightShape)(int)Value(v, "Shape");
			Brush brush = shape == LightShape.Edge ? (Brush)new SolidBrush(color) : MakeLightBrush(light, high, low, angle, shape, v);
			g.FillPath(brush, path);
			brush.Dispose();

			float edge = Units(v, "Width") * edgeShare;
			if (shape == LightShape.Edge)
			{
				// the light runs along the outline, bright on the side it comes from
				LinearGradientBrush edgeBrush = new LinearGradientBrush(light, high, low, angle);
				Pen lightPen = new Pen(edgeBrush, Math.Max(2f, edge * 2));
				g.DrawPath(lightPen, path);
				lightPen.Dispose();
				edgeBrush.Dispose();
			}
			else if (edge > 0)
			{
				Pen pen = new Pen(Color.FromArgb(color.A, Blend(color, Color.Black, 0.5f)), edge);
				g.DrawPath(pen, path);
				pen.Dispose();
			}
		}

		/// <summary>
		/// The brush of the light: for a point light a gradient from the light's side (Angle),
		/// repeated when Scale is below one; for an ellipse a spot of Size moved by Shift towards
		/// the light. Focus places the peak of a triangular or bell gradient.
		/// </summary>
		private static Brush MakeLightBrush(RectangleF light, Color high, Color low, float angle, LightShape shape, float[] v)
		{
			LightGradient gradient = (LightGradient)(int)Value(v, "Gradient");
			float focus = Value(v, "Focus");
			if (shape == LightShape.Ellipse)
			{
				GraphicsPath spot = new GraphicsPath();
				RectangleF r = light;
				// the ellipse round the rectangle's corners
				r.Inflate(light.Width * 0.21f, light.Height * 0.21f);
				spot.AddEllipse(r);
				PathGradientBrush pb = new PathGradientBrush(spot);
				spot.Dispose();
				double a = (angle + 180) * Math.PI / 180;
				float shift = Value(v, "Shift");
				pb.CenterPoint = new PointF(light.X + light.Width / 2 + (float)(shift * light.Width / 2 * Math.Cos(a)), light.Y + light.Height / 2 + (float)(shift * light.Height / 2 * Math.Sin(a)));
				pb.CenterColor = high;
				pb.SurroundColors = new Color[] { low };
				float size = Value(v, "Size");
				pb.FocusScales = new PointF(size, size);
				if (gradient == LightGradient.Triangular)
					pb.SetBlendTriangularShape(focus);
				else if (gradient == LightGradient.SigmaBell)
					pb.SetSigmaBellShape(focus);
				return pb;
			}
			float scale = Value(v, "Scale");
			if (scale <= 0 || scale > 1)
				scale = 1;
			RectangleF tile = new RectangleF(light.X, light.Y, light.Width * scale, light.Height * scale);
			LinearGradientBrush lb = new LinearGradientBrush(tile, high, low, angle);
			lb.WrapMode = WrapMode.TileFlipXY;
			if (gradient == LightGradient.Triangular)
				lb.SetBlendTriangularShape(focus);
			else if (gradient == LightGradient.SigmaBell)
				lb.SetSigmaBellShape(focus);
			return lb;
		}

		/// <summary>
		/// Paints the shadow of a path moved by offset pixels down and right; a soft shadow is
		/// three fainter copies spread round that place.
		/// </summary>
		private static void PaintShadow(Graphics g, GraphicsPath path, float offset, int alpha, bool soft)
		{
			float[] moves = soft ? new float[] { offset * 0.6f, offset, offset * 1.4f } : new float[] { offset };
			SolidBrush brush = new SolidBrush(Color.FromArgb(alpha / moves.Length, Color.Black));
			for (int i = 0; i < moves.Length; i++)
			{
				GraphicsPath copy = (GraphicsPath)path.Clone();
				Matrix m = new Matrix();
				m.Translate(moves[i], moves[i]);
				copy.Transform(m);
				g.FillPath(brush, copy);
				m.Dispose();
				copy.Dispose();
			}
			brush.Dispose();
		}

		/// <summary>
		/// The colour moved by the share t (0 to 1) towards the target, keeping its alpha.
		/// </summary>
		private static Color Blend(Color c, Color target, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			return Color.FromArgb(c.A, (int)(c.R + (target.R - c.R) * t), (int)(c.G + (target.G - c.G) * t), (int)(c.B + (target.B - c.B) * t));
		}

		/// <summary>
		/// The colour with its brightness and saturation changed by the given percentages and
		/// its hue turned by hueShift degrees.
		/// </summary>
		private static Color AdjustColor(Color c, float brightness, float saturation, float hueShift)
		{
			if (brightness == 0 && saturation == 0 && hueShift == 0)
				return c;
			double h = (c.GetHue() + hueShift) % 360;
			if (h < 0)
				h += 360;
			double s = Math.Max(0, Math.Min(1, c.GetSaturation() * (1 + saturation / 100)));
			double l = Math.Max(0, Math.Min(1, c.GetBrightness() + brightness / 100));
			double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
			double p = 2 * l - q;
			return Color.FromArgb(c.A, HueToByte(p, q, h + 120), HueToByte(p, q, h), HueToByte(p, q, h - 120));
		}

		private static int HueToByte(double p, double q, double h)
		{
			h = (h % 360 + 360) % 360;
			double v;
			if (h < 60)
				v = p + (q - p) * h / 60;
			else if (h < 180)
				v = q;
			else if (h < 240)
				v = p + (q - p) * (240 - h) / 60;
			else
				v = p;
			return (int)Math.Round(v * 255);
		}
		#endregion
	}
}
