/*
 * Measures and renders RTF text through a hidden RichTextBox that is created on first use and
 * disposed by Dispose. Callers set Rtf, and optionally BackColor, before using one of three paths.
 * The text can be measured for the pixel height it needs at a given width, rendered straight into
 * a Graphics, or rendered into a metafile that is then drawn scaled onto the target. Each path
 * converts pixels to twips, fills the shared formatRange with a device context and sends message
 * 1081 to the box.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace C1.Win.C1ChartBase
{
	internal class RichTextDeviceHelper : System.IDisposable
	{
		internal const int EmSetTargetDevice = 1081;

		private System.Windows.Forms.RichTextBox richTextBox = null;

		/// <summary>
		/// Sequential layout keeps the declared field order, because these structs are passed by
		/// ref to the native SendMessage and must match the layout it reads.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct NativeRect {
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct NativeCharRange {
			public int CharMin;
			public int CharMax;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct NativeFormatRange {
			public IntPtr Hdc;
			public IntPtr HdcTarget;
			public RichTextDeviceHelper.NativeRect Area;
			public RichTextDeviceHelper.NativeRect PageArea;
			public RichTextDeviceHelper.NativeCharRange CharRange;
		}
		
		/// <summary>
		/// One range struct is reused by every call; the constructor fixes only CharRange, while
		/// the areas and device handles are overwritten each time.
		/// </summary>
		private NativeFormatRange formatRange = new NativeFormatRange();
						
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref RichTextDeviceHelper.NativeFormatRange lParam);
		
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

        /// <summary>
        /// Initializes a new instance of the <see cref="RichTextDeviceHelper"/> class.
        /// </summary>
		public RichTextDeviceHelper()
		{
			this.formatRange.CharRange.CharMin = 0;
			this.formatRange.CharRange.CharMax = -1;	// all the string
		}

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
		public void Dispose()
		{
			if (this.richTextBox != null)
			{
				this.richTextBox.Dispose();
				this.richTextBox = null;
			}
		}

		/// <summary>
		/// Creates the box on first access, so any use after Dispose quietly builds a fresh one.
		/// </summary>
		private System.Windows.Forms.RichTextBox Editor
		{
			get
			{
				if (this.richTextBox == null)
				{
					this.richTextBox = new System.Windows.Forms.RichTextBox();
				}
				return this.richTextBox;
			}
		}

		public Color BackColor 
		{
			get
			{
				return this.Editor.BackColor;
			}
			set 
			{
				// Transparent is ignored and any other partial alpha is forced opaque, e.g.
				// ARGB(128, 10, 20, 30) becomes ARGB(255, 10, 20, 30).
				if (value != Color.Transparent)
				{
					if (value.A != 255)
					{
						this.Editor.BackColor = Color.FromArgb(255, value);
					}
					else 
					{
						if (this.Editor.BackColor != value)
						{
							this.Editor.BackColor = value;
						}
					}
				}
			}
		}

		public string Rtf
		{
			get
			{
				return this.Editor.Rtf;
			}
			set
			{
				if (this.Editor.Rtf != value)
				{
					this.Editor.Rtf = value;
				}
			}
		}

		/// <summary>
		/// Returns a height, not a width: the pixels the text occupies when wrapped at width
		/// pixels, measured against the box's own Graphics; g is not read.
		/// </summary>
		public int MeasureTextWidth(Graphics g, int width)
		{
			System.Drawing.Graphics graphics = null;
			int height = 0;

			try 
			{
				graphics = this.Editor.CreateGraphics();

				this.formatRange.Area.Left = 0;
				// Pixels to twips at 1440 per inch, e.g. width 96 at 96 DPI gives 1440 twips.
				this.formatRange.Area.Right = (int)(1440 * width/ graphics.DpiX);
				this.formatRange.Area.Top = 0;
				this.formatRange.Area.Bottom = 14400; // in twips
				this.formatRange.PageArea = this.formatRange.Area;

				IntPtr hdc = graphics.GetHdc();

				this.formatRange.Hdc = hdc;
				this.formatRange.HdcTarget = hdc;
				// wParam is 0 here and 1 in the render paths; the struct goes by ref, so
				// Area.Bottom is read back below as the laid-out height.
				SendMessage(this.Editor.Handle, EmSetTargetDevice, 0, ref this.formatRange);

				graphics.ReleaseHdc(hdc);

				// Twips back to pixels, e.g. a Bottom of 720 at 96 DPI gives 48.
				height = (int)(this.formatRange.Area.Bottom * graphics.DpiY / 1440.0f);
			}
			finally 
			{
				if (graphics != null) graphics.Dispose();
			}
			return height;
		}

		public void RenderRange(Graphics g, int x, int y, int width, int height)
		{
			// Converts the target pixel rectangle to twips with g's own DPI, e.g. x 48 at 96 DPI
			// is 720 twips.
			this.formatRange.Area.Left = (int)(1440 * x/ g.DpiX);
			this.formatRange.Area.Right = (int)(1440 * (x+width)/ g.DpiX);
			this.formatRange.Area.Top = (int)(1440 * y/ g.DpiY);
			this.formatRange.Area.Bottom = (int)(1440 * (y+height)/ g.DpiY);
			this.formatRange.PageArea = this.formatRange.Area;

			IntPtr hdc = g.GetHdc();

			this.formatRange.Hdc = hdc;
			this.formatRange.HdcTarget = hdc;
			SendMessage(this.Editor.Handle, EmSetTargetDevice, 1, ref this.formatRange);

			g.ReleaseHdc(hdc);
		}

		public void DrawRtfImage(Graphics g, int x, int y, int width, int height)
		{
			System.Drawing.Imaging.Metafile metafile = null;
			System.Drawing.Graphics imageGraphics = null;
			System.Drawing.Graphics editorGraphics = null;
			IntPtr editorHdc = IntPtr.Zero;

			// Empty or negative sizes draw nothing and allocate nothing.
			if (width <= 0 || height <= 0) return;
			try 
			{
				editorGraphics = this.Editor.CreateGraphics();
				editorHdc = editorGraphics.GetHdc();

				// The metafile takes its reference device from the editor's context and a
				// width-by-height pixel frame. That context is released as soon as the metafile
				// exists, and the variables are cleared so finally does not release it twice.
				metafile = new System.Drawing.Imaging.Metafile(editorHdc, new Rectangle(0, 0, width, height), System.Drawing.Imaging.MetafileFrameUnit.Pixel, System.Drawing.Imaging.EmfType.EmfPlusOnly);

				if (editorGraphics != null)
				{
					if (editorHdc != IntPtr.Zero) 
					{
						editorGraphics.ReleaseHdc(editorHdc);
						editorHdc = IntPtr.Zero;
					}
					editorGraphics.Dispose();
					editorGraphics = null;
				}

				imageGraphics = System.Drawing.Graphics.FromImage(metafile);

				// The text is laid out from the metafile's origin at its full size, so g.DrawImage
				// below places and scales it at x, y.
				this.formatRange.Area.Left = (int)(0 * 1 / imageGraphics.DpiX);
				this.formatRange.Area.Right = (int)(1440 * width/ imageGraphics.DpiX);
				this.formatRange.Area.Top = (int)(0 * 1 / g.DpiY);
				this.formatRange.Area.Bottom = (int)(1440 * height/ imageGraphics.DpiY);
				this.formatRange.PageArea = this.formatRange.Area;

				IntPtr imageHdc = imageGraphics.GetHdc();

				this.formatRange.Hdc = imageHdc;
				this.formatRange.HdcTarget = imageHdc;
				SendMessage(this.Editor.Handle, EmSetTargetDevice, 1, ref this.formatRange);

				imageGraphics.ReleaseHdc(imageHdc);

				if (imageGraphics != null)
				{
					imageGraphics.Dispose();
					imageGraphics = null;
				}

				g.DrawImage(metafile, x, y, width, height);
			}
			catch 
			{
			}
			finally 
			{
				// Releases whatever is still held; members already released had their variables
				// set to null or zero, so nothing is freed twice.
				if (editorGraphics != null)
				{
					if (editorHdc != IntPtr.Zero) 
					{
						editorGraphics.ReleaseHdc(editorHdc);
						editorHdc = IntPtr.Zero;
					}
					editorGraphics.Dispose();
				}
				if (imageGraphics != null) 
				{
					imageGraphics.Dispose();
				}
				if (metafile != null) 
				{
					metafile.Dispose();
				}
			}
		}

		public void ClearTargetDevice()
		{
			SendMessage(this.Editor.Handle, EmSetTargetDevice, 0, System.IntPtr.Zero);
		}
	}
}
