using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using C1.Util.Localization;
using C1.Util.Styles;

namespace C1.Win.C1ChartBase
{
	[
	Docking(DockingBehavior.Ask),
	DesignerSerializer(typeof(C1.Win.C1ChartBase.baseChartCodeDomSerializer), typeof(CodeDomSerializer))
	]
	abstract public class baseChart : UserControl, iChartRect, ISupportInitialize, IAssemblyProvider, IRuntimeSupport
	{
		protected internal baseChartStyle m_ctrlStyle;
		protected internal baseChartStyle m_headerStyle, m_footerStyle, m_legendStyle, m_areaStyle;
		protected internal baseChartTitle	m_header, m_footer;
		internal baseChartLegend			LegendPart;
		protected internal baseChartArea		m_chartarea;
		internal PlotCache	Printer;
		internal ChartXmlSerializer		PropertyBagSerializer;
		internal bool	Initializing=false;
		internal bool	Initialized=false;
		internal bool	AntiAliasRequested=false;
		protected internal bool	m_isWeb=false;

		internal bool GraphicsAntiAlias=false;
		internal bool TextAntiAlias=false;

		protected internal baseStyleContext m_styles = new baseStyleContext ();

		private Image		m_backgroundImage;
		private bool		m_deferBgImage;		// whether baseChart wished the BackgroundImage to be hidden

		protected bool		m_useDoubleBuffer = false;
		protected Bitmap	m_dblBuffer;

		internal int UpdateDepth;
		internal int m_editorsActive;
		internal bool isDeserializing;
		private bool m_deferStyleChange;

		/// <summary>
		/// Saves the chart to a string.
		/// </summary>
		public abstract string SaveChartToString();

		/// <summary>
		/// Loads the chart from a string.
		/// </summary>
		public abstract void LoadChartFromString(string str);

		private EventHandler notifyReset;
		internal event EventHandler NotifyReset
		{
			add { notifyReset += value; }
			remove{ notifyReset -= value; }
		}
		protected void OnReset()
		{
			if (notifyReset != null)
				notifyReset(this, EventArgs.Empty);
		}

		internal bool Dirty
		{
			get{ return m_dirty;}
			set{ m_dirty=value;}
		}
		protected bool m_dirty = true;
		/// <summary>
		/// Gets or sets a value indicating whether to use double buffer when 
		/// repainting the chart.
		/// </summary>
		[DefaultValue(false),
		LocalizationText("Gets or sets a value indicating whether to use double buffer when repainting the chart.")]
		public bool UseDoubleBuffer
		{
			get{ return m_useDoubleBuffer;}
			set
			{ 
				if (value != m_useDoubleBuffer)
				{
					m_useDoubleBuffer = value;
					// Double buffering is inverted on purpose: when the chart keeps its own bitmap
					// in m_dblBuffer, the framework's ControlStyles.DoubleBuffer is switched off
					// so the image is not buffered twice, and switched back on when this is turned
					// off.
					SetStyle(ControlStyles.DoubleBuffer, !value);
				}
			}
		}

		//
		// IncrementUpdateDepth()/DecrementUpdateAndInvalidate()/DecrementUpdate() support.
		// This allows chart to delay repaint while property changes.
		//
		internal void IncrementUpdateDepth()
		{
			UpdateDepth++;
		}

		internal void DecrementUpdateAndInvalidate()
		{
			DecrementUpdate(true);
		}

		internal void DecrementUpdate(bool doInvalidate)
		{
			// The depth never goes below zero, so an extra EndUpdate is harmless. The invalidate
			// happens only when the outermost EndUpdate brings the depth to 0; each BeginUpdate
			// must be paired with an EndUpdate or the chart stops repainting.
			if (UpdateDepth > 0) 
				UpdateDepth--;
			if (UpdateDepth == 0) 
			{
				if (doInvalidate)
					Invalidate();
			}

		}

		/// <summary>
		/// Notify chart about beginning update.  This will keep charting from
		/// repainting right away until EndUpdate is called.
		/// EndUpdate must always be called to resume repaint.
		/// </summary>
		public void BeginUpdate()
		{
			IncrementUpdateDepth();
		}
	
		/// <summary>
		/// Notify chart about ending update.  Chart will repaint itself if
		/// this is the last repaint delay (see BeginUpdate() for more details).
		/// </summary>
		public void EndUpdate()
		{
			DecrementUpdateAndInvalidate();
		}
		internal bool IsInit 
		{
			get { return Initializing; }
		}
		protected override CreateParams CreateParams 
		{
			get 
			{
				CreateParams p = base.CreateParams;
				// Remove the WS_EX_CONTROLPARENT extended window style
				p.ExStyle &= ~0x10000;

				return p;
			}
		}
		protected override void WndProc(ref Message m) 
		{
			// WM_SETFOCUS goes straight to the default window procedure, skipping the framework's
			// focus handling for this control.
			if (m.Msg == 7) // WM_SETFOCUS
			{
				DefWndProc(ref m);
				return ;
			}
			
			base.WndProc(ref m);
		}

