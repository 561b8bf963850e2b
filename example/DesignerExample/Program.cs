namespace DesignerExample
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using C1.Win.C1Chart;

	/// <summary>
	/// Does the forms designer's part for a chart: puts a C1Chart with two series on a design
	/// surface, runs the designer verb or smart-tag item named on the command line, answering
	/// its dialogs with OK, and prints what the chart became.
	/// </summary>
	public static class Program
	{
		private static int typeIndex = -1;
		private static int styleIndex = -1;

		/// <summary>
		/// Usage: DesignerExample [verb or smart-tag item [type index style index | value]].
		/// Without arguments it lists the verbs and items. The indexes pick a chart type and
		/// style in the wizard's lists; the value sets a smart-tag property such as ChartType.
		/// </summary>
		[STAThread]
		public static int Main(string[] args)
		{
			DesignSurface surface = new DesignSurface();
			surface.BeginLoad(typeof(Form));
			IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			C1Chart chart = (C1Chart)host.CreateComponent(typeof(C1Chart));
			((Form)host.RootComponent).Controls.Add(chart);
			AddSeries(chart, "North", new double[] { 20, 34, 29, 45, 52 });
			AddSeries(chart, "South", new double[] { 12, 18, 25, 22, 30 });

			ComponentDesigner designer = (ComponentDesigner)host.GetDesigner(chart);
			DesignerActionItemCollection items = designer.ActionLists[0].GetSortedActionItems();
			if (args.Length == 0)
			{
				foreach (DesignerVerb verb in designer.Verbs)
					Console.WriteLine("verb: " + verb.Text.Trim());
				foreach (DesignerActionItem item in items)
					Console.WriteLine("smart tag: " + item.DisplayName);
				return 0;
			}
			if (args.Length == 3)
			{
				typeIndex = int.Parse(args[1]);
				styleIndex = int.Parse(args[2]);
			}
			Application.Idle += new EventHandler(AnswerDialog);
			if (!Run(designer, items, args))
			{
				Console.WriteLine("no verb or smart-tag item named " + args[0]);
				return 1;
			}
			ChartGroup group = chart.ChartGroups[0];
			Console.WriteLine("ChartType={0} Stacked={1} Inverted={2} Use3D={3} Pie.InnerRadius={4} Series={5}",
				group.ChartType, group.Stacked, chart.ChartArea.Inverted, group.Use3D, group.Pie.InnerRadius,
				group.ChartData.SeriesList.Count);
			return 0;
		}

		private static void AddSeries(C1Chart chart, string label, double[] y)
		{
			ChartDataSeries series = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series.Label = label;
			series.X.CopyDataIn(new double[] { 1, 2, 3, 4, 5 });
			series.Y.CopyDataIn(y);
		}

		/// <summary>
		/// Runs the verb or item whose text starts with the name; false when there is none.
		/// </summary>
		private static bool Run(ComponentDesigner designer, DesignerActionItemCollection items, string[] args)
		{
			foreach (DesignerVerb verb in designer.Verbs)
			{
				if (verb.Text.Trim().StartsWith(args[0]))
				{
					Console.WriteLine("running verb: " + verb.Text.Trim());
					verb.Invoke();
					return true;
				}
			}
			foreach (DesignerActionItem item in items)
			{
				if (!item.DisplayName.StartsWith(args[0]))
					continue;
				Console.WriteLine("running smart tag: " + item.DisplayName);
				DesignerActionList list = designer.ActionLists[0];
				DesignerActionMethodItem method = item as DesignerActionMethodItem;
				if (method != null)
				{
					// Called by name, as a smart-tag panel does; Mono's DesignerActionMethodItem
					// has no Invoke of its own.
					list.GetType().GetMethod(method.MemberName).Invoke(list, null);
					return true;
				}
				// A property item sets the smart-tag list's property to the value given, or shows
				// it when none is given.
				PropertyDescriptor property = TypeDescriptor.GetProperties(list)[((DesignerActionPropertyItem)item).MemberName];
				if (args.Length < 2)
					Console.WriteLine(property.Name + "=" + property.GetValue(list));
				else
					property.SetValue(list, property.Converter.ConvertFromString(args[1]));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Stands in for the user once the dialog is up: picks the wizard's chart type and style
		/// when they were given, then closes it with OK (Yes for a question, Cancel for a file
		/// dialog, which needs a file the example has not got).
		/// </summary>
		private static void AnswerDialog(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms)
			{
				if (!form.Modal)
					continue;
				Console.WriteLine("dialog: " + form.Text);
				if (typeIndex >= 0)
				{
					ListBox types = FindListBox(form, 0);
					ListBox styles = FindListBox(form, 1);
					if (types != null && styles != null)
					{
						types.SelectedIndex = typeIndex;
						styles.SelectedIndex = styleIndex;
						Console.WriteLine("picked: " + types.SelectedItem + " / " + styles.SelectedItem);
					}
				}
				if (form.GetType().Name.Contains("MessageBox"))
					form.DialogResult = DialogResult.Yes;
				else if (form.GetType().Name.Contains("FileDialog"))
					form.DialogResult = DialogResult.Cancel;
				else
					form.DialogResult = DialogResult.OK;
				return;
			}
		}

		/// <summary>
		/// The list box with the index among the form's list boxes, in the order they were added.
		/// </summary>
		private static ListBox FindListBox(Control parent, int index)
		{
			int seen = 0;
			return FindListBox(parent, index, ref seen);
		}

		private static ListBox FindListBox(Control parent, int index, ref int seen)
		{
			foreach (Control control in parent.Controls)
			{
				ListBox box = control as ListBox;
				if (box != null && seen++ == index)
					return box;
				ListBox found = FindListBox(control, index, ref seen);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
