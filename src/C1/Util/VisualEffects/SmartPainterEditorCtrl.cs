namespace C1.Util.VisualEffects
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Util.Localization;

	/// <summary>
	/// The body of the visual effects dialog: the chart elements with effects of their own, a
	/// property grid of the settings of the element chosen, the built-in presets, and a sample
	/// painted with the settings.
	/// </summary>
	internal class SmartPainterEditorCtrl : UserControl
	{
		/// <summary>
		/// The elements whose settings can be edited; "Default" stands for the engine's own.
		/// </summary>
		private static readonly string[] elementNames = new string[] { "Default", "Header", "Header.Text", "Footer", "Footer.Text" };

		private EffectsEngine engine;
		private SmartPainter painter;
		private Color[] sampleColors = new Color[0];
		private bool filling;
		private ListBox elements = new ListBox();
		private CheckBox enabled = new CheckBox();
		private CheckBox ownSettings = new CheckBox();
		private ComboBox presets = new ComboBox();
		private Panel sample = new Panel();
		private PropertyGrid grid = new PropertyGrid();

		/// <summary>
		/// Raised with the name of the element chosen as sender ("" for the default settings).
		/// </summary>
		internal event EventHandler ElementInfo;

		/// <summary>
		/// Raised to ask for the colour and font the sample of an element is painted in.
		/// </summary>
		internal event SampleInfoEventHandler SampleInfo;

		internal SmartPainterEditorCtrl()
		{
			Size = new Size(430, 320);
			elements.SetBounds(4, 4, 120, 150);
			elements.Items.AddRange(elementNames);
			elements.SelectedIndexChanged += new EventHandler(OnElementChanged);
			enabled.SetBounds(4, 160, 120, 22);
			enabled.Text = ControlLocalizer.GetString("Enabled");
			enabled.CheckedChanged += new EventHandler(OnEnabledChanged);
			ownSettings.SetBounds(4, 184, 120, 22);
			ownSettings.Text = ControlLocalizer.GetString("Own settings");
			ownSettings.CheckedChanged += new EventHandler(OnOwnSettingsChanged);
			presets.SetBounds(4, 208, 120, 22);
			presets.DropDownStyle = ComboBoxStyle.DropDownList;
			for (int i = 0; i < EffectsEngine.GetNumberOfPresets(); i++)
				presets.Items.Add(ControlLocalizer.GetString("Preset") + " " + (i + 1));
			presets.SelectedIndexChanged += new EventHandler(OnPresetChanged);
			sample.SetBounds(4, 236, 120, 80);
			sample.BackColor = Color.White;
			sample.Paint += new PaintEventHandler(OnSamplePaint);
			grid.SetBounds(130, 4, 296, 312);
			grid.ToolbarVisible = false;
			grid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyValueChanged);
			Controls.AddRange(new Control[] { elements, enabled, ownSettings, presets, sample, grid });
		}

		/// <summary>
		/// The colours of the chart's series, painted in the sample of the default settings.
		/// </summary>
		internal Color[] SampleColors
		{
			get { return sampleColors; }
			set
			{
				sampleColors = value;
				sample.Invalidate();
			}
		}

		/// <summary>
		/// The painter the grid edits, over the engine.
		/// </summary>
		internal SmartPainter SmartPainter
		{
			get { return painter; }
		}

		/// <summary>
		/// The engine whose settings are edited.
		/// </summary>
		internal EffectsEngine SmartPainterEngine
		{
			get { return engine; }
			set
			{
				engine = value;
				painter = new SmartPainter(engine);
				painter.Changed += new EventHandler(OnPainterChanged);
				Init();
			}
		}

		/// <summary>
		/// Shows the engine's settings again, for the element chosen (the default settings at
		/// first).
		/// </summary>
		internal void Init()
		{
			if (elements.SelectedIndex < 0)
				elements.SelectedIndex = 0;
			else
				OnElementChanged(elements, EventArgs.Empty);
		}

		/// <summary>
		/// Lists the settings again once the control is shown, when the dialog has hooked the
		/// painter's filter of the settings.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ShowSettings();
		}

		/// <summary>
		/// Lists the settings that apply now. The grid is given a new view each time: Mono's
		/// grid, when refreshed, lists the painter itself, whose settings are all hidden.
		/// </summary>
		private void ShowSettings()
		{
			grid.SelectedObject = new PainterView(painter);
			sample.Invalidate();
		}

		private string ElementName
		{
			get { return elements.SelectedIndex > 0 ? (string)elements.SelectedItem : null; }
		}

		private void OnElementChanged(object sender, EventArgs e)
		{
			if (painter == null)
				return;
			string name = ElementName;
			painter.PresetName = name;
			painter.IsText = name != null && name.EndsWith(".Text");
			filling = true;
			ownSettings.Enabled = name != null;
			ownSettings.Checked = name != null && engine.GetPreset(name).Values != null;
			enabled.Checked = painter.Enabled;
			presets.SelectedIndex = -1;
			filling = false;
			ShowSettings();
			if (ElementInfo != null)
				ElementInfo(name == null ? "" : name, EventArgs.Empty);
		}

		private void OnEnabledChanged(object sender, EventArgs e)
		{
			if (!filling)
				painter.Enabled = enabled.Checked;
		}

		private void OnOwnSettingsChanged(object sender, EventArgs e)
		{
			if (filling)
				return;
			// An element given settings of its own starts from the default ones, enabled.
			if (ownSettings.Checked)
				painter.SetElementValue(ElementName, "Enabled", 1);
			else
				painter.Reset(ElementName);
			OnElementChanged(sender, e);
		}

		private void OnPresetChanged(object sender, EventArgs e)
		{
			if (filling || presets.SelectedIndex < 0)
				return;
			painter.LoadPreset(ElementName, presets.SelectedIndex);
			ShowSettings();
		}

		private void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			ShowSettings();
		}

		/// <summary>
		/// Has the chart drawn again with the edited settings.
		/// </summary>
		private void OnPainterChanged(object sender, EventArgs e)
		{
			engine.Update();
			sample.Invalidate();
		}

		/// <summary>
		/// Paints the series colours with the default settings, or the element in its own colour
		/// and font.
		/// </summary>
		private void OnSamplePaint(object sender, PaintEventArgs e)
		{
			if (engine == null)
				return;
			Rectangle rect = sample.ClientRectangle;
			rect.Inflate(-8, -8);
			string name = ElementName;
			if (name == null)
			{
				int n = sampleColors.Length;
				for (int i = 0; i < n; i++)
				{
					RectangleF bar = new RectangleF(rect.Left + i * rect.Width / (float)n, rect.Top, rect.Width / (float)n - 4, rect.Height);
					engine.DrawColorRectangle(e.Graphics, sampleColors[i], bar, 1, 1, true);
				}
				return;
			}
			StyleLookupEventArgs info = new StyleLookupEventArgs(name);
			info.Color = Color.Gray;
			info.Font = Font;
			if (SampleInfo != null)
				SampleInfo(this, info);
			if (painter.IsText)
				engine.DrawElementText(e.Graphics, "Text", info.Font, info.Color, rect, name);
			else
				engine.DrawElementBackground(e.Graphics, info.Color, rect, name);
		}
	
		/// <summary>
		/// The painter as the grid shows it: with the settings its converter lists, which are
		/// hidden from ordinary property grids.
		/// </summary>
		private class PainterView : CustomTypeDescriptor, ITypeDescriptorContext
		{
			private SmartPainter painter;

			internal PainterView(SmartPainter painter)
				: base(TypeDescriptor.GetProvider(painter).GetTypeDescriptor(painter))
			{
				this.painter = painter;
			}

			public override PropertyDescriptorCollection GetProperties()
			{
				return GetProperties(null);
			}

			/// <summary>
			/// The settings the painter's converter lists, marked browsable.
			/// </summary>
			public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				PropertyDescriptorCollection settings = TypeDescriptor.GetConverter(painter).GetProperties(this, painter, attributes);
				PropertyDescriptor[] shown = new PropertyDescriptor[settings.Count];
				for (int i = 0; i < shown.Length; i++)
					shown[i] = TypeDescriptor.CreateProperty(typeof(SmartPainter), settings[i], BrowsableAttribute.Yes);
				return new PropertyDescriptorCollection(shown);
			}

			public override object GetPropertyOwner(PropertyDescriptor property)
			{
				return painter;
			}

			public object Instance
			{
				get { return painter; }
			}

			public IContainer Container
			{
				get { return null; }
			}

			public PropertyDescriptor PropertyDescriptor
			{
				get { return null; }
			}

			public object GetService(Type serviceType)
			{
				return null;
			}

			public void OnComponentChanged()
			{
			}

			public bool OnComponentChanging()
			{
				return true;
			}
		}
	}
}