		/// <summary>
		/// Initializes object and buffers.
		/// </summary>
		private void initObject() 
		{
			// These styles make the control paint itself entirely in WM_PAINT and allow a
			// transparent BackColor, which the rounded and non-opaque border handling relies on.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			Printer = new PlotCache (this, new PlotCache.PaintCallback (Draw));
			PropertyBagSerializer = new ChartXmlSerializer (this);

			initStyles ();

			// The header is always created with North placement and the footer with South. Their
			// hit test region codes 2 and 3 are set right after creation.
			m_header = createTitle(m_headerStyle, CompassEnum.North);
			m_header.m_gPointZ = 2;

			m_footer = createTitle(m_footerStyle, CompassEnum.South);
			m_footer.m_gPointZ = 3;

			// The control's colours and font are copied from m_ctrlStyle only when they differ, so
			// no style round trip runs during construction.
			if (ForeColor != this.Style.ForeColor) ForeColor = this.Style.ForeColor;
			if (BackColor != this.Style.BackColor) BackColor = this.Style.BackColor;
			if (!Font.Equals(this.Style.Font)) Font = this.Style.Font;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual baseChartTitle createTitle(baseChartStyle style, CompassEnum compass) 
		{
			return new baseChartTitle (style, this, compass);
		}

		internal baseChart():base()
		{
			initObject();
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected  baseChart(string info):base()
		{
			initObject();
		}

		#region RuntimeSupport

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual string GetRuntimeSupportInfo() 
		{
			return null;
		}

		string IRuntimeSupport.a() 
		{
			return GetRuntimeSupportInfo();
		}

		
		#endregion
		
		#region Assembly version support

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual Assembly GetCallingAssembly()
		{ 
			throw new Exception("GetCallingAssembly() must be overriden by the derived class");
		}

		Assembly IAssemblyProvider.a() 
		{
			return GetCallingAssembly();
		}

		#endregion

		internal bool AllowRepaint = true;
		public virtual void BeginInit()
		{
			Initializing=true;
		}
		public virtual void EndInit()
		{
			// The serialized property bag is applied before anti-aliasing, and only then is
			// Initializing cleared. Until then ChartChanged stays suppressed.
			if (PropertyBagSerializer!=null)
			{
				PropertyBagSerializer.ApplyDeferred();
			}
			// A UseAntiAlias value set during initialization is applied to both the text and
			// graphics settings here, when EndInit runs.
			if (AntiAliasRequested)
			{
				GraphicsAntiAlias=true;
				TextAntiAlias=true;
			}
			Initializing=false;
			Initialized=true;
		}
		public new void Dispose()
		{
			if (m_header != null) m_header.Dispose();
			if (m_footer != null) m_footer.Dispose();
			if ( m_dblBuffer != null ) m_dblBuffer.Dispose();

			base.Dispose();
		}

		public virtual void Reset()
		{
			// clear the background image
			BackgroundImage = null;

			m_styles.Clear();

			// The header and footer are dropped without Dispose and rebuilt by initObject along
			// with all styles. Because of that, Empty colours and a null font are assigned
			// afterwards, and those then flow into the new control style.
			m_header = null;
			m_footer = null;

			GraphicsAntiAlias = false;
			TextAntiAlias = false;
			initObject();

			BackColor = Color.Empty;
			ForeColor = Color.Empty;
			Font = null;

			// internal event here
			OnReset();
		}

		internal C1.Util.Styles.Style AddNamedStyle(string name)
		{
			return m_styles.AddStyle(name);
		}

		internal C1.Util.Styles.Style AddStyleWithBase(string name, string baseName)
		{
			return m_styles.AddStyle(name, baseName);
		}

		internal C1.Util.Styles.Style AddStyleFromChartStyle(string name, baseChartStyle baseStyle)
		{
			return m_styles.AddStyle(name, baseStyle.utilStyle());
		}

		internal baseChartStyle CreateChartStyle(string name)
		{
			return new baseChartStyle(this.AddStyleFromChartStyle(name, this.m_ctrlStyle));
		}

		internal static string GetControlStyleName()
		{
			return "Control";
		}

		[ChartMarker,
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)]
		public virtual string PropBag
		{
			get{
				if (PropertyBagSerializer!=null)
				{return PropertyBagSerializer.SaveToString();}                        
				return "";
			}
			set{
				if (PropertyBagSerializer!=null)
				{PropertyBagSerializer.LoadFromString(value);}
			}
		}

		/// <summary>
		/// Invalidates the control and causes a paint 
		/// message to be sent to the control.
		/// </summary>
		new public void Invalidate()
		{
			// While an update is pending, both the repaint request and ChartChanged are dropped
			// rather than queued; the final DecrementUpdate(true) issues the single Invalidate
			// that catches up.
			if (UpdateDepth == 0) 
			{
				if (AllowRepaint) 
				base.Invalidate();

				// internal event here
				OnChartChanged();
			}
		}

		/// <summary>
		/// Invalidates the specified Rectangle.
		/// Also causes a paint message to be sent 
		/// to the control. 
		/// </summary>
		new public void Invalidate(Rectangle r)
		{
			if (UpdateDepth == 0) 
			{
				
				if (AllowRepaint) base.Invalidate(r);

				// internal event here
				OnChartChanged();

			}
		}

		new public Point Location
		{
			get { return base.Location; }
			set { base.Location = value;}
		}
		
		new public Size Size
		{
			get { return base.Size; }
			set { 
				base.Size = value;
				// m_styles.m_limits follows sizes set through this property only. Resizing through
				// Bounds, docking or the base class does not update it.
				m_styles.m_limits = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the text associated with the control.
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value;}
		}
		
		new public bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value;}
		}
		
