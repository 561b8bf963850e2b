/*
 * Describes painting effects (solid fill, gradient, and a shaded gradient with a separate target
 * rectangle), keeps them in a typed collection that frees their drawing resources, and defines
 * float-array parameter presets. VisualEffect holds the kind, color, bounds and clip that every
 * effect shares. Each subclass constructor sets Kind and stores its area and values. PaintPreset
 * keeps the array slot chosen by SmartPainter.GetPropertyIndex("Enabled") in step with its Enabled
 * flag. A lazily built static table of twenty presets can be searched by value with FindPreset.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows;

namespace C1.Util.VisualEffects
{
	//--------------------------------------------------------------------------
	#region Effect Info Structures

	internal abstract class VisualEffect
	{
		// Effect Type
		public EffectKind Kind;

		// Brush color
		public Color Color = Color.Empty;

		// Bounding rect
		public RectangleF Bounds = RectangleF.Empty;

		// Clipping
		public Region Clip;
	}

	internal class FillEffect : VisualEffect
	{
		/// <summary>
		/// The rectangle to paint; the inherited Bounds is left empty by the constructor.
		/// </summary>
		public RectangleF Area = RectangleF.Empty;

		public FillEffect(Color color, RectangleF r)
		{
			this.Kind = EffectKind.solid;
			this.Color = color;
			this.Area = r;
		}
	}

	internal class GradientEffect : VisualEffect
	{
		public RectangleF Area = RectangleF.Empty;
		public float StartValue;
		public float EndValue;

		/// <summary>
		/// Sets nothing, so Kind keeps its default; RectGradientEffect's constructor chains here
		/// implicitly and assigns every field itself.
		/// </summary>
		public GradientEffect()
		{
		}
		public GradientEffect(Color color, RectangleF r, float angle, float factor)
		{
			this.Kind = EffectKind.gradient;
			this.Color = color;
			this.Area = r;
			// The angle argument is stored in StartValue and the factor argument in EndValue.
			this.StartValue = angle;
			this.EndValue = factor;
		}
	}

	internal class RectGradientEffect : GradientEffect
	{
		/// <summary>
		/// Holds the rClip argument as a rectangle; the inherited Clip region stays null.
		/// </summary>
		public RectangleF Target = RectangleF.Empty;
		public RectGradientEffect(Color color, RectangleF r, RectangleF rClip, float angle, float factor)
		{
			// Uses shade rather than gradient, so a check on Kind separates this from a plain
			// GradientEffect.
			Kind = EffectKind.shade;
			this.Color = color;
			this.Area = r;
			this.Target = rClip;
			this.StartValue = angle;
			this.EndValue = factor;
		}
	}

	internal class EffectCollection : System.Collections.CollectionBase, IDisposable
	{
		public VisualEffect this[int i]
		{
			// The cast throws InvalidCastException if a non-VisualEffect was put into the list
			// through IList.
			get {return (VisualEffect)this.List[i];}
			set {this.List[i] = value;}
		}
		public int Add(VisualEffect efi)
		{
			return this.List.Add(efi);
		}

		/// <summary>
		/// Only PathEffect items have their Path and Clip disposed; all items remain in the list
		/// afterwards.
		/// </summary>
		public void Dispose()
		{
			for (int i = 0; i < this.Count; i++)
			{
				PathEffect efi = this[i] as PathEffect;
				if (efi != null)
				{
					if (efi.Path != null)
						efi.Path.Dispose();
					if (efi.Clip != null)
						efi.Clip.Dispose();
				}
			}
		}
		
	}

	#endregion

	//--------------------------------------------------------------------------
	#region PaintPreset

	internal class PaintPreset
	{
		// private vars
		//==========================================================
		private string name = "";
		private string category = "";

		/// <summary>
		/// Raw preset values; one slot mirrors the enabled field.
		/// </summary>
		private float[] param;
		private bool enabled;

		// Built-in presets
		//==========================================================
		private static PaintPreset[] gradientStyles;

		// Constructors
		//==========================================================
		public PaintPreset(string name, float[] param)
		{
			this.name = name;
			this.Values = param;
		}

		// Properties
		//==========================================================
		public string Name
		{
			get {return name;}
			set {name = value;}
		}

		public string Category
		{
			get {return category;}
			set {category = value;}
		}

		public float[] Values
		{
			get
			{
				// Writes the current flag into the shared array before returning it, so callers
				// see it; for example, with Enabled false the slot becomes 0 even if it held 1.
				int i = SmartPainter.GetPropertyIndex("Enabled");
				if (param != null && i < param.Length)
					param[i] = this.Enabled? 1.0f : 0.0f;
				return param;
			}
			set
			{
				param = value;
				int i = SmartPainter.GetPropertyIndex("Enabled");
				// The slot is skipped when the array is null or too short; any value above 0 means
				// enabled, so 0.5 gives true and 0 or a negative value gives false.
				if (param != null && i < param.Length)
					this.Enabled = param[i] > 0.0f;
			}
		}
		public bool Enabled
		{
			get {return enabled;}
			set {enabled = value;}
		}


		// Methods
		//==========================================================
		// Getting built-in presets
		public static PaintPreset[] GetPresets
		{
			get
			{
				// Built on first access and cached, so every later call returns the same array and
				// the same preset objects.
				if (gradientStyles == null)
				{
					// All twenty presets have nine values and the same name, so they are told
					// apart only by index, which FindPreset returns.
					PaintPreset[] efs = new PaintPreset[20];
					efs[0]  = new PaintPreset("default", new float[] { 45, 1, 0.6f, 0.1f, 0.5f, 0.9f, 0, 0, 0.15f });
					efs[1]  = new PaintPreset("default", new float[] { 0, 1, 0.6f, 0.2f, 0.5f, 0.9f, 0, 1, 0.15f });
					efs[2]  = new PaintPreset("default", new float[] { 45, 0.33f, 0.6f, 0.3f, 0.5f, 0.9f, 0, 2, 0.15f });
					efs[3]  = new PaintPreset("default", new float[] { 90, 1, 0.6f, 0.2f, 0.5f, 0.9f, 0, 0, 0.15f });
					efs[4]  = new PaintPreset("default", new float[] { 90, 1, 0.6f, 0.9f, 0.5f, 0.9f, 0, 1, 0.15f });
					efs[5]  = new PaintPreset("default", new float[] { 0, 1, 0.6f, 0.2f, 0.5f, 0.8f, 0, 1, 0 });
					efs[6]  = new PaintPreset("default", new float[] { 90, 0.2f, 0.6f, 0.5f, 0.5f, 0.9f, 0, 1, 0.15f });
					efs[7]  = new PaintPreset("default", new float[] { 80, 1, 0.6f, 0.3f, 0.5f, 0.9f, 0, 2, 0.15f });
					efs[8]  = new PaintPreset("default", new float[] { 45, 1, 0.6f, 0.9f, 0.5f, 0.9f, 2, 1, 0.15f });
					efs[9]  = new PaintPreset("default", new float[] { 45, 1, 0.6f, 0.9f, 0.2f, 0.9f, 1, 0, 0.15f });
					efs[10] = new PaintPreset("default", new float[] { 45, 1, 0, 0.9f, 0.05f, 0.9f, 1, 0, 0.15f });
					efs[11] = new PaintPreset("default", new float[] { 180, 0.3f, 0.6f, 0.49f, 0.5f, 0.3f, 0, 1, 0.1f });
					efs[12] = new PaintPreset("default", new float[] { 45, 1, 0, 0.28f, 0.16f, 0.55f, 1, 2, 0.15f });
					efs[13] = new PaintPreset("default", new float[] { 45, 1, 0.6f, 0.1f, 0.5f, 0.9f, 1, 2, 0.15f });
					efs[14] = new PaintPreset("default", new float[] { 45, 1, 0, 0.67f, 0.59f, 0.9f, 1, 2, 0.15f });
					efs[15] = new PaintPreset("default", new float[] { 45, 1, 1, 0.67f, 1, 0.7f, 1, 1, 0.15f });
					efs[16] = new PaintPreset("default", new float[] { 0, 1, 0.6f, 0.9f, 0.5f, 0.9f, 2, 1, 0.15f });
					efs[17] = new PaintPreset("default", new float[] { 88.13232f, 0.5f, 0.6f, 0.5f, 0.5f, 0.66f, 0, 1, 0.15f });
					efs[18] = new PaintPreset("default", new float[] { 45, 0.74f, 0.6f, 0.5f, 0.5f, 0.5f, 0, 2, 0.15f });
					efs[19] = new PaintPreset("default", new float[] { 45, 1, 0.33f, 0.44f, 1, 0.71f, 1, 1, 0.15f });
					gradientStyles = efs;
				}
				return gradientStyles;
			}
		}
			
		public static int FindPreset(float[] param)
		{
			PaintPreset[] esi = PaintPreset.GetPresets;
			// Arrays shorter than the first preset's nine values return -1; longer arrays are
			// compared on their first nine values only. The stored param is read directly, without
			// the Enabled resync done by Values.
			if (param.Length >= esi[0].param.Length)
			{
				for (int i = 0; i < esi.Length; i++)
				{
					float[] param1 = esi[i].param;
					bool eq = true;
					// ANDs exact float equalities and stops at the first mismatch; an array equal
					// to efs[3] returns 3, but 0.6000001f does not match 0.6f.
					for (int j = 0; j < param1.Length && eq != false; eq &= param1[j] == param[j], j++) ;
					if (eq)
						return i;
				}
			}
			return -1;
		}
	}
	#endregion

	//--------------------------------------------------------------------------
	//--------------------------------------------------------------------------
}
