/*
 * Dialog that lets the user pick a chart's data source from candidate objects and edit its
 * bindings in an embedded editor. The constructor fills the combo box, preselecting the chart's
 * current source, and snapshots the chart's serialized state and data source. Each selection
 * change passes the chosen source's bindable columns to the editor. OK assigns the selected source
 * to the chart; Cancel restores the snapshot and reapplies the chart's images.
 */
using System;
using System.Drawing;
using System.IO.IsolatedStorage;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using C1.Util.Localization;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart.DataBinding {
	/// <summary>
	/// Dialog that selects the data source of a chart.
	/// </summary>
	public class DataBindingForm : System.Windows.Forms.Form {
		private System.Windows.Forms.ComboBox cbDataSource;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components;
		private C1Chart chart;
		private string chartData;
		private object originalDataSource;
		private object[] dataSources;
		private DataTable _chartBindingDataTable = new DataTable();
		private DataGridTableStyle gridTableStyle;
		private DataBindingEditor dataBindingEditor1;
		private System.Windows.Forms.Panel panel1;
		private bool firstPaint;

		#region Properties
		/// <summary>
		/// Maps the combo index straight into dataSources, so it relies on the setter adding
		/// exactly one item per array element in array order; index -1 and a "(null)" slot both
		/// yield null.
		/// </summary>
		private object SelectedDataSource {
			get {
				int itemIndex = cbDataSource.SelectedIndex;
				if (itemIndex >= 0) {
					return dataSources[itemIndex];
				}
				return null;
			}
		}

		private object[] DataSources {
			get {
				return dataSources;
			}
			set {
				// Repopulates only when a different array reference is assigned.
				if (dataSources != value) {
					dataSources = value;
					// Populate the combo box.
					cbDataSource.Items.Clear();
					if (dataSources != null) {
						int cnt = dataSources.Length;
						int idx = -1;
						for (int i = 0; i < cnt; i++) {
							if (dataSources[i] == null) {
								cbDataSource.Items.Add("(null)");
							} else {
								cbDataSource.Items.Add(dataSources[i]);
							}
							// The last matching entry wins, and with no match idx stays -1 so
							// nothing is selected; a null chart source matches a null slot,
							// selecting "(null)".
							if (this.chart != null && this.chart.DataSource == dataSources[i]) {
								idx = i;
							}
						}
						cbDataSource.SelectedIndex = idx;
					}
				}
			}
		}
		#endregion

		#region Constructor / Dispose

		/// <summary>
		/// Creates the form for the specified chart and candidate data sources.
		/// </summary>
		public DataBindingForm(C1Chart chart, object[] dataSources)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Check arguements
			if (chart == null) throw new ArgumentNullException();
			this.chart = chart;
			// With no candidates, a chart that has a source gets {null, source}, offering "(null)"
			// plus the current source; otherwise the list is a single null slot.
			if (dataSources==null || dataSources.Length == 0) {
				if (this.chart.DataSource != null) {
					dataSources = new object[] {null, this.chart.DataSource};
				} else dataSources = new object[1];
			}
			DataSources = dataSources;
			dataBindingEditor1.Chart = this.chart;

			// Localization
			ControlLocalizer.Localize(this, components);

			// keep values.
			this.chartData = this.chart.SaveChartToString();
			// This source and the serialized chartData are what Cancel restores.
			this.originalDataSource = this.chart.DataSource;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cbDataSource = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dataBindingEditor1 = new C1.Win.C1Chart.DataBinding.DataBindingEditor();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// cbDataSource
			// 
			this.cbDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDataSource.Location = new System.Drawing.Point(120, 8);
			this.cbDataSource.Name = "cbDataSource";
			this.cbDataSource.Size = new System.Drawing.Size(184, 21);
			this.cbDataSource.TabIndex = 0;
			this.cbDataSource.SelectedIndexChanged += new System.EventHandler(this.cbDataSource_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 21);
			this.label1.TabIndex = 2;
			this.label1.Text = "Select data source:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(328, 344);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "Ok";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(432, 344);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// dataBindingEditor1
			// 
			this.dataBindingEditor1.Chart = null;
			this.dataBindingEditor1.Location = new System.Drawing.Point(0, 32);
			this.dataBindingEditor1.Name = "dataBindingEditor1";
			this.dataBindingEditor1.Size = new System.Drawing.Size(512, 296);
			this.dataBindingEditor1.TabIndex = 9;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.Location = new System.Drawing.Point(8, 328);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(496, 4);
			this.panel1.TabIndex = 10;
			// 
			// DataBindingForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(514, 376);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.dataBindingEditor1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cbDataSource);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "DataBindingForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "C1Chart Data Binding";
			this.Load += new System.EventHandler(this.DataBindingForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region ** event handlers

		private void cbDataSource_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Update the editor's data members based on the current data source selection.
			object selObject = this.SelectedDataSource;
			string[] members = null;
			if (selObject != null) {
				// For a null selection members stays null and the editor receives null.
				members = C1.Win.C1Chart.DataBinding.DataBindingHelper.GetBindableColumns(chart, selObject);
			}
			this.dataBindingEditor1.SetAvailableMembers(members);
		}

		private void DataBindingForm_Load(object sender, System.EventArgs e) {
			this.firstPaint = true;
		}

		private void btnOK_Click(object sender, System.EventArgs e) {
			((baseChart)this.chart).isDeserializing = true;
			this.chart.DataSource = this.SelectedDataSource;
			((baseChart)this.chart).isDeserializing = false;
			// Setting the result before Close lets the ShowDialog caller see OK.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The button's DialogResult of Cancel closes the dialog; this handler only restores state.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
			// restore values.
			Image backImg = this.chart.BackgroundImage;
			// Images are captured before LoadChartFromString and set again afterwards, so the
			// reload does not lose them; the background image is reapplied only when it was
			// non-null.
			Image[] imgs = C1.Win.C1Chart.Designer.ChartDesignHelper.GetChartImages(this.chart);
			this.chart.DataSource = this.originalDataSource;
			this.chart.LoadChartFromString(this.chartData);
			if (backImg != null)
				this.chart.BackgroundImage = backImg;
			C1.Win.C1Chart.Designer.ChartDesignHelper.SetChartImages(this.chart, imgs);
		}
		#endregion
	}
}