		/// <summary>
		/// Initializes styles.
		/// </summary>
		void initStyles() 
		{
			C1.Util.Styles.Style aStyle = m_styles.GetBaseStyle ();
			aStyle.SetAttribute (StyleAttributesEnum.AlignVert, AlignVertEnum.Center);
			aStyle.SetAttribute (StyleAttributesEnum.AlignHorz, AlignHorzEnum.Center);
			aStyle.SetAttribute (StyleAttributesEnum.AlignImage, AlignImageEnum.Center);

			// The "Control" style is the base for every other named style and is the only one
			// whose changes are forwarded to the control. Header, Footer, Legend and Area are
			// created from it by CreateChartStyle.
			m_ctrlStyle = new baseChartStyle(AddNamedStyle(GetControlStyleName()));
			m_ctrlStyle.BackColor = SystemColors.Control;
			m_ctrlStyle.ForeColor = SystemColors.ControlText; 
			m_ctrlStyle.setAsDefaultStyle();
			
			// store my style
			m_ctrlStyle.StyleChanged += new baseChartStyleEventHandler(OnStyleChanged);

			// title & footer/header
			m_headerStyle = CreateChartStyle( "Header");
			m_footerStyle = CreateChartStyle( "Footer");

			m_legendStyle = CreateChartStyle("Legend");
			m_legendStyle.VerticalAlignment = AlignVertEnum.Top;
			m_legendStyle.setAsDefaultStyle();

			m_areaStyle = CreateChartStyle( "Area");
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// handled by paint
			Invalidate();
			
		}
		/// <summary>
		/// Paints the control background.
		/// </summary>
		protected override void OnPaintBackground (PaintEventArgs e)
		{
			// With UseDoubleBuffer the background is painted into m_dblBuffer inside OnPaint, so
			// painting it here as well would only cause flicker.
			if (UseDoubleBuffer) return;
			
			try {
				// While the base background is painted, BackgroundImage reports null, so the
				// framework does not draw the image itself. The image is drawn by m_ctrlStyle in
				// Draw, using the style's alignment.
				m_deferBgImage = true;
				if (m_ctrlStyle.Border.RadAll > 0 || !m_ctrlStyle.Opaque)
				{
					m_deferStyleChange = true;
					Color c = BackColor;
					base.BackColor = Color.Transparent;
					base.OnPaintBackground (e);
					base.BackColor = c;
					m_deferStyleChange = false;
				}
				else
				{
					base.OnPaintBackground (e);
				}
			} finally {
				m_deferBgImage = false;
			}
		}

		/// <summary>
		/// handles Paint events
		/// </summary>
		protected override void OnPaint (PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = this.ClientRectangle;
			SmoothingMode smoothingMode = g.SmoothingMode;
			TextRenderingHint textRenderingHint = g.TextRenderingHint;
			// The private bitmap path is used either when UseDoubleBuffer is set or while an
			// update is pending (UpdateDepth > 0). In the second case the last buffered image is
			// shown again, so the screen does not show a half-changed chart during
			// BeginUpdate/EndUpdate.
			if (m_useDoubleBuffer || UpdateDepth>0)
			{
				// if double buffer is not in use in design mode, no resize event is 
				// fired when chart is dropped on the form - bad UI.
				if (!this.DesignMode)
				{
					bool bForceRepaint = false;
					// The buffer is rebuilt whenever the control size differs from the bitmap, and
					// the first paint after a resize is forced. For example, resizing from 200x150
					// to 300x150 throws away the old 200x150 bitmap and redraws into a fresh
					// 300x150 one.
					if ( m_dblBuffer == null || m_dblBuffer.Width != Width || m_dblBuffer.Height != Height)
					{
						if (m_dblBuffer != null) m_dblBuffer.Dispose();
						m_dblBuffer = new Bitmap(Width, Height, g);

						bForceRepaint = true;
					}
					if (m_dblBuffer!=null)
					{
						// The buffer is redrawn only when it is new, or when the chart is Dirty
						// and no update is pending. Otherwise the cached image is blitted
						// unchanged, so a style change must set Dirty or the screen keeps showing
						// the stale image.
						if (bForceRepaint || (Dirty && UpdateDepth==0))
						{
							Graphics gMe = Graphics.FromImage(m_dblBuffer);
							if (gMe!=null)
							{
							// paint the buffer image on image
								PaintEventArgs ei = new PaintEventArgs(gMe, e.ClipRectangle);
								// Rounded borders (RadAll > 0) or a non-opaque style need the area
								// outside the shape to show the parent, so the base background is
								// painted with a transparent BackColor. m_deferStyleChange stops
								// the temporary BackColor swap from being written back into
								// m_ctrlStyle through OnBackColorChanged.
								if (m_ctrlStyle.Border.RadAll > 0 || !m_ctrlStyle.Opaque)
								{
									m_deferStyleChange = true;
									Color c = BackColor;
									base.BackColor = Color.Transparent;
									base.OnPaintBackground (ei);
									base.BackColor = c;
									m_deferStyleChange = false;
								}
								else
								{
									base.OnPaintBackground (ei);
								}
								// render the image to the mem buffer
								draw(gMe, new Rectangle(0,0, Width, Height));
								
								// make things clean
								Dirty = false;
								gMe.Dispose();
							}
						}
						// when finished, render the buffer over the screen
						g.DrawImageUnscaled(m_dblBuffer, 0, 0);
						return;
					}
				}

			}
			
			// Anti-alias settings are applied to the caller's Graphics here and restored in
			// finally, so settings from this paint do not leak into later drawing on the same
			// Graphics.
			if (this.TextAntiAlias) g.TextRenderingHint= TextRenderingHint.AntiAlias;
			if (this.GraphicsAntiAlias) g.SmoothingMode = SmoothingMode.AntiAlias;
			try
			{
				Draw (g, r); 
				base.OnPaint (e);
			} 
			catch {}
			finally {
				// restore back settings
				if (g.SmoothingMode != smoothingMode)
					g.SmoothingMode = smoothingMode;
				if (g.TextRenderingHint != textRenderingHint)
					g.TextRenderingHint = textRenderingHint;
			}
		}

		// internal event here
		protected event baseChartStyleEventHandler ChartStyleChanged;

		protected virtual void OnStyleChanged (Object sender, baseChartStyleEventArgs e)
		{
			// This is a re-entrancy guard. Copying a style attribute to the control raises
			// OnBackColorChanged/OnForeColorChanged/OnFontChanged, and those write back into
			// m_ctrlStyle, which would raise StyleChanged again. The flag breaks that loop in both
			// directions.
			if (m_deferStyleChange)
				return ;
			m_deferStyleChange = true;
			if (ChartStyleChanged != null)
				ChartStyleChanged (e.style, e);
			if (e.attributeName == "BackColor")
				BackColor = m_ctrlStyle.BackColor;
			else if (e.attributeName == "ForeColor")
				ForeColor = m_ctrlStyle.ForeColor;
			else if (e.attributeName == "Font")
				Font = m_ctrlStyle.Font;

			m_deferStyleChange = false;
			// Dirty must be set before Invalidate, or a double-buffered chart would just redraw
			// the cached bitmap.
			Dirty = true;
			Invalidate();
		}
		
