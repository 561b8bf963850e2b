/*
 * A user control that binds a chart's data series arrays to named data fields. A tree shows each
 * chart group, its series and each series' X and Y arrays, with Y1 to Y3 added in extended mode; a
 * list box holds the field names passed to SetAvailableMembers. An array is bound by setting its
 * DataField, either with the Bind button or by dragging a field name from the list onto an array
 * node; Unbind clears it. Each change relabels the node and re-evaluates which buttons are
 * enabled. Two link labels switch between basic and extended arrays and between all fields and
 * unbound fields only.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Util.Localization;

namespace C1.Win.C1Chart.DataBinding
{
	/// <summary>
	/// DataBindingEditor.
	/// </summary>
	internal class DataBindingEditor : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TreeView	_treeView;
		private System.Windows.Forms.Label		_lbSeries;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label		_lblDataMembers;
		private System.Windows.Forms.ListBox	_lbDataMembers;
		private System.Windows.Forms.Button		_btnBind;
		private System.Windows.Forms.Button		_btnUnbind;
		private System.Windows.Forms.LinkLabel	_lnkDataMembers;
		private System.Windows.Forms.LinkLabel	_lnkDataSeries;
		private C1Chart editorChart;
		/// <summary>
		/// Full field list from the last SetAvailableMembers call; RefreshDataMembers reloads the
		/// list box from it before filtering out bound fields.
		/// </summary>
		private string[] _fields;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label GroupData;
		private System.Windows.Forms.Label LabelSeries;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// When false, the list box hides every field already bound to an array node in the tree.
		/// It starts true, which matches the link's initial "Show Unbound" text.
		/// </summary>
		private bool _showAllFields = true;
		private bool ShowAllFields
		{
			get { return _showAllFields; }
			// Acts only on a real change. The link text names the mode the next click switches to,
			// and the field list is rebuilt for the new mode.
			set
			{
				if (_showAllFields != value)
				{
					_showAllFields = value;
					if (!_showAllFields)
						_lnkDataMembers.Text = ControlLocalizer.GetString("Show All");
					else
						_lnkDataMembers.Text = ControlLocalizer.GetString("Show Unbound");
					RefreshDataMembers();
				}
			}
		}

		public C1Chart Chart
		{
			get { return editorChart; }
			// Assigning a different chart rebuilds the tree; assigning the same instance again
			// does nothing.
			set
			{
				if (editorChart != value)
				{
					editorChart = value;
					RefreshData();
				}
			}
		}

		/// <summary>
		/// Replaces the field list. When a chart is attached, it also clears the chart's data field
		/// bindings and rebuilds the tree, so no array stays bound to a field of the previous
		/// source. Null or empty input leaves the list box empty.
		/// </summary>
		public void SetAvailableMembers(string[] fields)
		{
			_fields = fields;
			_lbDataMembers.Items.Clear();
			if (fields != null && fields.Length > 0)
			{
				for (int i = 0; i < fields.Length; i++)
					_lbDataMembers.Items.Add(fields[i]);
			}
			if (editorChart != null)
			{
				editorChart.ClearDataFields();
				RefreshData();
				
				// RefreshData adds only X and Y nodes. The link reads "Show Extended Data" while
				// in basic mode, so any other text means extended mode and Y1 to Y3 must be added
				// back.
				string extend = ControlLocalizer.GetString("Show Extended Data");
				bool isExpanded = _lnkDataSeries.Text != extend;
				ExpandDataSeries(isExpanded);
			}
		}

		/// <summary>
		/// Relabels an array node from its binding, recovering the axis prefix from the node's
		/// current text; for example "Y2: Price" becomes "Y2" after unbinding. Y1, Y2 and Y3 are
		/// tested before plain Y, otherwise "Y1: ..." would be read with prefix Y. Nodes whose Tag
		/// is not a ChartDataArray are left unchanged.
		/// </summary>
		private void TreeViewNodeChanged(TreeNode node)
		{
			ChartDataArray array = node.Tag as ChartDataArray;
			if (array != null)
			{
				string prefix = "";
				if (node.Text.StartsWith("X"))
					prefix = "X";
				else if (node.Text.StartsWith("Y1"))
					prefix = "Y1";
				else if (node.Text.StartsWith("Y2"))
					prefix = "Y2";
				else if (node.Text.StartsWith("Y3"))
					prefix = "Y3";
				else if (node.Text.StartsWith("Y"))
					prefix = "Y";

				// Bound and unbound arrays use different image pairs from imageList1, so the
				// binding state is visible in the tree.
				if (array.DataField.Length > 0)
				{
					node.Text = string.Format("{0}: {1}", prefix, array.DataField);
					node.ImageIndex = 7;
					node.SelectedImageIndex = 6;
				}
				else
				{
					node.Text = prefix;
					node.ImageIndex = 5;
					node.SelectedImageIndex = 4;
				}
			}
		}

		/// <summary>
		/// Rebuilds the tree from the chart: one node per group, one per series and X and Y array
		/// nodes under each series. Each node's Tag holds the chart object, so handlers tell node
		/// kinds apart by type. The tree is cleared even when no chart is set.
		/// </summary>
		private void RefreshData()
		{
			_treeView.Nodes.Clear();
			if (editorChart == null)
				return;

			// Suppresses repainting while many nodes are added; EndUpdate below resumes it.
			_treeView.BeginUpdate();

			foreach (ChartGroup group in editorChart.ChartGroups.ChartGroupsCollection)
			{
				TreeNode groupNode = _treeView.Nodes.Add(group.Name);
				groupNode.Tag = group;
				groupNode.ImageIndex = 1;
				groupNode.SelectedImageIndex = 0;

				foreach (ChartDataSeries series in group.ChartData.SeriesList)
				{
					TreeNode seriesNode = groupNode.Nodes.Add(series.Label);
					seriesNode.Tag = series;
					seriesNode.ImageIndex = 3;
					seriesNode.SelectedImageIndex = 2;
					
					TreeNode arrayNode = seriesNode.Nodes.Add("X");
					arrayNode.Tag = series.X;
					TreeViewNodeChanged(arrayNode);
					arrayNode = seriesNode.Nodes.Add("Y");
					arrayNode.Tag = series.Y;
					TreeViewNodeChanged(arrayNode);
				}
			}

			_treeView.ExpandAll();
			_treeView.EndUpdate();
		}

		/// <summary>
		/// Sets button states from the kind of the selected node. For an array, Bind needs an
		/// unbound array and a selected field, Unbind needs a bound array, and both series buttons
		/// are off. For a group only Add is enabled, and for a series only Remove. With no
		/// selection, every button keeps its current state.
		/// </summary>
		private void RefreshButtons()
		{
			TreeNode node = _treeView.SelectedNode;
			if (node != null)
			{
				if (node.Tag is ChartDataArray)
				{
					ChartDataArray array = (ChartDataArray)node.Tag;
					_btnBind.Enabled = (array.DataField.Length == 0)
                        && (_lbDataMembers.SelectedIndex >= 0);
					_btnUnbind.Enabled = (array.DataField.Length > 0);
					button1.Enabled = false;
					button2.Enabled = false;
				}
				else
				{
					button1.Enabled = node.Tag is ChartGroup;
					button2.Enabled = node.Tag is ChartDataSeries;
				}
			}
		}

		#region constructors
		public DataBindingEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponents();
			// Assigned after InitializeComponents creates the image list; the image indices set on
			// tree nodes refer to its entries.
			_treeView.ImageList = imageList1;
            // Called once all child controls and the component container exist, so the localizer
            // is given the finished control.
            ControlLocalizer.Localize(this, this.components);
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns imageList1 (created with it as container), so disposing it also
			// releases the image list.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponents()
		{
			this.components = new System.ComponentModel.Container();
			// Supplies the serialized image stream that is loaded into imageList1 further down.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataBindingEditor));
			this._treeView = new System.Windows.Forms.TreeView();
			this._lbSeries = new System.Windows.Forms.Label();
			this._lbDataMembers = new System.Windows.Forms.ListBox();
			this._lblDataMembers = new System.Windows.Forms.Label();
			this._btnBind = new System.Windows.Forms.Button();
			this._btnUnbind = new System.Windows.Forms.Button();
			this._lnkDataMembers = new System.Windows.Forms.LinkLabel();
			this._lnkDataSeries = new System.Windows.Forms.LinkLabel();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.GroupData = new System.Windows.Forms.Label();
			this.LabelSeries = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);

			// Layout stays suspended while the children are configured and is resumed at the end.
			this.SuspendLayout();


			//
			// _treeView
			//
			this._treeView.AllowDrop = true;
			// Dropping is enabled so that field names dragged from the list box can land on array
			// nodes.
			this._treeView.Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left;
			// Keeps the selected node highlighted after focus moves to the list or buttons, which
			// act on that selection.
			this._treeView.HideSelection = false;
			this._treeView.ImageIndex = -1;
			this._treeView.Location = new System.Drawing.Point(8, 28);
			this._treeView.Name = "tvSeries";
			this._treeView.SelectedImageIndex = -1;
			this._treeView.Size = new System.Drawing.Size(248, 224);
			this._treeView.TabIndex = 0;
			// AfterSelect keeps button states in step with the selection; the three drag events
			// accept field names dropped onto array nodes.
			this._treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSeries_AfterSelect);
			this._treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvSeries_DragEnter);
			this._treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvSeries_DragDrop);
			this._treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.tvSeries_DragOver);
            // 
            // _lbDataMembers
            // 
            this._lbDataMembers.Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lbDataMembers.HorizontalScrollbar = true;
            this._lbDataMembers.IntegralHeight = false;
            this._lbDataMembers.Location = new System.Drawing.Point(328, 28);
            this._lbDataMembers.Name = "lbDataMembers";
            this._lbDataMembers.Size = new System.Drawing.Size(144, 224);
            this._lbDataMembers.TabIndex = 2;
            // MouseDown starts dragging the selected field; SelectedIndexChanged re-evaluates
            // whether Bind is enabled.
            this._lbDataMembers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbDataMembers_MouseDown);
            this._lbDataMembers.SelectedIndexChanged += new System.EventHandler(this.lbDataMembers_SelectedIndexChanged);
			//
			// _lbSeries
			//
			this._lbSeries.Location = new System.Drawing.Point(8, 8);
			this._lbSeries.Name = "label1";
			this._lbSeries.Size = new System.Drawing.Size(100, 20);
			this._lbSeries.TabIndex = 1;
			this._lbSeries.Text = "Data Series:";
			//
			// _lblDataMembers
			//
			this._lblDataMembers.Location = new System.Drawing.Point(328, 8);
			this._lblDataMembers.Name = "label2";
			this._lblDataMembers.Size = new System.Drawing.Size(160, 20);
			this._lblDataMembers.TabIndex = 3;
			this._lblDataMembers.Text = "Available Data Members:";

			//
			// _btnBind
			//
			this._btnBind.Enabled = false;
			// Bind and Unbind start disabled; RefreshButtons enables them once an array node is
			// selected.
			this._btnBind.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._btnBind.Location = new System.Drawing.Point(264, 48);
			this._btnBind.Name = "btnBind";
            this._btnBind.Size = new System.Drawing.Size(56, 23);
            this._btnBind.TabIndex = 4;
            this._btnBind.Text = "Bind";
            this._btnBind.Click += new System.EventHandler(this._btnBind_Click);
			//
			// _btnUnbind
			//
			this._btnUnbind.Enabled = false;
			this._btnUnbind.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._btnUnbind.Location = new System.Drawing.Point(264, 80);
			this._btnUnbind.Name = "btnUnbind";
			this._btnUnbind.Size = new System.Drawing.Size(56, 23);
			this._btnUnbind.TabIndex = 5;
			this._btnUnbind.Text = "Unbind";
			this._btnUnbind.Click += new System.EventHandler(this._btnUnbind_Click);
			//
			// _lnkDataMembers
			//
			this._lnkDataMembers.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this._lnkDataMembers.Location = new System.Drawing.Point(328, 256);
			this._lnkDataMembers.Name = "llDataMembersFilter";
            this._lnkDataMembers.Size = new System.Drawing.Size(150, 20);
            this._lnkDataMembers.TabIndex = 7;
            this._lnkDataMembers.TabStop = true;
            // Must match _showAllFields starting as true.
            this._lnkDataMembers.Text = "Show Unbound";
            this._lnkDataMembers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lnkDataMembers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lnkDataMembers_LinkClicked);
			//
			// _lnkDataSeries
			//
			this._lnkDataSeries.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this._lnkDataSeries.Location = new System.Drawing.Point(8, 256);
			this._lnkDataSeries.Name = "llDataSeriesFilter";
            this._lnkDataSeries.Size = new System.Drawing.Size(150, 20);
            this._lnkDataSeries.TabIndex = 8;
            this._lnkDataSeries.TabStop = true;
            // The link handler and SetAvailableMembers compare this text with the localized "Show
            // Extended Data" string to tell which mode is active.
            this._lnkDataSeries.Text = "Show Extended Data";
            this._lnkDataSeries.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this._lnkDataSeries.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(DataBindingEditor_LinkClicked);

			//
			// button1
			//
			this.button1.Location = new System.Drawing.Point(264, 144);
			this.button1.Name = "btnAddSeries";
			this.button1.Size = new System.Drawing.Size(56, 23);
			this.button1.TabIndex = 9;
			this.button1.Text = "Add";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			//
			// button2
			//
			this.button2.Location = new System.Drawing.Point(264, 176);
			this.button2.Name = "btnRemoveSeries";
			this.button2.Size = new System.Drawing.Size(56, 23);
			this.button2.TabIndex = 10;
			this.button2.Text = "Remove";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			//
			// GroupData
			//
			this.GroupData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.GroupData.Location = new System.Drawing.Point(262, 32);
			this.GroupData.Name = "label3";
			this.GroupData.Size = new System.Drawing.Size(60, 16);
			this.GroupData.TabIndex = 11;
			this.GroupData.Text = "Fields";
			this.GroupData.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// LabelSeries
			//
			this.LabelSeries.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.LabelSeries.Location = new System.Drawing.Point(262, 128);
			this.LabelSeries.Name = "label4";
			this.LabelSeries.Size = new System.Drawing.Size(60, 16);
			this.LabelSeries.TabIndex = 12;
			this.LabelSeries.Text = "Series";
			this.LabelSeries.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// imageList1
			//
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			// The node image indices 0 to 7 used in this control refer to entries of this stream.
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.White;
			//
			// DataBindingEditor
			//
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.LabelSeries,
																		  this.GroupData,
																		  this.button2,
																		  this.button1,
																		  this._lnkDataSeries,
																		  this._lnkDataMembers,
																		  this._btnUnbind,
																		  this._btnBind,
																		  this._lblDataMembers,
																		  this._lbDataMembers,
																		  this._lbSeries,
																		  this._treeView});
			this.Name = "DataBindingEditor";
			this.Size = new System.Drawing.Size(480, 288);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Binds the selected array node to the selected field name. When only unbound fields are
		/// shown, the list is refreshed so that the newly used field disappears from it.
		/// </summary>
		private void _btnBind_Click(object sender, System.EventArgs e)
		{
			TreeNode node = _treeView.SelectedNode;
			if (node != null && node.Tag is ChartDataArray)
			{
				ChartDataArray array = (ChartDataArray)node.Tag;
				if (_lbDataMembers.SelectedIndex >= 0)
				{
					array.DataField = (string)_lbDataMembers.Items[_lbDataMembers.SelectedIndex];
					TreeViewNodeChanged(node);
					RefreshButtons();
					if (!ShowAllFields)
						RefreshDataMembers();
				}
			}
		}

		private void tvSeries_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			RefreshButtons();
		}

		private void lbDataMembers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RefreshButtons();
		}

		/// <summary>
		/// Returns every node, at any depth, whose Tag is exactly of the given type; subclass
		/// instances do not match because the check compares GetType() for equality.
		/// </summary>
		private TreeNode[] FindNodesByType(Type type)
		{
			ArrayList list = new ArrayList();
			FindNodesByType(type, list, _treeView.Nodes);
			return (TreeNode[])list.ToArray(typeof(TreeNode));
		}

		/// <summary>
		/// Drop coordinates arrive in screen space and are converted to tree client coordinates
		/// before hit-testing. Dropping on an array that is already bound replaces its field.
		/// </summary>
		private void tvSeries_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);
			pt = _treeView.PointToClient(pt);
			TreeNode node = _treeView.GetNodeAt(pt.X, pt.Y);
			if (node != null)
			{
				if (node.Tag is ChartDataArray)
				{
					ChartDataArray array = (ChartDataArray)node.Tag;
					array.DataField = e.Data.GetData(DataFormats.Text).ToString();
					TreeViewNodeChanged(node);
					RefreshButtons();
				}
			}
		}

		/// <summary>
		/// Move is allowed only while text data is over an array node; anywhere else the cursor
		/// shows no drop.
		/// </summary>
		private void tvSeries_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				Point pt = new Point(e.X, e.Y);
				pt = _treeView.PointToClient(pt);
				TreeNode node = _treeView.GetNodeAt(pt.X, pt.Y);
				if (node != null && node.Tag is ChartDataArray)
				{
					e.Effect = DragDropEffects.Move;
				}
				else e.Effect = DragDropEffects.None;
			}
			else e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Accepts the drag on entry; DragOver then narrows the effect for each node under the
		/// cursor.
		/// </summary>
		private void tvSeries_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Starts a drag carrying the selected item's text; DoDragDrop returns only after the drop
		/// or a cancel.
		/// </summary>
		private void lbDataMembers_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			RefreshButtons();
			if (_lbDataMembers.SelectedIndex >= 0)
			{
				string text = _lbDataMembers.Items[_lbDataMembers.SelectedIndex].ToString();
				_lbDataMembers.DoDragDrop(text, DragDropEffects.Move);
			}
		}


		/// <summary>
		/// Switches between basic and extended arrays; the link text names the mode a click will
		/// switch to. The field list is refreshed afterward because adding or removing array nodes
		/// changes which fields count as bound.
		/// </summary>
		private void DataBindingEditor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string ext = ControlLocalizer.GetString("Show Extended Data");
			if (_lnkDataSeries.Text == ext)
			{
				_lnkDataSeries.Text = ControlLocalizer.GetString("Show Basic Data");
				ExpandDataSeries(true);
			}
			else
			{
				_lnkDataSeries.Text = ext;
				ExpandDataSeries(false);
			}
			RefreshDataMembers();
		}

		private void _lnkDataMembers_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowAllFields = !ShowAllFields;
		}

		/// <summary>
		/// An empty DataField counts as unbound both in TreeViewNodeChanged and in RefreshButtons.
		/// </summary>
		private void _btnUnbind_Click(object sender, System.EventArgs e)
		{
			TreeNode node = _treeView.SelectedNode;
			if (node != null && node.Tag is ChartDataArray)
			{
				ChartDataArray array = (ChartDataArray)node.Tag;
				if (array.DataField.Length > 0)
				{
					array.DataField = "";
					TreeViewNodeChanged(node);
					RefreshButtons();
					if (!ShowAllFields)
						RefreshDataMembers();
				}
			}
		}

		/// <summary>
		/// Expanding adds Y1, Y2 and Y3 only to series nodes that have exactly their two base
		/// nodes, so repeated calls add no duplicates. Collapsing removes indexes 4, 3 and 2 from
		/// the highest down, so each removal leaves the remaining indexes valid; X and Y at 0 and 1
		/// stay.
		/// </summary>
		private void ExpandDataSeries(bool expand)
		{
			TreeNode[] seriesList = FindNodesByType(typeof(ChartDataSeries));

			_treeView.BeginUpdate();
			foreach (TreeNode seriesNode in seriesList)
			{
				ChartDataSeries series = (ChartDataSeries)seriesNode.Tag;
				if (expand)
				{
					if (seriesNode.Nodes.Count == 2)
					{
						TreeNode arrayNode = seriesNode.Nodes.Add("Y1");
						arrayNode.Tag = series.Y1;
						TreeViewNodeChanged(arrayNode);
						arrayNode = seriesNode.Nodes.Add("Y2");
						arrayNode.Tag = series.Y2;
						TreeViewNodeChanged(arrayNode);
						arrayNode = seriesNode.Nodes.Add("Y3");
						arrayNode.Tag = series.Y3;
						TreeViewNodeChanged(arrayNode);
					}
				}
				else
				{
					if (seriesNode.Nodes.Count >= 5) seriesNode.Nodes.RemoveAt(4);
					if (seriesNode.Nodes.Count >= 4) seriesNode.Nodes.RemoveAt(3);
					if (seriesNode.Nodes.Count >= 3) seriesNode.Nodes.RemoveAt(2);
				}
			}
			_treeView.EndUpdate();
		}

		/// <summary>
		/// The full list is reloaded first whenever the count differs from _fields. For example,
		/// with 5 fields and 2 of them hidden the box holds 3 items, so it is reloaded to 5 and the
		/// 2 bound fields are removed again. Each array removes at most one matching item because
		/// of the break.
		/// </summary>
		private void RefreshDataMembers()
		{
			_lbDataMembers.BeginUpdate();
			if (_fields != null && _fields.Length != _lbDataMembers.Items.Count)
			{
				_lbDataMembers.Items.Clear();
				_lbDataMembers.Items.AddRange(_fields);
			}

			if (!_showAllFields)
			{
				// remove fields that are already used
				TreeNode[] dataArrays = FindNodesByType(typeof(ChartDataArray));
				foreach (TreeNode node in dataArrays)
				{
					ChartDataArray array = (ChartDataArray)node.Tag;
					for (int i = 0; i < _lbDataMembers.Items.Count; i++)
					{
						if ((string)_lbDataMembers.Items[i] == array.DataField)
						{
							_lbDataMembers.Items.RemoveAt(i);
							break;
						}
					}
				}
			}
			_lbDataMembers.EndUpdate();
		}

		/// <summary>
		/// Recursive helper that walks the tree depth-first and appends matches to list.
		/// </summary>
		private void FindNodesByType(Type type, ArrayList list, TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Tag != null && node.Tag.GetType() == type)
					list.Add(node);
				if (node.Nodes.Count > 0)
					FindNodesByType(type, list, node.Nodes);
			}
		}

		/// <summary>
		/// Adds a new series to the selected group's series list, then rebuilds the tree from the
		/// chart.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			TreeNode node = _treeView.SelectedNode;
			if (node != null && node.Tag is ChartGroup)
			{
				ChartGroup group = (ChartGroup)node.Tag;
				group.ChartData.SeriesList.AddNewSeries();
				RefreshData();
			}		
		}

		/// <summary>
		/// Removes the selected series from the series list it belongs to, then rebuilds the tree.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			TreeNode node = _treeView.SelectedNode;
			if (node != null && node.Tag is ChartDataSeries)
			{
				ChartDataSeries series = (ChartDataSeries)node.Tag;
				series.Data.SeriesList.Remove(series);
				RefreshData();
			}
		}
	}
}
