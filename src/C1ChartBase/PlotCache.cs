namespace C1.Win.C1ChartBase
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Printing;
	using System.Windows.Forms;

	/// <summary>
	/// Prints a chart: a print document whose page the chart's paint callback draws, scaled by
	/// the PrintScale into the print area (the page margins unless a rectangle is given), and
	/// the page setup and print dialogs over that document.
	/// </summary>
	internal class PlotCache
	{
		private baseChart chart;
		private PaintCallback paint;
		private PrintDocument document = new PrintDocument();
		private bool useDialog = true;
		private PrintScale scale = PrintScale.Fit;
		private Rectangle area = Rectangle.Empty;

		internal PlotCache(baseChart chart, PlotCache.PaintCallback paint)
		{
			this.chart = chart;
			this.paint = paint;
			document.PrintPage += new PrintPageEventHandler(PrintPage);
		}

		/// <summary>
		/// The document the chart prints through; its page is the chart.
		/// </summary>
		internal PrintDocument Document
		{
			get { return document; }
		}

		/// <summary>
		/// Prints the chart scaled into the page margins.
		/// </summary>
		internal void PrintChart(PrintScale scaling)
		{
			PrintChart(scaling, Rectangle.Empty);
		}

		/// <summary>
		/// Prints the chart scaled into the rectangle of the page (in hundredths of an inch); an
		/// empty rectangle stands for the page margins.
		/// </summary>
		internal void PrintChart(PrintScale scaling, Rectangle r)
		{
			PrintChart(scaling, r, null);
		}

		/// <summary>
		/// Prints the chart scaled into the rectangle on pages set up by the page settings (the
		/// document's own when null).
		/// </summary>
		internal void PrintChart(PrintScale scaling, Rectangle r, PageSettings ps)
		{
			scale = scaling;
			area = r;
			if (ps != null)
			{
				document.DefaultPageSettings = ps;
				document.PrinterSettings = ps.PrinterSettings;
			}
			PrintChart();
		}

		/// <summary>
		/// Sets whether printing first shows the print dialog.
		/// </summary>
		internal void SetPrintDialogUsage(bool showDialog)
		{
			useDialog = showDialog;
		}

		/// <summary>
		/// Whether printing first shows the print dialog.
		/// </summary>
		internal bool GetPrintDialogUsage()
		{
			return useDialog;
		}

		/// <summary>
		/// Shows the print dialog (the printer and its settings) for the document.
		/// </summary>
		internal void ShowPrintDialog()
		{
			using (PrintDialog dialog = new PrintDialog())
			{
				dialog.Document = document;
				dialog.ShowDialog(chart);
			}
		}

		/// <summary>
		/// Prints the chart, after the print dialog when that is in use; cancelling the dialog
		/// prints nothing.
		/// </summary>
		internal void PrintChart()
		{
			if (useDialog)
			{
				using (PrintDialog dialog = new PrintDialog())
				{
					dialog.Document = document;
					if (dialog.ShowDialog(chart) != DialogResult.OK)
						return;
				}
			}
			document.Print();
		}

		/// <summary>
		/// Shows the page setup dialog (paper, orientation, margins) for the document.
		/// </summary>
		internal void ShowPageSetupDialog()
		{
			using (PageSetupDialog dialog = new PageSetupDialog())
			{
				dialog.Document = document;
				dialog.ShowDialog(chart);
			}
		}

		/// <summary>
		/// Draws the chart as it is on the screen, transformed into the print area: at its
		/// screen size for None, as large as fits with its proportions for Fit, filling the area
		/// for Stretch. Print units are hundredths of an inch.
		/// </summary>
		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			Rectangle bounds = area.IsEmpty ? e.MarginBounds : area;
			Size size = chart.Size;
			float sx = (float)bounds.Width / size.Width;
			float sy = (float)bounds.Height / size.Height;
			if (scale == PrintScale.None)
			{
				using (Graphics screen = chart.CreateGraphics())
				{
					sx = 100f / screen.DpiX;
					sy = 100f / screen.DpiY;
				}
			}
			else if (scale == PrintScale.Fit)
			{
				sx = sy = Math.Min(sx, sy);
			}
			GraphicsState state = e.Graphics.Save();
			e.Graphics.TranslateTransform(bounds.X, bounds.Y);
			e.Graphics.ScaleTransform(sx, sy);
			paint(e.Graphics, new Rectangle(Point.Empty, size));
			e.Graphics.Restore(state);
			e.HasMorePages = false;
		}

		/// <summary>
		/// Draws the chart into the graphics within the rectangle.
		/// </summary>
		internal delegate void PaintCallback(System.Drawing.Graphics g, System.Drawing.Rectangle r);
	}
}