		protected override void OnBackColorChanged(EventArgs e)
		{
			// Control colour and font changes are copied into m_ctrlStyle, the one source of truth
			// that Draw uses. When the change came from the style itself, or from the transparent
			// swap during background painting, nothing is copied and base.OnBackColorChanged is
			// also skipped.
			if (! m_deferStyleChange)
			{
				m_deferStyleChange = true;
				m_ctrlStyle.BackColor = base.BackColor;
				base.OnBackColorChanged (e);
				m_deferStyleChange = false;
			}
		}
		protected override void OnForeColorChanged(EventArgs e)
		{
			if (! m_deferStyleChange)
			{
				m_deferStyleChange = true;
				m_ctrlStyle.ForeColor = base.ForeColor;
				base.OnForeColorChanged (e);
				m_deferStyleChange = false;
			}
		}
		
		protected override void OnFontChanged(EventArgs e)
		{
			if (! m_deferStyleChange)
			{
				m_deferStyleChange = true;
				m_ctrlStyle.Font = base.Font;
				base.OnFontChanged (e);
				m_deferStyleChange = false;
			}
		}

		/// <summary>
		/// Gets or sets the control style
		/// </summary>
		[
		RefreshProperties(RefreshProperties.Repaint), 
		LocalizedCategory("Appearance"),
		LocalizationText("Gets or sets the control style")
		]
		public baseChartStyle Style 
		{ 
			get { return m_ctrlStyle; }
		}

