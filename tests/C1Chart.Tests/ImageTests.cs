namespace C1Chart.Tests
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Printing;
	using System.IO;
	using System.Reflection;
	using C1.Win.C1Chart;
	using Xunit;

	/// <summary>
	/// The chart as an image in each format, on the clipboard and on a printed page.
	/// </summary>
	public class ImageTests
	{
		private static C1Chart MakeChart()
		{
			C1Chart chart = new C1Chart();
			chart.Size = new Size(400, 300);
			chart.Style.BackColor = Color.LightBlue;
			chart.Header.Text = "Image";
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series.X.CopyDataIn(new double[] { 1, 2, 3, 4, 5 });
			series.Y.CopyDataIn(new double[] { 3, 1, 4, 1, 5 });
			series.LineStyle.Color = Color.Red;
			return chart;
		}

		[Fact]
		public void ChartImageIsSavedAndTaken()
		{
			C1Chart chart = MakeChart();
			string file = Path.Combine(Path.GetTempPath(), "files-job26.png");
			chart.SaveImage(file, ImageFormat.Png);

			using (Bitmap saved = new Bitmap(file))
			using (Bitmap taken = (Bitmap)chart.GetImage())
			using (Image small = chart.GetImage(new Size(200, 150)))
			{
				Assert.Equal(chart.Size, saved.Size);
				Assert.Equal(chart.Size, taken.Size);
				Assert.Equal(new Size(200, 150), small.Size);
				Assert.Equal(Color.LightBlue.ToArgb(), saved.GetPixel(2, 2).ToArgb());
				for (int y = 0; y < saved.Height; y += 7)
					for (int x = 0; x < saved.Width; x += 7)
						Assert.Equal(taken.GetPixel(x, y), saved.GetPixel(x, y));
			}
		}

		[Theory]
		[InlineData("Png")]
		[InlineData("Jpeg")]
		[InlineData("Bmp")]
		[InlineData("Gif")]
		[InlineData("Tiff")]
		public void EachRasterFormatGivesADecodableImageOfTheChartSize(string name)
		{
			ImageFormat format = (ImageFormat)typeof(ImageFormat).GetProperty(name).GetValue(null, null);
			C1Chart chart = MakeChart();
			MemoryStream stream = new MemoryStream();
			chart.SaveImage(stream, format);
			stream.Position = 0;

			using (Image image = Image.FromStream(stream))
			using (Image taken = chart.GetImage(format))
			{
				Assert.Equal(chart.Size, image.Size);
				Assert.Equal(format.Guid, image.RawFormat.Guid);
				Assert.Equal(chart.Size, taken.Size);
				Assert.Equal(format.Guid, taken.RawFormat.Guid);
			}
		}

		/// <summary>
		/// Emf and Wmf are recorded as a metafile of the chart's size. (Under Mono the recorded
		/// metafile holds no drawing; the README says so.)
		/// </summary>
		[Theory]
		[InlineData("Emf")]
		[InlineData("Wmf")]
		public void MetafileFormatsGiveAMetafileOfTheChartSize(string name)
		{
			ImageFormat format = (ImageFormat)typeof(ImageFormat).GetProperty(name).GetValue(null, null);
			C1Chart chart = MakeChart();

			using (Image image = chart.GetImage(format))
			{
				Assert.IsType<Metafile>(image);
				Assert.Equal(chart.Size, image.Size);
			}
		}

		[Theory]
		[InlineData("Exif")]
		[InlineData("Icon")]
		[InlineData("MemoryBmp")]
		public void FormatsWithoutAnEncoderAreRefused(string name)
		{
			ImageFormat format = (ImageFormat)typeof(ImageFormat).GetProperty(name).GetValue(null, null);
			C1Chart chart = MakeChart();

			Exception error = Assert.Throws<Exception>(delegate { chart.SaveImage(new MemoryStream(), format); });
			Assert.Equal("ImageFormat not supported", error.Message);
		}

		/// <summary>
		/// A bitmap goes to the clipboard through Windows Forms; a metafile through the user32
		/// clipboard calls, which only Windows has.
		/// </summary>
		[Fact]
		public void MetafileGoesToTheClipboardThroughWindowsOnly()
		{
			C1Chart chart = MakeChart();
			chart.CopyToClipboard(ImageFormat.Bmp);

			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				chart.CopyToClipboard(ImageFormat.Emf);
			else
				Assert.ThrowsAny<TypeLoadException>(delegate { chart.CopyToClipboard(ImageFormat.Emf); });
		}

		/// <summary>
		/// The chart is drawn into the page of its print document, fitted into the margins with
		/// its proportions, as a print preview shows it (raising PrintPage as a print controller
		/// does; no printer is needed).
		/// </summary>
		[Fact]
		public void PrintedPageHoldsTheChartFittedIntoTheMargins()
		{
			C1Chart chart = MakeChart();
			Rectangle margins = new Rectangle(100, 100, 650, 900);
			using (Bitmap page = new Bitmap(850, 1100))
			using (Bitmap screen = (Bitmap)chart.GetImage())
			{
				using (Graphics g = Graphics.FromImage(page))
				{
					g.Clear(Color.White);
					PrintPageEventArgs e = new PrintPageEventArgs(g, margins, new Rectangle(0, 0, 850, 1100), new PageSettings());
					typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart.PrintDocument, new object[] { e });
					Assert.False(e.HasMorePages);
				}
				// 650 / 400 is the scale that fits: the chart spans the margins' width and
				// 300 * 1.625 = 487 of their height, down to y = 587.
				Assert.Equal(Color.LightBlue.ToArgb(), page.GetPixel(103, 103).ToArgb());
				Assert.Equal(Color.LightBlue.ToArgb(), page.GetPixel(746, 103).ToArgb());
				Assert.Equal(Color.White.ToArgb(), page.GetPixel(97, 300).ToArgb());
				Assert.Equal(Color.White.ToArgb(), page.GetPixel(753, 300).ToArgb());
				for (int x = 100; x < 750; x++)
				{
					Assert.NotEqual(Color.White.ToArgb(), page.GetPixel(x, 584).ToArgb());
					Assert.Equal(Color.White.ToArgb(), page.GetPixel(x, 592).ToArgb());
				}
				int red = 0;
				for (int y = 100; y < 588; y++)
					for (int x = 100; x < 750; x++)
						if (page.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())
							red++;
				Assert.True(red > 0);
			}
		}
	}
}
