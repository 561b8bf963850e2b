namespace C1.Win.C1Chart
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1ChartBase;
	using C1.Util.Localization;
	using C1.Util.VisualEffects;

	/// <summary>
	/// Makes lighter or darker copies of a fill brush for the shaded faces of 3D shapes
	/// (View3D.ShadeBrush).
	/// </summary>
	internal class ShadedBrush
	{
		private Brush source;
		private ArrayList made = new ArrayList();

		/// <summary>
		/// Shades the given brush; a null brush gives null shades.
		/// </summary>
		internal ShadedBrush(Brush source)
		{
			this.source = source;
		}

		/// <summary>
		/// Releases the shaded brushes made by <see cref="GetShaded(float)"/>.
		/// </summary>
		internal void DisposeShades()
		{
			foreach (Brush brush in made)
				brush.Dispose();
			made.Clear();
		}

		/// <summary>
		/// A copy of the brush with every colour channel scaled by k (alpha kept, channels
		/// limited to 0..255). Solid, hatch and linear gradient brushes are shaded; any other brush
		/// is returned as it is.
		/// </summary>
		internal Brush GetShaded(float k)
		{
			Brush result = null;
			if (source is SolidBrush)
			{
				result = new SolidBrush(Shade(((SolidBrush)source).Color, k));
			}
			else if (source is HatchBrush)
			{
				HatchBrush hatch = (HatchBrush)source;
				result = new HatchBrush(hatch.HatchStyle, Shade(hatch.ForegroundColor, k), Shade(hatch.BackgroundColor, k));
			}
			else if (source is LinearGradientBrush)
			{
				LinearGradientBrush gradient = (LinearGradientBrush)((LinearGradientBrush)source).Clone();
				Color[] colors = gradient.LinearColors;
				gradient.LinearColors = new Color[] { Shade(colors[0], k), Shade(colors[1], k) };
				result = gradient;
			}
			else
			{
				return source;
			}
			made.Add(result);
			return result;
		}

		/// <summary>
		/// The brush itself, unshaded.
		/// </summary>
		internal Brush GetUnshaded()
		{
			return source;
		}

		private static Color Shade(Color color, float k)
		{
			return Color.FromArgb(color.A, Channel(color.R * k), Channel(color.G * k), Channel(color.B * k));
		}

		private static int Channel(float value)
		{
			return Math.Max(0, Math.Min(255, (int)value));
		}
	}
}
