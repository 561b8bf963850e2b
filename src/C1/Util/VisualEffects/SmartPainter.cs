/*
 * Exposes visual-effect settings for either the engine's global values or one named element's
 * custom preset, and picks the target on each access. PresetName selects the element. When the
 * engine has a preset under that name whose Values array is set, every property reads and writes a
 * slot of that array through GetPropertyIndex; otherwise it forwards to the matching property of
 * Core. On the preset path, setters clamp the ranged values with Limit, and every setter raises
 * Changed afterwards. The nested TypeConverter builds a filtered property list for a property
 * grid, dropping settings the current shape, gradient or scale mode make irrelevant and any names
 * FilterProperties handlers list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

namespace C1.Util.VisualEffects
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	[TypeConverter(typeof(SmartPainter.TypeConverter))]
	public class SmartPainter
	{
		/// <summary>
		/// Raised by every property setter after the value is stored, on either path, with this
		/// painter as sender.
		/// </summary>
		internal event EventHandler Changed;
		/// <summary>
		/// The engine that holds the global values and the per-element presets. The property
		/// getters and setters use it without a null check, while the preset and element helpers
		/// return quietly when it is null.
		/// </summary>
		internal EffectsEngine Core;
		/// <summary>
		/// Lets the owner name extra properties to hide; the TypeConverter raises it each time it
		/// builds the property list.
		/// </summary>
		internal event FilterPropertiesEventHandler FilterProperties;
		/// <summary>
		/// Name of the element whose custom preset the properties target; while it is null every
		/// property goes to Core.
		/// </summary>
		string presetName;
		bool isText;

		protected void OnChanged(object sender, EventArgs e)
		{
			if (Changed != null)
				Changed(sender, e);
		}

		internal void RaiseFilterProperties(object sender, FilterPropertiesEventArgs e)
		{
			if (FilterProperties != null)
				FilterProperties(sender, e);
		}

		internal SmartPainter(EffectsEngine e)
		{
			Core = e; 
		}

		#region internal
		internal string PresetName
		{
			get { return presetName; }
			set
			{
				// Switching to a different name clears IsText; assigning the same name again
				// leaves IsText as it was.
				if (presetName != value)
				{
					isText = false;
					presetName = value;
				}
			}
		}
		internal bool IsText
		{
			get { return isText; }
			set
			{
				isText = value;
			}
		}
		/// <summary>
		/// True only when the engine has a preset under presetName and that preset carries its own
		/// Values. An element whose Values were cleared by Reset falls back to the global Core
		/// settings.
		/// </summary>
		bool IsCustomPreset
		{
			get
			{
				if (presetName != null)
				{
					PaintPreset e = Core.GetPreset(presetName);
					if (e != null && e.Values != null)
						return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Maps a property name, or its prefixed alias, to a slot from 0 to 19, so "LightSize" and
		/// "Size" both give 2 and "ShadowOffset" and "Offset" both give 17. An unrecognized name,
		/// null included, throws ArgumentException.
		/// </summary>
		internal static int GetPropertyIndex(string name)
		{
			switch (name)
			{
				case "Angle": 
					return 0;
				case "LightScale":
				case "Scale":
					return 1;
				case "LightSize":
				case "Size":
					return 2;
				case "LightFocus":
				case "Focus":
					return 3;
				case "LightShift":
				case "Shift":
					return 4;
				case "LightIntensity":
				case "Intensity":
					return 5;
				case "LightShape":
				case "Shape":
					return 6;
				case "LightGradient":
				case "Gradient":
					return 7;
				case "EdgeWidth":
				case "Width":
					return 8;
				case "Enabled": 
					return 9;
				case "GroupElements": 
					return 10; 
				case "Scalable":
					return 11; 
				case "ScaleEffect":
					return 12; 
				case "Brightness":
					return 13; 
				case "Saturation":
					return 14; 
				case "HueShift":
					return 15; 
				case "SoftShadow":
				case "Soft":
					return 16; 
				case "ShadowOffset":
				case "Offset":
					return 17; 
				case "ShadowTransparency":
				case "Transparency":
					return 18; 
				case "Rounding":
				case "EdgeRounding":
					return 19;
			}
			throw new ArgumentException();
		}
		/// <summary>
		/// Reads one slot of the named element's preset, or returns 0 when Core is null or no
		/// preset has that name. The preset's Values must be set; the property getters guarantee
		/// this by checking IsCustomPreset first.
		/// </summary>
		internal float GetPresetValue(string name, string parameter)
		{
			if (Core != null)
			{
				PaintPreset e = Core.GetPreset(name);
				if (e != null)
				{
					int n = GetPropertyIndex(parameter);
					if (n >= 0)
						return e.Values[n];
				}
			}
			return 0.0f;
		}	 
		/// <summary>
		/// Writes one slot of the named element's preset without clamping and without calling
		/// Core.Update. The property setters clamp before calling this and raise Changed
		/// themselves.
		/// </summary>
		internal void SetPresetValue(string name, string parameter, float val)
		{
			if (Core != null)
			{
				PaintPreset e = Core.GetPreset(name);
				if (e != null)
				{
					int n = GetPropertyIndex(parameter);
					if (n >= 0)
						e.Values[n] = val;
					// The Values getter writes the element's own flag back into its slot.
					if (parameter == "Enabled")
						e.Enabled = val != 0.0f;
				}
			}
		}
		#endregion

		#region base
		/// <summary>
		/// Gets or sets a value indicating whether the visual effects are enabled or disabled.
		/// </summary>
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Enables SmartPainter.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Enabled
		{
			get
			{
				// Any nonzero slot counts as enabled, so a stored 0.5 reads as true.
				if (IsCustomPreset)
					return GetPresetValue(presetName, "Enabled") != 0.0f;
				return Core.Enabled;
			}
			set
			{
				// On the preset path, booleans are stored as 1 or 0 in the float slot.
				if (IsCustomPreset)
					SetPresetValue(presetName, "Enabled", value ? 1.0f : 0.0f);
				else
					Core.Enabled = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("1. Global")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets a value indicating whether the size of elements depends on control size.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[RefreshProperties(RefreshProperties.All)]
		public bool Scalable
		{
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "Scalable") != 0.0f;
				return Core.Scalable;
			}
			set
			{
				if (IsCustomPreset)
					SetPresetValue(presetName, "Scalable", value ? 1.0f : 0.0f);
				else
					Core.Scalable = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("1. Global")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets a scale factor which is used to scale elements when Scalable property is true.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Editor(typeof(TrackBarValueEditor), typeof(UITypeEditor))]
		public float ScaleEffect
		{
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "ScaleEffect");
				return Core.ScaleEffect;
			}
			set
			{
				// Only the preset path is clamped, here to 0..1, so 1.4 is stored as 1; Core
				// receives the raw value.
				if (IsCustomPreset)
					SetPresetValue (presetName, "ScaleEffect", Limit(value, 0, 1));
				else
					Core.ScaleEffect = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("1. Global")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets a value indicating whether the graphic elements can be grouped when rendering.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GroupElements
		{
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "GroupElements") != 0.0f;
				return Core.GroupElements;
			}
			set
			{
				if (IsCustomPreset)
					SetPresetValue (presetName, "GroupElements", value ? 1.0f : 0.0f);
				else
					Core.GroupElements = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region light
		[Category("3. Light")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the angle which is used during rendering.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[BoolSetting(false)]
		[Editor(typeof(TrackBarValueEditor), typeof(UITypeEditor))]
		[ValueRange(-180, 180)]
		public float Angle
		{ 
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "Angle");
				return Core.Angle;
			}
			set
			{
				// On the preset path the angle is clamped to -180..180, so 200 is stored as 180.
				if (IsCustomPreset)
					SetPresetValue(presetName, "Angle", Limit(value, -180, 180)); 
				else
					Core.Angle = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("3. Light")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the light intensity.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Editor(typeof(TrackBarValueEditor), typeof(UITypeEditor))]
		public float Intensity 
		{
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "Intensity");
				return Core.Intensity;
			}
			set
			{
				if (IsCustomPreset)
					SetPresetValue(presetName, "Intensity", Limit(value, 0, 1));
				else
					Core.Intensity = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("3. Light")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the light shape.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[RefreshProperties(RefreshProperties.All)]
		public LightShape Shape
		{
			get
			{
				// The float slot is truncated to int before the enum cast, so a stored 2.0 maps to
				// the member whose value is 2.
				if (IsCustomPreset)
					return (LightShape)(int)GetPresetValue(presetName, "Shape");
				return Core.Shape;
			}
			set
			{
				if (IsCustomPreset)
					SetPresetValue(presetName, "Shape", (float)value);
				else
					Core.Shape = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("3. Light")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the light scale. When scale is less than one the light pattern is repeated through the element.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Editor(typeof(TrackBarValueEditor), typeof(UITypeEditor))]
		[ValueRange(0.1, 1.0)]
		public float Scale
		{
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "Scale");
				return Core.Scale;
			}
			set
			{
				// The lower bound here is 0.1 rather than 0, matching the ValueRange attribute;
				// 0.05 is stored as 0.1.
				if (IsCustomPreset)
					SetPresetValue(presetName, "Scale", Limit(value, 0.1f, 1));
				else
					Core.Scale = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("3. Light")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the position of light focus.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Editor(typeof(TrackBarValueEditor), typeof(UITypeEditor))]
		public float Focus
		{
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "Focus");
				return Core.Focus;
			}
			set
			{
				if (IsCustomPreset)
					SetPresetValue(presetName, "Focus", Limit(value, 0, 1));
				else
					Core.Focus = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("3. Light")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the light shift.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Editor(typeof(TrackBarValueEditor), typeof(UITypeEditor))]
		public float Shift
		{
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "Shift");
				return Core.Shift;
			}
			set
			{
				if (IsCustomPreset)
					SetPresetValue(presetName, "Shift", Limit(value, 0, 1));
				else
				Core.Shift = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("3. Light")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the size of light spot.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Editor(typeof(TrackBarValueEditor), typeof(UITypeEditor))]
		public float Size
		{
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "Size");
				return Core.Size;
			}
			set
			{
				if (IsCustomPreset)
					SetPresetValue(presetName, "Size", Limit(value, 0, 1));
				else
					Core.Size = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("3. Light")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the type of light gradient.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[RefreshProperties(RefreshProperties.All)]
		public LightGradient Gradient
		{
			get
			{
				if (IsCustomPreset)
					return (LightGradient)(int)GetPresetValue(presetName, "Gradient");
				return Core.Gradient;
			}
			set
			{
				if (IsCustomPreset)
					SetPresetValue(presetName, "Gradient", (float)value);
				else
					Core.Gradient = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region edge
		[Category("2. Edge")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the width of element edge. When Scalable property is true it is measured in relative units, otherwise - in pixels.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Editor(typeof(TrackBarValueEditor), typeof(UITypeEditor))]
		[ValueRange(0.0, 2.0)]
		public float Width
		{
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "Width");
				return Core.Width;
			}
			set
			{
				// Clamped to 0..2 on the preset path, the same range the ValueRange attribute
				// declares.
				if (IsCustomPreset)
					SetPresetValue(presetName, "Width", Limit(value, 0, 2));
				else
					Core.Width = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("2. Edge")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the radius rounding for rectangular elements. When Scalable property is true it is measured in relative units, otherwise - in pixels.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Editor(typeof(TrackBarValueEditor), typeof(UITypeEditor))]
		[ValueRange(0.0, 5.0)]
		public float Rounding
		{
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "Rounding");
				return Core.Rounding;
			}
			set
			{
				if (IsCustomPreset)
					SetPresetValue(presetName, "Rounding", Limit(value, 0, 5));
				else
				Core.Rounding = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region shadow
		[Category("4. Shadow")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the shadow offset.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Editor(typeof(TrackBarValueEditor), typeof(UITypeEditor))]
		[ValueRange(0.0, 5.0)]
		public float Offset
		{
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "Offset");
				return Core.Offset;
			}
			set
			{
				if (IsCustomPreset)
					SetPresetValue(presetName, "Offset", Limit(value, 0, 5));
				else
					Core.Offset = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("4. Shadow")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets the shadow transparency.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Editor(typeof(TrackBarValueEditor), typeof(UITypeEditor))]
		[ValueRange(0, 255)]
		[BoolSetting(false)]
		public int Transparency
		{
			get
			{
				if (IsCustomPreset)
					return (int)GetPresetValue(presetName, "Transparency");
				return Core.Transparency;
			}
			set
			{
				// The int is clamped as a float, so 300 becomes 255, and the getter truncates the
				// slot back to int.
				if (IsCustomPreset)
					SetPresetValue(presetName, "Transparency", Limit(value, 0, 255));
				else
					Core.Transparency = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[Category("4. Shadow")]
		[Browsable(false)]
		[C1.Util.Localization.LocalizationText("Gets or sets a value indicating whether the shadow has soft shape.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Soft
		{
			get
			{
				if (IsCustomPreset)
					return GetPresetValue(presetName, "Soft") != 0.0f;
				return Core.Soft;
			}
			set
			{
				// The int 1 or 0 converts to float implicitly.
				if (IsCustomPreset)
					SetPresetValue(presetName, "Soft", value ? 1 : 0);
				else
					Core.Soft = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region hidden
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int Brightness
		{
			get
			{
				if (IsCustomPreset)
					return (int)GetPresetValue(presetName, "Brightness");
				return Core.Brightness;
			}
			set
			{
				// Unlike the ranged properties, these hidden color settings are stored without
				// clamping.
				if (IsCustomPreset)
					SetPresetValue(presetName, "Brightness", value);
				else
					Core.Brightness = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int Saturation
		{
			get
			{
				if (IsCustomPreset)
					return (int)GetPresetValue(presetName, "Saturation");
				return Core.Saturation;
			}
			set
			{
				if (IsCustomPreset)
					SetPresetValue(presetName, "Saturation", value);
				else
					Core.Saturation = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal int HueShift
		{
			get
			{
				if (IsCustomPreset)
					return (int)GetPresetValue(presetName, "HueShift");
				return Core.HueShift;
			}
			set
			{
				if (IsCustomPreset)
					SetPresetValue(presetName, "HueShift", value);
				else
				Core.HueShift = value;
				OnChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Clamps val to the closed range [min, max]. A NaN fails both comparisons and is returned
		/// unchanged.
		/// </summary>
		float Limit(float val, float min, float max)
		{
			if (val < min)
				return min;
			else if (val > max)
				return max;
			return val;
		}
		#endregion

		#region preset
		public int GetNumberOfPresets()
		{
			return EffectsEngine.GetNumberOfPresets();
		}
		/// <summary>
		/// Loads built-in preset nPreset into the named element without disturbing the global
		/// settings: the current global values are set aside, the engine loads the preset into its
		/// own values, those are copied to the element, and the saved values are put back. If no
		/// element has that name, the preset becomes the global setting. Core.Update runs last in
		/// both cases.
		/// </summary>
		public void LoadPreset(string elementName, int nPreset)
		{
			PaintPreset e = Core.GetPreset(elementName);
			if (e != null)
			{
				float[] cc = Core.Values;
				Core.LoadPreset(nPreset);
				// This copy must come before the restore on the next line; in the other order the
				// element would receive the old global values.
				e.Values = Core.Values;
				Core.Values = cc;
			}
			else
				Core.LoadPreset(nPreset);
			Core.Update();
		}
		/// <summary>
		/// Replaces the engine's settings from a string produced by SaveToString, then refreshes
		/// the engine.
		/// </summary>
		public void LoadFromString(string s)
		{
			Core.LoadFromString(s);
			Core.Update();
		}
		public string SaveToString()
		{
			return Core.SaveToString();
		}
		/// <summary>
		/// Sets value of the parameter with specified name.
		/// </summary>
		/// <param name="name">Name of the parameter.</param>
		/// <param name="val">New value.</param>
		internal void SetGlobalValue(string name, float val)
		{
			// SetElementValue writes to the global values whenever GetPreset returns no preset for
			// the given name.
			SetElementValue(null, name, val);
		}
		/// <summary>
		/// Sets value of the parameter with specified name.
		/// </summary>
		/// <param name="elementName">Name of the element. If null, applies to default element.</param>
		/// <param name="name">Name of the parameter.</param>
		/// <param name="val">New value.</param>
		internal void SetElementValue(string elementName, string name, float val)
		{
			// Unlike SetPresetValue, this creates a custom preset on demand, does not clamp, and
			// calls Core.Update after the write.
			if (Core != null)
			{
				int n = GetPropertyIndex(name);
				if (n >= 0)
				{
					PaintPreset e = Core.GetPreset(elementName); 
					if (e != null)
					{
						// An element without its own values first gets Core.Values assigned. That
						// makes IsCustomPreset true for it before the single slot is changed.
						if (e.Values == null)
							e.Values = Core.Values;
						e.Values[n] = val;
						// Keeps the element's Enabled flag in step with the slot, where nonzero
						// means enabled.
						if (name == "Enabled")
							e.Enabled = val != 0.0f;
					}
					else
					{
						// The array is written back through the Values setter, so the change
						// reaches Core whether or not the getter hands out the engine's own array.
						float[] cc = Core.Values;
						cc[n] = val;
						Core.Values = cc;
					}
					Core.Update();
				}
			}
		}
		/// <summary>
		/// Gets value of the parameter with specified name.
		/// </summary>
		/// <param name="val">Name of the parameter.</param>
		/// <returns>Current value of the parameter.</returns>
		internal float GetGlobalValue(string val)
		{
			return GetElementValue(null, val);
		}
		/// <summary>
		/// Gets value of the parameter with specified name.
		/// </summary>
		/// <param name="elementName">Name of the element. If null, applies to default element.</param>
		/// <param name="name">Name of the parameter.</param>
		/// <returns>Current value of the parameter.</returns>
		internal float GetElementValue(string elementName, string name)
		{
			// For a named element, Enabled comes from the element's flag and other names come from
			// the element's own values when it has them. Anything else comes from the global
			// values. An unknown name throws in GetPropertyIndex, and a null Core gives 0.
			if (Core != null)
			{
				int n = GetPropertyIndex(name);
				if (n >= 0)
				{
					PaintPreset e = Core.GetPreset(elementName); 
					if (e != null)
					{
						if (name == "Enabled")
							return e.Enabled ? 1 : 0;
						else
							if (e.Values != null)
							return e.Values[n]; 
					}
					// Reached when no preset matches and when an element has no own values, so an
					// element cleared by Reset reports the global setting.
					return Core.Values[n];
				}
			}
			return 0.0f;
		}
		/// <summary>
		/// Erases a custom preset for the specified element, so that the element now uses the same settings as the default element.
		/// </summary>
		/// <param name="elementName">Name of element where the custom preset will be erased. If "Default", the default settings are recovered.</param>
		public void Reset(string elementName)
		{ 
			// "Default" restores the engine's own defaults. Any other name drops that element's
			// custom preset, so the properties fall back to the global values. An unknown name
			// changes nothing, but Update still runs.
			if (Core != null)
			{
				if (elementName == "Default")
					Core.Reset();
				else
				{
					PaintPreset e = Core.GetPreset(elementName);
					if (e != null)
					{
						// Clearing Values is what makes IsCustomPreset false for this element.
						e.Enabled = false;
						e.Values = null;
					}
				}
				Core.Update();
			}
		}
		#endregion

		#region TypeConverter
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public class TypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns the painter's properties minus those the current settings make irrelevant,
			/// and minus any names that FilterProperties handlers list. Falls back to the base list
			/// unless the grid's instance is a SmartPainter and the value is a painter with an
			/// engine.
			/// </summary>
			public override System.ComponentModel.PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attrs)
			{
				if (context != null && context.Instance is SmartPainter)
				{
					SmartPainter e = value as SmartPainter;
					if (e != null && e.Core != null)
					{
						PropertyDescriptorCollection pc = TypeDescriptor.GetProperties(value);
						ArrayList s = new ArrayList();
						s.AddRange(pc);

						// Enabled is never shown in the grid.
						s.Remove(pc["Enabled"]);
						// Example: with Shape set to Edge the grid loses Size and Shift (not
						// Ellipse), Scale (not Point), and Gradient and Focus. With Shape set to
						// Ellipse and a Linear gradient it loses only Scale and Focus. Removing
						// Focus twice is harmless, because ArrayList.Remove ignores items it does
						// not hold.
						if (e.Shape != LightShape.Ellipse)
						{
							s.Remove(pc["Size"]);
							s.Remove(pc["Shift"]);
						}
						if (e.Shape != LightShape.Point)
							s.Remove(pc["Scale"]);
						if (e.Shape == LightShape.Edge)
						{
							s.Remove(pc["Gradient"]);
							s.Remove(pc["Focus"]);
						}
						if (e.Gradient == LightGradient.Linear)
							s.Remove(pc["Focus"]);
						if (!e.Scalable)
							s.Remove(pc["ScaleEffect"]);

						// Handlers fill HiddenProperties. A name that matches no property gives a
						// null lookup, and removing it leaves the list unchanged.
						FilterPropertiesEventArgs f = new FilterPropertiesEventArgs();
						e.RaiseFilterProperties(e, f);
						if (f.HiddenProperties != null)
						{
							for (int i = 0; i < f.HiddenProperties.Length; ++i)
								s.Remove(pc[f.HiddenProperties[i]]);
						}

						PropertyDescriptorCollection z = new PropertyDescriptorCollection((PropertyDescriptor[])s.ToArray(typeof(PropertyDescriptor)));
						return z;
					}
				}
				return base.GetProperties (context, value, attrs);
			}
			/// <summary>
			/// Tells the grid that this converter supplies sub-properties, so the painter appears
			/// as an expandable entry.
			/// </summary>
			public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
			{
				return true;
			}
		}
		#endregion
	}
}
