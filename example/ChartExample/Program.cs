namespace ChartExample
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Win.C1Chart;

	/// <summary>
	/// A form that holds one chart: a header, a footer, a legend and two XY series.
	/// </summary>
	public class ChartForm : Form
	{
		internal C1Chart Chart;

		public ChartForm()
		{
			Text = "Chart example";
			ClientSize = new Size(640, 480);

			Chart = new C1Chart();
			Chart.Dock = DockStyle.Fill;
			Chart.Header.Text = "Monthly sales";
			Chart.Footer.Text = "Units sold per month";
			Chart.Legend.Visible = true;

			ChartGroup group = Chart.ChartGroups[0];
			group.ChartType = Chart2DTypeEnum.XYPlot;
			AddSeries(group, "North", new double[] { 1, 2, 3, 4, 5, 6 }, new double[] { 20, 34, 29, 45, 52, 48 });
			AddSeries(group, "South", new double[] { 1, 2, 3, 4, 5, 6 }, new double[] { 12, 18, 25, 22, 30, 41 });

			Controls.Add(Chart);
		}

		private static void AddSeries(ChartGroup group, string label, double[] x, double[] y)
		{
			ChartDataSeries series = group.ChartData.SeriesList.AddNewSeries();
			series.Label = label;
			series.X.CopyDataIn(x);
			series.Y.CopyDataIn(y);
		}

		/// <summary>
		/// Shows the form; with "--png file" it saves the chart as a PNG instead and exits.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			ChartForm form = new ChartForm();
			if (args.Length == 2 && args[0] == "--png")
			{
				form.Show();
				Application.DoEvents();
				using (Bitmap bitmap = new Bitmap(form.Chart.Width, form.Chart.Height))
				{
					form.Chart.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
					bitmap.Save(args[1], System.Drawing.Imaging.ImageFormat.Png);
				}
				form.Close();
				return;
			}
			Application.Run(form);
		}
	}
}