		[RefreshProperties(RefreshProperties.Repaint)]		
		public override Color BackColor
		{
			get { return base.BackColor; }
			set 
			{
				base.BackColor = value;
			} 
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set 
			{ 
				base.ForeColor = value;
			}
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		public override Image BackgroundImage
		{
			get 
			{
				// m_deferBgImage is true only during OnPaintBackground; see the comment there.
				if (m_deferBgImage)
					return null;				// hide the background image
				return m_backgroundImage;
			}
			set 
			{
				m_backgroundImage = value;
				// The image is kept in a private field rather than in base.BackgroundImage, so
				// only this override's getter and Draw see it; the change notification is raised
				// by hand.
				OnBackgroundImageChanged(new EventArgs ());
			}
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		public override Font Font
		{
			get { return base.Font; }
			set 
			{
				base.Font = value;
			}
		}
	
		// Header/Footer

		/// <summary>
		/// Gets the control header object
		/// </summary>
		[
		LocalizedCategory("Titles"),
		LocalizationText("Gets the control header object"),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public baseChartTitle Header
		{
			get { return m_header; }
		}

		/// <summary>
		/// Gets the control footer object
		/// </summary>
		[
		LocalizedCategory("Titles"),
		LocalizationText("Gets the control footer object"),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public baseChartTitle Footer
		{
			get { return m_footer; }
		}

		/// <summary>
		/// Gets the control legend object
		/// </summary>
		[
		LocalizedCategory("Titles"),
		LocalizationText("Gets the control legend object"),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public baseChartLegend Legend
		{
			get { return LegendPart; }
		}

		/// <summary>
		/// Gets the control chart area object
		/// </summary>
		[
		LocalizedCategory("Misc"),
		LocalizationText("Gets the control chart area object"),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public baseChartArea ChartArea
		{
			get { return m_chartarea; }
		}

		#region Control Support
		/// <summary>
		/// Draws the control image on the given Graphics instance.
		/// </summary>
		/// <param name="g">Graphics instance to draw control on.</param>
		/// <param name="r">Rectangle in which control will be drawn.</param>
		void draw (Graphics g, Rectangle r)
		{
			SmoothingMode oldSmooth = g.SmoothingMode;
			TextRenderingHint oldTextRender = g.TextRenderingHint;

			if (this.GraphicsAntiAlias) g.SmoothingMode = SmoothingMode.AntiAlias;
			if (this.TextAntiAlias) g.TextRenderingHint = TextRenderingHint.AntiAlias;
			try
			{
				this.Draw (g, r);
				PaintEventArgs e = new PaintEventArgs (g, r);
				base.OnPaint (e);
			}
			catch {}
			finally
			{
				// restore back settings
				if (g.SmoothingMode != oldSmooth)
					g.SmoothingMode = oldSmooth;
				if (g.TextRenderingHint != oldTextRender)
					g.TextRenderingHint = oldTextRender;
			}

		}
		//
		// creates delegate
		private ChartImageRenderer.ImageCallback createDrawDelegate ()
		{
			return new ChartImageRenderer.ImageCallback (this.draw);
		}

		/// <summary>
		/// Returns image of the control.
		/// 
		/// The image returned is of size the same as requested.  To get the same
		/// behavior as the function GetImage, specify size same as control size.
		/// </summary>
		/// <param name="sizeRequested">Size of the image to return.</param>
		/// <returns>The image requested.</returns>
		public Image GetImage(Size sizeRequested)
		{
			//
			// Create image
			//
			ChartImageRenderer h = new ChartImageRenderer (this, sizeRequested);
			Image img = h.GetBitmap (createDrawDelegate ());

			// Rendering at a size other than the control's leaves the parts laid out for that
			// size. The control is repainted so the next paint lays them out again for the real
			// size. base.Invalidate is used so the repaint happens even during an update and does
			// not raise ChartChanged.
			if (!sizeRequested.Equals (Size))
			{
				// repaint this chart as the rendering has changed its size
				base.Invalidate ();
			}

			return img;
		}

		/// <summary>
		/// Returns the image of the control, same size as the control.
		/// </summary>
		/// <returns>Image of the control, same size as the control</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Image C1PrintableGetImage ()
		{
			return GetImage ();
		}

		/// <summary>
		/// Returns image of the control, same size as the control.
		/// </summary>
		public Image GetImage ()
		{
			return GetImage(Size);
		}

		/// <summary>
		/// Returns image of the control, of the requested size, with image 
		/// being rendered in the given format (GIF, JPEG, etc).
		/// </summary>
		/// <param name="ifmt">Image format to use.</param>
		/// <param name="sizeRequested">Size of the image to return.</param>
		/// <returns>Image of the control.</returns>
		public Image GetImage(ImageFormat ifmt, Size sizeRequested)
		{
			//
			// Create image
			//
			ChartImageRenderer h = new ChartImageRenderer (this, sizeRequested);
			Image img = h.GetImage (createDrawDelegate (), ifmt);

			if (!sizeRequested.Equals (Size))
			{
				// repaint this chart as the rendering has changed its size
				base.Invalidate ();
			}

			return img;
		}

		/// <summary>
		/// Returns image of the control, same size as the control, with image 
		/// being rendered in the given format (GIF, JPEG, etc).
		/// </summary>
		/// <param name="imf">Image format to use.</param>
		/// <returns>Image of the control, same size as the control.</returns>
		public Image GetImage(ImageFormat imf)
		{
			return GetImage(imf, Size);
		}

		/// <summary>
		/// Returns an image of the control, of the requested size, with image 
		/// being rendered in the EmfType format.
		/// </summary>
		/// <param name="emftype">Emf type to use.</param>
		/// <param name="imagesize">Size of image to get.</param>
		/// <returns>Image of the control.</returns>
		internal Metafile RenderMetafile(Size imagesize, EmfType emftype)
		{
			ChartImageRenderer h = new ChartImageRenderer (this, imagesize);
			h.SetEmfType (emftype);

			Image img = h.GetImage (createDrawDelegate (), ImageFormat.Emf);

			// repaint this chart as the rendering has changed its size
			Invalidate ();

			return (Metafile)img;
		}

		internal void ValidateImageFormat (ImageFormat imf)
		{
			// Exif, Icon and MemoryBmp are rejected before any rendering is done.
			if (imf.Equals (ImageFormat.Exif) || imf.Equals (ImageFormat.Icon) || imf.Equals (ImageFormat.MemoryBmp))
				throw new Exception (ControlLocalizer.GetString ("ImageFormat not supported"));
		}

		/// <summary>
		/// writes to stream the image of the control in one of supported formats (Gif, Jpeg, etc).
		/// </summary>
		/// <param name="stream">Stream to write to.</param>
		/// <param name="imagef">Image file format enum.</param>
		/// <param name="imagesize">the size of the output image to be created</param>
		/// <exception cref="System.Exception">Unsupported image type specified or chart can't be rendered to stream.</exception>
		public void SaveImage (System.IO.Stream stream, ImageFormat imagef, Size imagesize)
		{
			ValidateImageFormat (imagef);	// verify image format
			
			// Default to the ctrl size
			Size sz = Size.Empty; 
			// A Size.Empty request means "use the control's size". For example, (0,0) becomes the
			// current 200x150 for a default-sized chart.
			if (sz.Equals (imagesize))
				imagesize = Size;

			ChartImageRenderer img = new ChartImageRenderer (this, imagesize);
			img.SaveImage (stream, imagef, createDrawDelegate ());

			Invalidate ();
		}

		/// <summary>
		/// writes to stream the image of the control in one of supported formats (Gif, Jpeg, etc).
		/// </summary>
		/// <param name="stream">Stream to write to.</param>
		/// <param name="imagef">Image file format enum.</param>
		/// <exception cref="System.Exception">Unsupported image type specified or chart can't be rendered to stream.</exception>
		public void SaveImage (System.IO.Stream stream, ImageFormat imagef)
		{
			SaveImage (stream, imagef, Size); // Use the control's size
		}

		/// <summary>
		/// writes to file specified the image of the control in one of supported formats (Gif, Jpeg, etc).
		/// </summary>
		/// <param name="fileName">file to write to</param>
		/// <param name="imagef">Image file format enum.</param>
		/// <param name="imagesize">the size of the output image to be created</param>
		/// <exception cref="System.Exception">Unsupported image type specified or chart can't be rendered to stream.</exception>
		public void SaveImage (String fileName, ImageFormat imagef, Size imagesize)
		{
			ValidateImageFormat (imagef);	// verify image format

			// Default to the ctrl size
			Size sz = Size.Empty; 
			if (sz.Equals (imagesize))
				imagesize = Size;

			ChartImageRenderer h = new ChartImageRenderer (this, imagesize);
			h.SaveImage (fileName, imagef, createDrawDelegate ());

			Invalidate ();
		}

		/// <summary>
		/// writes to file specified the image of the control in one of supported formats (Gif, Jpeg, etc).
		/// </summary>
		/// <param name="fileName">file to write to</param>
		/// <param name="imagef">Image file format enum.</param>
		/// <exception cref="System.Exception">Unsupported image type specified or chart can't be rendered to stream.</exception>
		public void SaveImage (String fileName, ImageFormat imagef)
		{
			SaveImage (fileName, imagef, Size); // Use the control's size
		}

		internal void SaveImageToBytes (ref byte[] rgbImage, ImageFormat imagef, Size imagesize)
		{
			ValidateImageFormat (imagef);	// verify image format
			
			// Default to the ctrl size
			Size sz = System.Drawing.Size.Empty; 
			if (sz.Equals (imagesize))
				imagesize = Size;

			ChartImageRenderer h = new ChartImageRenderer (this, imagesize);
			h.SaveImageToBytes (ref rgbImage, imagef, createDrawDelegate ());

			Invalidate ();
		}

		internal void SaveImageToBytesDefault (ref byte[] rgbImage, ImageFormat imagef)
		{
			// Set returned to chart size
			SaveImageToBytes (ref rgbImage, imagef, Size);
		}

		/// <summary>
		/// Copies image of the control to the clipboard using the image format
		/// specified and of the size specified.
		/// </summary>
		/// <param name="imagef">Image file format enum.</param>
		/// <param name="imagesize">Size of the image to be copied.</param>
		public void CopyToClipboard (ImageFormat imagef, Size imagesize)
		{
			ValidateImageFormat (imagef);	// verify image format

			// Default to the ctrl size
			Size sz = Size.Empty; 
			if (sz.Equals (imagesize))
				imagesize = Size;

			Image img = null;
			// jpg/bmp are single bitmap formats
			// All others are EnhMeta formats
			if (ImageFormat.Emf.Equals (imagef) || ImageFormat.Wmf.Equals (imagef))
				img = GetImage(ImageFormat.Emf, imagesize);
			else
				img = GetImage(ImageFormat.Bmp, imagesize);

			if (img != null)
			{
				// copy to the clipboard
				if (ImageFormat.Emf.Equals (imagef) || ImageFormat.Wmf.Equals (imagef))
				{
					Metafile mf = (Metafile)img;
					// If OpenClipboard fails, for example because another window holds the
					// clipboard, the copy is silently skipped.
					if (NativeMethods.OpenClipboard (this.Handle))
					{
						NativeMethods.SetClipboardData (14 /* CF_ENHMETAFILE */, mf.GetHenhmetafile ());
						NativeMethods.CloseClipboard (); // must be sure to close the clipboard
					}
				}
				else
				{
					// all other formats
					Clipboard.SetDataObject (img);
				}
			}
		}

		/// <summary>
		/// Copies image of the control to the clipboard using the image format
		/// specified and of the same size  control.
		/// </summary>
		/// <param name="imagef">Image file format enum.</param>
		public void CopyToClipboard (ImageFormat imagef)
		{
			// Set to the control size
			CopyToClipboard (imagef, Size);
		}

		#region Printing methods
		/// <summary>
		/// Prints chart on default printer using chart default preferences.
		/// </summary>
		internal virtual void PrintChart(PrintScale scaling, Rectangle r, PageSettings ps)
		{
			Printer.PrintChart(scaling, r, ps);
		}

		/// <summary>
		/// Prints chart on default printer using chart default preferences.
		/// </summary>
		internal virtual void PrintChart(PrintScale scaling, Rectangle r)
		{
			Printer.PrintChart(scaling, r);
		}

		/// <summary>
		/// Prints chart on default printer using chart default preferences.
		/// </summary>
		internal virtual void PrintChart(PrintScale scaling)
		{
			Printer.PrintChart(scaling);
		}

		/// <summary>
		/// Prints chart on default printer using chart default preferences.
		/// </summary>
		public virtual void PrintChart()
		{
			Printer.PrintChart();
		}

		/// <summary>
		/// Gets or sets whether a print dialog is used when printing.
		/// </summary>
		[
		LocalizationText("Gets or sets whether a print dialog is used when printing"), 
		DefaultValue(true)
		]
		public virtual bool PrintDialogUsage
		{
			get{ return Printer.GetPrintDialogUsage();}
			set{ Printer.SetPrintDialogUsage(value);}
		}

		/// <summary>
		/// Gets the print document the chart prints through; its page is the chart, so a
		/// print preview can show it.
		/// </summary>
		[Browsable(false)]
		public PrintDocument PrintDocument
		{
			get{ return Printer.Document;}
		}

		/// <summary>
		/// Shows page setup dialog.
		/// </summary>
		public virtual void PageSetup()
		{
			Printer.ShowPageSetupDialog();
		}

		/// <summary>
		/// Shows print dialog.
		/// </summary>
		public virtual void PrintSetup()
		{
			Printer.ShowPrintDialog();
		}
		#endregion

		#region Chart version support
		/// <summary>
		/// Returns chart version (common across all languages).
		/// </summary>
		/// <returns>Chart version (common across all languages).</returns>
		internal string GetFileVersion()
		{
			// Returns assembly file version, which is explicitly set in the assemblyinfo.cs
			Assembly asmbly = Assembly.GetExecutingAssembly ();
			
			Type attrType = typeof (AssemblyFileVersionAttribute);
			// If the assembly carries no AssemblyFileVersionAttribute, the assembly version is
			// returned instead.
			AssemblyFileVersionAttribute aAttr = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute (asmbly, attrType, false);
			if (aAttr == null)
				return GetAssemblyVersion();

			return aAttr.Version;
		}

		/// <summary>
		/// Returns the version of the executing assembly.
		/// </summary>
		/// <returns></returns>
		internal string GetAssemblyVersion()
		{
			Assembly app = Assembly.GetExecutingAssembly ();
			return app.GetName ().Version.ToString ();
		}

		#endregion 
		#endregion

		internal int GetRegionCode (int x, int y)
		{
			int code = m_chartarea.getRegionCode(x, y);
			if (code == 0)
			{
				code = LegendPart.getRegionCode(x, y);
				if (code == 0)
				{
					code = m_footer.getRegionCode(x, y);
					if (code == 0)
					{
						code = m_header.getRegionCode(x, y);
						// Hit testing runs from the area through the legend and footer to the
						// header, and the first nonzero code wins. A point that is inside the
						// control bounds (edges included) but not in any part returns 1; a point
						// outside the control returns 0.
						if (code == 0 && x >= 0 && x <= Width && y >= 0 && y <= Height)
						{
							code = 1;
						}							
					}
				}
			}
			return code;
		}

		#region Drawmethod and DrawInto methods

		/***********************************************************/
		// internal support routines
		/// <summary>
		/// Displays the nag screen.
		/// </summary>
		/// <param name="g">The Graphics surface to draw on.</param>
		/// <param name="text">The nag screen text.</param>
		/// <param name="sz">Area to draw in.</param>
		protected internal void drawNagText(Graphics g, string text, Size sz)
		{
			System.Drawing.Font f = null;
			System.Drawing.Brush blackBrush = null;
			System.Drawing.Brush whiteBrush = null;
			try
			{
				f = new Font("Arial", 10f);
				blackBrush = new SolidBrush(Color.FromArgb(128, Color.Black));
				whiteBrush = new SolidBrush(Color.FromArgb(128, Color.White));

				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				// Text is centred on the middle of sz and given a half-transparent white backing
				// box of exactly its measured size. For example, sz 200x150 with text 80x16 gives
				// a box at (60,67).
				SizeF textSize = g.MeasureString (text, f,new PointF(sz.Width / 2, sz.Height / 2), format);

				g.FillRectangle(whiteBrush, (sz.Width - textSize.Width) / 2, (sz.Height - textSize.Height) / 2, textSize.Width, textSize.Height);
				g.DrawString (text, f, blackBrush, new PointF (sz.Width / 2, sz.Height / 2), format);	
			} 
			finally
			{
				if (blackBrush != null) blackBrush.Dispose();
				if (whiteBrush != null) whiteBrush.Dispose();
				if (f != null) f.Dispose();
			}
		}

		/// <summary>
		/// Paints the control for annotation, clipboard, save to Stream methods
		/// </summary>
		public virtual void Draw (Graphics g, Rectangle r)
		{
			// Layout order matters. The header and footer are positioned first and each shrinks
			// ContainingRect. An outside legend then takes its space, and the chart area gets what
			// remains. A legend for which IsFixedLocation() is true is drawn after the area, over
			// it, without shrinking the rectangle. The border and shadow are drawn last so they sit
			// on top.
			m_ctrlStyle.DrawNoBorder (g, r, null, m_backgroundImage);
			
			Rectangle ContainingRect = m_ctrlStyle.GetInnermostRect (r);

			if (m_header.Visible)
			{
				m_header.AutoPosition(g, ContainingRect);
				m_header.Draw (g, r);
				m_header.AdjustContainingRect(ref ContainingRect);
			}
			if (m_footer.Visible)
			{
				m_footer.AutoPosition(g, ContainingRect);
				m_footer.Draw (g, r);
				m_footer.AdjustContainingRect(ref ContainingRect);
			}
				
			if ( LegendPart	 != null && LegendPart.Visible && !LegendPart.IsFixedLocation())
			{
				LegendPart.AutoPosition(g, ContainingRect);
				LegendPart.Draw (g, r);
				LegendPart.AdjustContainingRect(ref ContainingRect);
			}
				
			if ( m_chartarea != null && m_chartarea.Visible)
			{
				m_chartarea.AutoPosition(g, ContainingRect);
				m_chartarea.Draw (g, r);
			}

			if ( LegendPart	 != null && LegendPart.Visible && LegendPart.IsFixedLocation())
			{
				LegendPart.AutoPosition(g, ContainingRect);
				LegendPart.Draw (g, r);
			}
			// draw the style shadow and border
			m_ctrlStyle.DrawBorder (g, r);
		}
		#endregion

		#region Public Method/Events
		private EventHandler _eh_chartchanged;

		/// <summary>
		/// Occurs when the chart has changed.
		/// </summary>
		[LocalizationText("Occurs when the chart has changed.")]
		public event EventHandler ChartChanged
		{
			add { _eh_chartchanged += value; }
			remove { _eh_chartchanged -= value; }
		}
		internal bool IsRaisingChartChanged = false;
		internal int ChartChangedLockCount;

		/// <summary>
		/// OnChartChanged() -- internal event 
		/// </summary>
		internal virtual void OnChartChanged()
		{
			// ChartChanged is suppressed while locked, while already being raised (a handler that
			// changes the chart would otherwise recurse), and during BeginInit/EndInit.
			if (ChartChangedLockCount > 0)
				return;
			
			if (IsRaisingChartChanged)
				return;

			if (Initializing)
				return;

			IsRaisingChartChanged = true;

            if (_eh_chartchanged != null)
                _eh_chartchanged(this, new EventArgs());

			// The flag is not reset in a finally, so if a handler throws, IsRaisingChartChanged
			// stays true and later ChartChanged notifications are dropped.
			IsRaisingChartChanged = false;
		}

        /// <summary>
        /// Gets or sets a value indicating whether to use anti-aliasing when rendering the chart.
        /// </summary>
        [Obsolete("Instead, use UseAntiAliasedText and UseAntiAliasedGraphics to manage text and graphics antialiasing independently."),
		DefaultValue(false),
		Browsable(false),
		LocalizationText("Gets or sets a value indicating whether to use anti-aliasing when rendering the chart.")]
		public bool UseAntiAlias
		{
            // This is true only when both text and graphics anti-aliasing are on. Setting it also
            // sets AntiAliasRequested, so EndInit turns both on again after loading.
            get { return GraphicsAntiAlias && TextAntiAlias; }
			set 
			{ 
				if (UseAntiAlias != value)
				{
					AntiAliasRequested = value;
                    GraphicsAntiAlias = value;
                    TextAntiAlias = value;

					Dirty=true;
					Invalidate();
				}
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether to use anti-aliasing while rendering chart text (only).
        /// </summary>
		[LocalizationText("Gets or sets a value indicating whether to use anti-aliasing while rendering chart text (only).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(false)]
		public bool UseAntiAliasedText
		{
			get { return TextAntiAlias;}
			set 
			{ 
				if (TextAntiAlias != value)
				{
                    TextAntiAlias = value;
					Dirty=true;
					Invalidate();
				}
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether to use anti-aliasing while rendering chart graphics (only).
        /// </summary>
		[DefaultValue(false),
		LocalizationText("Gets or sets a value indicating whether to use anti-aliasing while rendering chart graphics (only).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseAntiAliasedGraphics
		{
			get { return GraphicsAntiAlias;}
			set 
			{ 
				if (GraphicsAntiAlias != value)
				{
                    GraphicsAntiAlias = value;
					Dirty=true;
					Invalidate();
				}
			}
		}

		
		#endregion

		#region layout labels support

		private EventHandler eh_LayoutLabels;
		/// <summary>
		/// Occurs before rendering the labels.
		/// </summary>
		[LocalizationText("Occurs before rendering the labels.")]
		public event EventHandler LayoutLabels
		{
			add { eh_LayoutLabels += value; }
			remove { eh_LayoutLabels -= value; }
		}

		internal bool HasLayoutLabels
		{
			get { return eh_LayoutLabels != null; }
		}

		/// <summary>
		/// Raises the LayoutLabels event while repaint is suspended.
		/// </summary>
		protected virtual void OnLayoutLabels (EventArgs e)
		{
			// Repaint is held off while handlers move labels. UpdateDepth is lowered directly
			// instead of through DecrementUpdate, so no Invalidate is issued here. eh_LayoutLabels
			// must be non-null; callers check HasLayoutLabels first.
			IncrementUpdateDepth ();
			eh_LayoutLabels(this, e);
			UpdateDepth--;
		}
		#endregion

		#region Accessibility
		/// <summary>
		/// Default size.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size(200, 150);}
		}

		/// <summary>
		/// Auto size is unsupported property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)]
		public override bool AutoSize
		{
			get { return base.AutoSize;}
			// AutoSize and AutoSizeMode setters ignore every value; the chart keeps its explicit
			// size.
			set { }
		}

		/// <summary>
		/// Auto size mode is unsupported property.
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public new AutoSizeMode AutoSizeMode
		{
			get { return base.AutoSizeMode;}
			set { }
		}

		/// <summary>
		/// Gets or sets the background image layout, mapped onto the control style image alignment.
		/// </summary>
		public override ImageLayout BackgroundImageLayout
		{
			get { return base.BackgroundImageLayout; }
			set
			{
				if (BackgroundImageLayout != value)
				{
					// Layouts are mapped onto the style's image alignment, which Draw uses for the
					// background image. None maps to Left alignment; values outside this switch
					// only update the base property.
					switch (value)
					{
						case ImageLayout.None:
							Style.ImageAlignment = AlignImageEnum.Left;
							break;
						case ImageLayout.Center:
							Style.ImageAlignment = AlignImageEnum.Center;
							break;
						case ImageLayout.Tile:
							Style.ImageAlignment = AlignImageEnum.Tile;
							break;
						case ImageLayout.Stretch:
							Style.ImageAlignment = AlignImageEnum.Stretch;
							break;
						case ImageLayout.Zoom:
							Style.ImageAlignment = AlignImageEnum.Scale;
							break;
					}
					base.BackgroundImageLayout = value;
					if (BackgroundImage != null)
						Invalidate();
				}
			}
		}

		/// <summary>
		/// Chart class AccessibleObject class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		public class baseChartRectAccessibleObject : AccessibleObject
		{
            private baseChartRect _bcrect;
			private baseChart _chart;
			private AccessibleObject _parent;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="name">Name of this object.</param>
			/// <param name="bcrect">C1Chart rect.  This object will proxy bounds/visibility
			///  from the proxied rect object.</param>
            /// <param name="chart">chart that the AccessibleObject refers to</param>
            public baseChartRectAccessibleObject(string name, baseChartRect bcrect, baseChart chart)
                : this(name, bcrect, chart, null)
            {
            }

			string _name="";

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="name">Name of this object.</param>
			/// <param name="bcrect">C1Chart rect.  This object will proxy bounds/visibility
			///  from the proxied rect object.</param>
			/// <param name="chart">chart that the AccessibleObject refers to</param>
			/// <param name="parent">AccessibleObject that is the parent of this one</param>
			public baseChartRectAccessibleObject(string name, baseChartRect bcrect, baseChart chart, AccessibleObject parent)
			{
				_name = name;
				_bcrect = bcrect;
				_chart = chart;
				_parent = parent;
			}

			/// <summary>
			/// Accessibility role of this chart object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					// Only parts named "ChartArea" or "PlotArea" report the Chart role; every
					// other name reports StaticText.
					switch(_name)
					{
						case "ChartArea":
						case "PlotArea":
						{
							return AccessibleRole.Chart;
						}
						default:
						{
							return AccessibleRole.StaticText;
						}
					}
				}
			}

			/// <summary>
			/// Accessibility parent of this object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					if (_parent != null)
					{
						return _parent;
					}
					if (_chart != null)
					{
						return _chart.AccessibilityObject;
					}
					return base.Parent;
				}
			}

			/// <summary>
			/// Accessibility bounds of this chart object.
			/// </summary>
			public override Rectangle Bounds
			{
				get 
				{
					// Bounds are Empty for a hidden part or one with no chart; otherwise the
					// part's client rectangle is converted to screen coordinates.
					if (_bcrect != null && _bcrect.Visible && _chart != null)
					{
						return _chart.RectangleToScreen (_bcrect._rect);
					}
					return Rectangle.Empty;
				}
			}

			/// <summary>
			/// Gets and sets the name of this chart object.
			/// </summary>
			public override string Name
			{
				get { return _name; }
				set { _name = value; }
			}

			/// <summary>
			/// Gets the state of this chart object.
			/// </summary>
			public override AccessibleStates State
			{
				get 
				{
					if (_bcrect != null && _bcrect.Visible == false)
					{
						return base.State | AccessibleStates.Invisible;
					}
					return base.State;
				}
			}

		}

		/// <summary>
		/// The AccessibleObject class for the chart.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]	
		public class baseChartAccessibleObject : Control.ControlAccessibleObject
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="chart">C1Chart</param>
			public baseChartAccessibleObject(baseChart chart)
				:base(chart)
			{
			}

			/// <summary>
			/// The role of this object is Chart.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.Chart;}
			}

			/// <summary>
			/// The name of this component.
			/// </summary>
			public override string Name
			{
				get 
				{
					string n = base.Name;
					// When no accessible name is set, the chart's control Name is used.
					if (n == null || n.Length == 0)
					{
						if (Owner != null)
						{
							return Owner.Name;
						}
					}
					return n;
				}
				set{ base.Name = value;}
			}
		}        
		#endregion
	}
}
