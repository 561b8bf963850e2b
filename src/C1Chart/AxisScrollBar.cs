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
	using C1.Win.XpThemes;

	/// <summary>
	/// A scroll bar drawn beside its axis. The axis shows the share Scale of the range Min..Max,
	/// starting at the position Value (0 at the start of the range, 1 at its end); dragging the
	/// thumb, clicking the arrows or the track, or the scroll keys move that window.
	/// </summary>
	[TypeConverter(typeof(c1ChartTypeConverter))]
	public class AxisScrollBar
	{
		bool visible;
		double min;
		double max;
		double scale = 1;
		double value;
		int size = 17;
		StringAlignment alignment = StringAlignment.Center;
		ScrollKeyEnum scrollKeys = ScrollKeyEnum.None;
		bool rangeFromAxis;
		ChartAxis axis;
		C1Chart parent;
		Rectangle bounds = Rectangle.Empty;
		int dragOffset = -1;
		ScrollBarThemeRenderer themeRenderer;

		/// <summary>
		/// True when the bar is drawn vertically, beside an East or West axis.
		/// </summary>
		internal bool isVertical;

		#region public properties

		/// <summary>
		/// Gets or sets whether the scroll bar is shown beside its axis.
		/// </summary>
		[DefaultValue(false)]
		[LocalizationText("Gets or sets whether the scroll bar is shown.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (this.visible != value)
				{
					this.visible = value;
					// A range the bar took from the axis is given back when the bar is hidden.
					if (!value && this.rangeFromAxis && this.axis != null)
					{
						this.axis.SetRangeInternal(this.min, this.max);
						this.min = this.max = 0;
						this.rangeFromAxis = false;
						this.axis.SetAutoMinimum(true);
						this.axis.SetAutoMaximum(true);
					}
					if (value)
						this.ApplyToAxis(true);
					else
						this.NotifyAxis();
				}
			}
		}

		/// <summary>
		/// Gets or sets the start of the scrolled range. While Min equals Max the bar scrolls the
		/// range the axis has when the bar is first applied.
		/// </summary>
		[DefaultValue(0.0)]
		[LocalizationText("Gets or sets the minimum of the scrolled range.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public double Min
		{
			get { return this.min; }
			set
			{
				this.min = value;
				this.rangeFromAxis = false;
				this.ApplyToAxis(true);
			}
		}

		/// <summary>
		/// Gets or sets the end of the scrolled range.
		/// </summary>
		[DefaultValue(0.0)]
		[LocalizationText("Gets or sets the maximum of the scrolled range.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public double Max
		{
			get { return this.max; }
			set
			{
				this.max = value;
				this.rangeFromAxis = false;
				this.ApplyToAxis(true);
			}
		}

		/// <summary>
		/// Gets or sets the share of the range Min..Max the axis shows, greater than 0 and at most
		/// 1.
		/// </summary>
		[DefaultValue(1.0)]
		[LocalizationText("Gets or sets the share of the scrolled range the axis shows.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public double Scale
		{
			get { return this.scale; }
			set
			{
				if (value > 0 && value <= 1 && value != this.scale)
				{
					this.scale = value;
					this.ApplyToAxis(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the scroll position, from 0 (the window at Min) to 1 (the window at Max).
		/// </summary>
		[DefaultValue(0.0)]
		[LocalizationText("Gets or sets the scroll position, from 0 to 1.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public double Value
		{
			get { return this.value; }
			set
			{
				// NaN and infinities (a window as wide as the range) leave the position as it is.
				if (double.IsNaN(value) || double.IsInfinity(value))
					return;
				value = Math.Max(0, Math.Min(1, value));
				if (value != this.value)
				{
					this.value = value;
					this.ApplyToAxis(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the thickness of the bar in pixels.
		/// </summary>
		[DefaultValue(17)]
		[LocalizationText("Gets or sets the thickness of the scroll bar in pixels.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Size
		{
			get { return this.size; }
			set
			{
				if (value > 0 && value != this.size)
				{
					this.size = value;
					this.NotifyAxis();
				}
			}
		}

		/// <summary>
		/// Gets or sets where the bar lies in the axis area: Near next to the plot, Center between
		/// the annotation and the title, Far at the outer edge.
		/// </summary>
		[DefaultValue(StringAlignment.Center)]
		[LocalizationText("Gets or sets where the scroll bar lies in the axis area.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public StringAlignment Alignment
		{
			get { return this.alignment; }
			set
			{
				if (value != this.alignment)
				{
					this.alignment = value;
					this.NotifyAxis();
				}
			}
		}

		/// <summary>
		/// Gets or sets the keys that scroll the axis while the chart has the focus.
		/// </summary>
		[DefaultValue(ScrollKeyEnum.None)]
		[LocalizationText("Gets or sets the keys that scroll the axis.")]
		public ScrollKeyEnum ScrollKeys
		{
			get { return this.scrollKeys; }
			set { this.scrollKeys = value; }
		}

		#endregion

		#region internal members

		/// <summary>
		/// True when the bar is shown and scrolls: visible, on a linear axis.
		/// </summary>
		internal bool IsVisible
		{
			get { return this.visible && this.axis != null && !this.axis.GetLogScale(); }
		}

		internal ChartAxis Axis
		{
			get { return this.axis; }
			set { this.axis = value; }
		}

		/// <summary>
		/// The chart the bar draws on; the bar follows that chart's mouse and key events.
		/// </summary>
		internal C1Chart Parent
		{
			get { return this.parent; }
			set
			{
				if (this.parent == value)
					return;
				if (this.parent != null)
				{
					this.parent.MouseDown -= new MouseEventHandler(this.OnMouseDown);
					this.parent.MouseMove -= new MouseEventHandler(this.OnMouseMove);
					this.parent.MouseUp -= new MouseEventHandler(this.OnMouseUp);
					this.parent.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
					this.parent.KeyDown -= new KeyEventHandler(this.OnKeyDown);
					this.parent.NotifyReset -= new EventHandler(this.OnChartReset);
				}
				this.parent = value;
				if (this.parent != null)
				{
					this.parent.MouseDown += new MouseEventHandler(this.OnMouseDown);
					this.parent.MouseMove += new MouseEventHandler(this.OnMouseMove);
					this.parent.MouseUp += new MouseEventHandler(this.OnMouseUp);
					this.parent.PreviewKeyDown += new PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
					this.parent.KeyDown += new KeyEventHandler(this.OnKeyDown);
					this.parent.NotifyReset += new EventHandler(this.OnChartReset);
				}
			}
		}

		/// <summary>
		/// Sets the axis to the window the bar shows; with notify the chart is told to redraw.
		/// </summary>
		internal void ApplyToAxis(bool notify)
		{
			if (this.axis == null || !this.IsVisible)
				return;

			// A bar without a range of its own takes the axis's range at the first layout, once
			// the axis has computed it; before that a change only asks for a new layout.
			if (this.min == this.max)
			{
				if (notify)
				{
					this.NotifyAxis();
					return;
				}
				this.min = this.axis.GetMinimum();
				this.max = this.axis.GetMaximum();
				this.rangeFromAxis = true;
			}

			double span = this.max - this.min;
			double start = this.min + this.value * span * (1 - this.scale);
			this.axis.SetRangeInternal(start, start + span * this.scale);
			this.axis.ComputeRange((Graphics)null);
			if (notify)
				this.axis.NotifyChanges();
		}

		/// <summary>
		/// Sets the rectangle the bar is drawn in.
		/// </summary>
		internal void SetBounds(Rectangle rect)
		{
			this.bounds = rect;
		}

		/// <summary>
		/// Draws the bar: arrow buttons at both ends, the track and the thumb.
		/// </summary>
		internal void Draw(Graphics g)
		{
			if (this.bounds.Width <= 0 || this.bounds.Height <= 0)
				return;

			Rectangle first, second, track, thumb;
			this.GetParts(out first, out second, out track, out thumb);
			Orientation orientation = this.isVertical ? Orientation.Vertical : Orientation.Horizontal;

			if (this.IsThemed())
			{
				if (this.themeRenderer == null)
					this.themeRenderer = new ScrollBarThemeRenderer(this.parent);
				this.themeRenderer.DrawTrack(g, track, orientation, ScrollBarPart.Normal, false);
				this.themeRenderer.DrawScrollBarPart(g, first, orientation, ScrollBarPart.Normal, false);
				// The last argument picks the down/right arrow of the theme.
				this.themeRenderer.DrawScrollBarPart(g, second, orientation, ScrollBarPart.Normal, true);
				this.themeRenderer.DrawThumbButton(g, thumb, orientation, ScrollBarPart.Normal);
				return;
			}

			using (Brush brush = new HatchBrush(HatchStyle.Percent50, SystemColors.ControlLightLight, SystemColors.Control))
			{
				g.FillRectangle(brush, track);
			}
			ControlPaint.DrawScrollButton(g, first, this.isVertical ? ScrollButton.Up : ScrollButton.Left, ButtonState.Normal);
			ControlPaint.DrawScrollButton(g, second, this.isVertical ? ScrollButton.Down : ScrollButton.Right, ButtonState.Normal);
			if (thumb.Width > 0 && thumb.Height > 0)
				ControlPaint.DrawButton(g, thumb, ButtonState.Normal);
		}

		/// <summary>
		/// True when every setting has its default value, so the bar need not be serialized.
		/// </summary>
		internal bool IsDefault()
		{
			return !this.visible && this.min == this.max && this.scale == 1 && this.value == 0 &&
				this.size == 17 && this.alignment == StringAlignment.Center && this.scrollKeys == ScrollKeyEnum.None;
		}

		/// <summary>
		/// Attaches the bar, taken over from another axis, to its new axis's chart.
		/// </summary>
		internal void AttachToAxisChart()
		{
			if (this.axis != null)
				this.Parent = this.axis.GetChart();
		}

		/// <summary>
		/// Puts every setting back to its default.
		/// </summary>
		internal void Reset()
		{
			this.visible = false;
			this.min = this.max = this.value = 0;
			this.scale = 1;
			this.size = 17;
			this.alignment = StringAlignment.Center;
			this.scrollKeys = ScrollKeyEnum.None;
			this.rangeFromAxis = false;
		}

		#endregion

		#region geometry

		/// <summary>
		/// True when a larger Value moves the thumb toward larger pixel coordinates: rightward on
		/// a horizontal bar, downward on a vertical bar of a reversed axis.
		/// </summary>
		bool Forward()
		{
			bool reversed = this.axis != null && this.axis.IsReversed();
			return this.isVertical ? reversed : !reversed;
		}

		/// <summary>
		/// Splits the bar into its two arrow buttons (first at the low pixel end), its track
		/// between them and the thumb on the track.
		/// </summary>
		void GetParts(out Rectangle first, out Rectangle second, out Rectangle track, out Rectangle thumb)
		{
			Rectangle r = this.bounds;
			int length = this.isVertical ? r.Height : r.Width;
			int button = Math.Min(this.isVertical ? r.Width : r.Height, length / 3);
			int trackLength = length - 2 * button;
			int thumbLength = Math.Max(Math.Min(8, trackLength), (int)Math.Round(trackLength * this.scale));
			int pos = (int)Math.Round((trackLength - thumbLength) * this.value);
			if (!this.Forward())
				pos = trackLength - thumbLength - pos;

			if (this.isVertical)
			{
				first = new Rectangle(r.X, r.Y, r.Width, button);
				second = new Rectangle(r.X, r.Bottom - button, r.Width, button);
				track = new Rectangle(r.X, r.Y + button, r.Width, trackLength);
				thumb = new Rectangle(r.X, track.Y + pos, r.Width, thumbLength);
			}
			else
			{
				first = new Rectangle(r.X, r.Y, button, r.Height);
				second = new Rectangle(r.Right - button, r.Y, button, r.Height);
				track = new Rectangle(r.X + button, r.Y, trackLength, r.Height);
				thumb = new Rectangle(track.X + pos, r.Y, thumbLength, r.Height);
			}
		}

		/// <summary>
		/// True where the XP theme DLL is present and themes are on; under Mono the DLL is absent
		/// and the bar is drawn with ControlPaint.
		/// </summary>
		bool IsThemed()
		{
			try
			{
				return this.parent != null && ScrollBarThemeRenderer.IsThemeEnabled;
			}
			catch (TypeInitializationException)
			{
				return false;
			}
		}

		/// <summary>
		/// The Value change that moves the window by a tenth of its width.
		/// </summary>
		double SmallChange()
		{
			return this.scale < 1 ? this.scale / 10 / (1 - this.scale) : 0;
		}

		/// <summary>
		/// The Value change that moves the window by its whole width.
		/// </summary>
		double LargeChange()
		{
			return this.scale < 1 ? this.scale / (1 - this.scale) : 0;
		}

		/// <summary>
		/// Moves the window by delta in Value units toward the low pixel end when towardLowEnd is set.
		/// </summary>
		void Step(double delta, bool towardLowEnd)
		{
			if (towardLowEnd == this.Forward())
				delta = -delta;
			this.Value = this.value + delta;
		}

		#endregion

		#region mouse and keys

		/// <summary>
		/// Stops following a chart that was reset or disposed.
		/// </summary>
		void OnChartReset(object sender, EventArgs e)
		{
			this.Parent = null;
		}

		void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (!this.IsVisible || e.Button != MouseButtons.Left || !this.bounds.Contains(e.X, e.Y))
				return;

			Rectangle first, second, track, thumb;
			this.GetParts(out first, out second, out track, out thumb);
			int p = this.isVertical ? e.Y : e.X;

			if (first.Contains(e.X, e.Y))
				this.Step(this.SmallChange(), true);
			else if (second.Contains(e.X, e.Y))
				this.Step(this.SmallChange(), false);
			else if (thumb.Contains(e.X, e.Y))
				this.dragOffset = p - (this.isVertical ? thumb.Y : thumb.X);
			else if (track.Contains(e.X, e.Y))
				this.Step(this.LargeChange(), p < (this.isVertical ? thumb.Y : thumb.X));
		}

		void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (this.dragOffset < 0)
				return;

			Rectangle first, second, track, thumb;
			this.GetParts(out first, out second, out track, out thumb);
			int room = this.isVertical ? track.Height - thumb.Height : track.Width - thumb.Width;
			if (room <= 0)
				return;

			int pos = (this.isVertical ? e.Y - track.Y : e.X - track.X) - this.dragOffset;
			double v = (double)pos / room;
			this.Value = this.Forward() ? v : 1 - v;
		}

		void OnMouseUp(object sender, MouseEventArgs e)
		{
			this.dragOffset = -1;
		}

		/// <summary>
		/// Lets the arrow keys reach KeyDown instead of moving the focus, when they scroll.
		/// </summary>
		void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (this.IsScrollKey(e.KeyCode))
				e.IsInputKey = true;
		}

		void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (!this.IsScrollKey(e.KeyCode))
				return;

			switch (e.KeyCode)
			{
				case Keys.Left:
				case Keys.Up:
					this.Step(this.SmallChange(), true);
					break;
				case Keys.Right:
				case Keys.Down:
					this.Step(this.SmallChange(), false);
					break;
				case Keys.PageUp:
					this.Value = this.value + this.LargeChange();
					break;
				case Keys.PageDown:
					this.Value = this.value - this.LargeChange();
					break;
				case Keys.Home:
					this.Value = 0;
					break;
				case Keys.End:
					this.Value = 1;
					break;
			}
			e.Handled = true;
		}

		/// <summary>
		/// True when key is one of the keys ScrollKeys names for this bar: Left/Right on a
		/// horizontal bar and Up/Down on a vertical one for Arrows.
		/// </summary>
		bool IsScrollKey(Keys key)
		{
			if (this.axis == null || !this.axis.HasScrollKeys())
				return false;

			switch (key)
			{
				case Keys.Left:
				case Keys.Right:
					return !this.isVertical && (this.scrollKeys & ScrollKeyEnum.Arrows) != 0;
				case Keys.Up:
				case Keys.Down:
					return this.isVertical && (this.scrollKeys & ScrollKeyEnum.Arrows) != 0;
				case Keys.PageUp:
				case Keys.PageDown:
					return (this.scrollKeys & ScrollKeyEnum.PageKeys) != 0;
				case Keys.Home:
				case Keys.End:
					return (this.scrollKeys & ScrollKeyEnum.HomeEnd) != 0;
			}
			return false;
		}

		void NotifyAxis()
		{
			if (this.axis != null)
				this.axis.NotifyChanges();
		}

		#endregion
	}
}
