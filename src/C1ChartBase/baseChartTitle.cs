namespace C1.Win.C1ChartBase
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

    /// <summary>
    /// How to define <see cref="C1Chart.Header">Header</see> 
    /// or <see cref="C1Chart.Footer">Footer</see> of <see cref="C1Chart"/> control. 
    /// Derived from <see cref="baseChartRect"/> and add several properties and methods.
    /// </summary>
    [TypeConverter(typeof(c1ChartTypeConverter))]
	public class baseChartTitle : baseChartRect, IDisposable
	{
        private RichTextDeviceHelper m_rtfRenderer;
        private string m_rtf = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="baseChartTitle"/> class. 
        /// The default coordinate location is <see cref="CompassEnum.East"/>.
        /// </summary>
        /// <param name="c1Style">The <see cref="C1Chart"/> style.</param>
		public baseChartTitle(baseChartStyle c1Style, iChartRect ctrl) : base(c1Style, ctrl)
		{
			m_compass = CompassEnum.East;
            m_visible = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="baseChartTitle"/> class.
        /// </summary>
        /// <param name="c1Style">The <see cref="C1Chart"/> style.</param>
        /// <param name="ctrl">The <see cref="C1Chart"/> controller.</param>
        /// <param name="compass">Sets or gets the <see cref="CompassEnum"/> coordinate.</param>
		public baseChartTitle(baseChartStyle c1Style, iChartRect ctrl, CompassEnum compass) : base(c1Style, ctrl)
		{
			m_compass = compass;
            m_visible = true;
        }

        /// <summary>
        /// Rich text is copied along with the rectangle settings so a copied title keeps its
        /// formatting.
        /// </summary>
        internal void CopyFrom(baseChartTitle title)
        {
            this.Assign((baseChartRect)title);
            this.m_rtf = title.m_rtf;
        }

        /////////////////////////////////////////////////////////////////////////////
        //
        // RTF
        //

        private RichTextDeviceHelper RtfRenderer
        {
            get
            {
                if (m_rtfRenderer == null)
                    m_rtfRenderer = new RichTextDeviceHelper();
                return m_rtfRenderer;
            }
        }

        /// <summary>
        /// Gets or sets the rich text (RTF) formatted string of the title.
        /// </summary>
        internal string Rtf
        {
            get { return m_rtf; }
            set
            {
                if (m_rtf != value)
                {
                    m_rtf = value;
                    this.NotifyChanges();
                }
            }
        }

        /// <summary>
        /// Appends a specified text to RTF <see cref="Rtf"/> property.
        /// </summary>
        /// <param name="text">The text to append.</param>
        /// <param name="color">The color of the new text.</param>
        /// <param name="font">The font of the new text.</param>
        internal void AppendStyledText(string text, Color color, Font font)
        {
            // A temporary RichTextBox is used to edit the RTF; its result is written back through
            // Rtf so change notification fires.
            RichTextBox rb = new RichTextBox();
            rb.Rtf = m_rtf;

            rb.SelectionStart = rb.TextLength;

            // Transparent becomes black and any partial alpha is made opaque, since RTF text
            // colours carry no alpha; for example an alpha of 128 becomes 255 with the same RGB.
            if (color == Color.Transparent)
            {
                color = Color.Black;
            }
            else if (color.A != 255)
            {
                color = Color.FromArgb(255, color);
            }

            rb.SelectionColor = color;
            rb.SelectionFont = font;

            rb.AppendText(text);

            this.Rtf = rb.Rtf;
        }

        /// <summary>
        /// Appends a specified text to RTF <see cref="Rtf"/> property.
        /// </summary>
        /// <param name="text">The text to append.</param>
        /// <param name="color">The color of the new text.</param>
        /// <param name="font">The font of the new text.</param>
        /// <param name="align">The alignment of the new text.</param>
        internal void AppendAlignedText(string text, Color color, Font font, HorizontalAlignment align)
        {
            RichTextBox rb = new RichTextBox();
            rb.Rtf = m_rtf;

            rb.SelectionStart = rb.TextLength;

            if (color == Color.Transparent)
            {
                color = Color.Black;
            }
            else if (color.A != 255)
            {
                color = Color.FromArgb(255, color);
            }

            rb.SelectionColor = color;
            rb.SelectionFont = font;
            rb.SelectionAlignment = align;

            rb.AppendText(text);

            this.Rtf = rb.Rtf;
        }

        private bool IsRtf
        {
            get { return m_rtf != null && m_rtf.Length > 0; }
        }

        #region base overrides

        /// <summary>
        /// Gets the size of title, calculated from its contents.
        /// </summary>
        /// <returns>An sizeof structure that defines width and height of title.</returns>
        /// <param name="g">The <see cref="Graphics"/> object that will be used to draw title.</param>
        /// <param name="rsz">The size of title area.</param>
        /// <param name="txt">The preferred title text.</param>
        protected override Size GetContentSize(Graphics g, Size rsz, string txt)
        {
            // Rich text takes over sizing whenever Rtf holds any characters; the plain text
            // argument is then ignored.
            if (this.IsRtf)
            {
                Size sz = SizeDefault;

                // A width of zero or less means no fixed width: North or South titles take the
                // full area width, side titles half of it, for example 300 out of 600.
                if (sz.Width <= 0)
                {
                    if (Compass == CompassEnum.North || Compass == CompassEnum.South)
                        sz.Width = rsz.Width;
                    else
                        sz.Width = rsz.Width / 2;
                }
                if (sz.Height <= 0)
                {
                    RtfRenderer.Rtf = m_rtf;
                    // The base size with no text supplies the border and padding height that is
                    // added to the measured rich text height.
                    SizeF szt = (SizeF)(base.GetContentSize(g, rsz, null));

                    sz.Height = RtfRenderer.MeasureTextWidth(g, sz.Width) + (int)szt.Height;

                    // Height is capped: a top or bottom title in a 600-pixel area gets at most 200
                    // pixels, while a side title may use all 600.
                    int max = rsz.Height;
                    if (Compass == CompassEnum.North || Compass == CompassEnum.South)
                        max /= 3;

                    if (sz.Height > max)
                        sz.Height = max;
                }
                return (sz);
            }

            return base.GetContentSize(g, rsz, txt);
        }

        /// <summary>
        /// Draws the title into a specified <see cref="Graphics"/>.
        /// </summary>
        /// <param name="g">The <see cref="Graphics"/> object to draw into.</param>
        /// <param name="r">The clipping rectangle.</param>
        public override void Draw(Graphics g, Rectangle r)
        {
            // Rich text drawing skips base.Draw, so the style draws the frame and background here
            // and the renderer paints only inside the inner rectangle.
            if (this.IsRtf)
            {
                if (m_visible && m_ChartStyle != null)
                {
                    Rectangle rBounds = new Rectangle(this.m_location, this.m_size);
                    // Titles outside the clipping rectangle are not repainted.
                    if (rBounds.IntersectsWith(r))
                    {
                        m_ChartStyle.Draw(g, rBounds, null, null);

                        RtfRenderer.Rtf = m_rtf;
						// The renderer background follows the style so the rich text blends with
						// the frame just drawn.
						RtfRenderer.BackColor = m_ChartStyle.BackColor;

                        Rectangle rt = _innerRect;
                        RtfRenderer.DrawRtfImage(g, rt.X, rt.Y, rt.Width, rt.Height);
                        // The target device is released after each draw; the next draw sets the
                        // text and device up again.
                        RtfRenderer.ClearTargetDevice();
                    }
                }
            }
            else
                base.Draw(g, r);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the resources used by this <see cref="baseChartTitle"/>.
        /// </summary>
        public void Dispose()
        {
            // Only the lazily created renderer is released; Dispose can be called more than once.
            if (m_rtfRenderer != null)
            {
                m_rtfRenderer.Dispose();
                m_rtfRenderer = null;
            }
        }
        #endregion
    }
}
