using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using C1.Win.C1ChartBase;

/// <summary>
/// Makes images of a chart at a given size: a bitmap in any raster format, or a metafile for
/// Emf and Wmf (recorded as an enhanced metafile, the only kind GDI+ records), drawn by the
/// chart's draw callback into the rectangle (0, 0, size).
/// </summary>
internal class ChartImageRenderer
{
	private baseChart chart;
	private Size size;
	private EmfType emfType = EmfType.EmfPlusDual;

	internal ChartImageRenderer(baseChart chart, Size size)
	{
		this.chart = chart;
		this.size = size;
	}

	/// <summary>
	/// The rectangle the chart is drawn into.
	/// </summary>
	private Rectangle Bounds
	{
		get { return new Rectangle(Point.Empty, size); }
	}

	/// <summary>
	/// Draws the chart into a new bitmap of the size.
	/// </summary>
	internal Image GetBitmap(ChartImageRenderer.ImageCallback draw)
	{
		Bitmap bitmap = new Bitmap(size.Width, size.Height);
		using (Graphics g = Graphics.FromImage(bitmap))
		{
			draw(g, Bounds);
		}
		return bitmap;
	}

	/// <summary>
	/// Draws the chart into an image of the format: a Metafile for Emf and Wmf, otherwise an
	/// image decoded from the bitmap encoded in the format.
	/// </summary>
	internal Image GetImage(ChartImageRenderer.ImageCallback draw, ImageFormat format)
	{
		if (IsMetafile(format))
			return Record(null, draw);
		MemoryStream stream = new MemoryStream();
		SaveImage(stream, format, draw);
		stream.Position = 0;
		// The stream stays open: the decoded image reads from it for its lifetime.
		return Image.FromStream(stream);
	}

	/// <summary>
	/// Sets the kind of enhanced metafile recorded for Emf and Wmf.
	/// </summary>
	internal void SetEmfType(EmfType type)
	{
		emfType = type;
	}

	/// <summary>
	/// Writes the chart's image in the format to the stream.
	/// </summary>
	internal void SaveImage(Stream stream, ImageFormat format, ChartImageRenderer.ImageCallback draw)
	{
		if (IsMetafile(format))
		{
			Record(stream, draw).Dispose();
			return;
		}
		using (Image bitmap = GetBitmap(draw))
		{
			bitmap.Save(stream, format);
		}
	}

	/// <summary>
	/// Writes the chart's image in the format to the file, replacing it.
	/// </summary>
	internal void SaveImage(string fileName, ImageFormat format, ChartImageRenderer.ImageCallback draw)
	{
		using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
		{
			SaveImage(stream, format, draw);
		}
	}

	/// <summary>
	/// Gives the bytes of the chart's image in the format.
	/// </summary>
	internal void SaveImageToBytes(ref byte[] bytes, ImageFormat format, ChartImageRenderer.ImageCallback draw)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			SaveImage(stream, format, draw);
			bytes = stream.ToArray();
		}
	}

	private static bool IsMetafile(ImageFormat format)
	{
		return format.Equals(ImageFormat.Emf) || format.Equals(ImageFormat.Wmf);
	}

	/// <summary>
	/// Records the chart into a metafile in pixel units, in memory or into the stream, against
	/// the screen resolution of the chart.
	/// </summary>
	private Metafile Record(Stream stream, ChartImageRenderer.ImageCallback draw)
	{
		Metafile metafile;
		using (Graphics reference = chart.CreateGraphics())
		{
			IntPtr hdc = reference.GetHdc();
			try
			{
				if (stream == null)
					metafile = new Metafile(hdc, Bounds, MetafileFrameUnit.Pixel, emfType);
				else
					metafile = new Metafile(stream, hdc, Bounds, MetafileFrameUnit.Pixel, emfType);
			}
			finally
			{
				reference.ReleaseHdc(hdc);
			}
		}
		using (Graphics g = Graphics.FromImage(metafile))
		{
			draw(g, Bounds);
		}
		return metafile;
	}

	/// <summary>
	/// Draws the chart into the graphics within the rectangle.
	/// </summary>
	internal delegate void ImageCallback(System.Drawing.Graphics g, System.Drawing.Rectangle r);
}
