using C1.Util.VisualEffects;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Represents a Visual Effects class.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
	[System.ComponentModel.Browsable(true)]
	public class VisualEffects : SmartPainter
	{
		VisualEffectsStyleCollection _styles;
		internal C1Chart chart;

		private void _InitStyles()
		{
			// Every chart gets exactly these five named styles, in this order, so integer indices
			// 0 to 4 map to Default, Header, Header.Text, Footer and Footer.Text.
			_styles = new VisualEffectsStyleCollection(this);
			_styles.Add(new VisualEffectsStyle(this, "Default"));
			_styles.Add(new VisualEffectsStyle(this, "Header"));
			_styles.Add(new VisualEffectsStyle(this, "Header.Text"));
			_styles.Add(new VisualEffectsStyle(this, "Footer"));
			_styles.Add(new VisualEffectsStyle(this, "Footer.Text"));
		}

		internal VisualEffects(EffectsEngine editor, C1Chart chart)
			: base(editor)
		{
			this.chart = chart;
			Changed += new System.EventHandler(OnSettingsChanged);
			// The styles are built after the chart is assigned, so each style is created on a
			// fully set-up owner.
			_InitStyles();
		}

		/// <summary>
		/// Has the chart drawn again after a setting changed.
		/// </summary>
		private void OnSettingsChanged(object sender, System.EventArgs e)
		{
			Core.Update();
		}

		/// <summary>
		/// Gets style by the specified index.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets style by the specified index.")]
		public VisualEffectsStyle this[int i]
		{
			get
			{
				// What happens for an index or name outside the five created styles is decided by
				// VisualEffectsStyleCollection.
				return _styles[i];
			}
		}

		/// <summary>
		/// Gets style by the specified name.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets style by the specified name.")]
		public VisualEffectsStyle this[string name]
		{
			get
			{
				return _styles[name];
			}
		}

		/// <summary>
		/// Gets collection of styles.
		/// </summary>
		public VisualEffectsStyleCollection Styles
		{
			get
			{
				return _styles;
			}
		}
	}
}
