using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Collections;
using C1.Util.VisualEffects;
using C1.Util.Localization;

namespace C1.Win.C1Chart
{

	/// <summary>
	/// Provides a user interface for editing the visual effects of a chart.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
	public class SmartPainterEditor : System.Drawing.Design.UITypeEditor
	{
		private IWindowsFormsEditorService _winSvc = null;

		/// <summary>
		/// Gets the chart object.
		/// </summary>
		/// <param name="obj">Object being edited.</param>
		/// <returns><see cref="C1Chart"/> object.</returns>
		protected virtual C1.Win.C1Chart.C1Chart GetChart(object obj)
		{
			if (obj is C1.Win.C1Chart.C1Chart)
				return obj as C1.Win.C1Chart.C1Chart;

			return null;
		}

		/// <summary>
		/// Edits the value of the specified object using
		/// the editor style indicated by the GetEditStyle method.
		/// </summary>
		/// <param name="context">Represents a SmartPainter object context.</param>
		/// <param name="provider">IServiceProvider object.</param>
		/// <param name="value">The object to edit.</param>
		/// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && 
				context.Instance != null && 
				provider != null)
			{
				this._winSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (this._winSvc != null)
				{
					SmartPainter picker = value as SmartPainter;

					if (picker != null)
					{
						// The editor returns the same value object it was given; edits are made on
						// picker.Core in place, so the change notification below is what records
						// them.
						VisualEffectsDialog picker1 = new VisualEffectsDialog(picker.Core, context, this.GetChart(context.Instance));
						this._winSvc.ShowDialog(picker1);
						((System.IDisposable)picker1).Dispose();
						// Notify change service that we've changed the value.
						context.OnComponentChanged();
					}
				}

			}

			return value;
		}

		/// <summary>
		/// Gets the editor style used by the EditValue method.
		/// </summary>
		/// <param name="context">Represents a SmartPainter object context.</param>
		/// <returns>A UITypeEditorEditStyle that indicates the style of editor used by the EditValue method. 
		/// If the UITypeEditor does not support this method it should return UITypeEditorEditStyle.None.</returns>
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.Modal;   			

			// Without a context instance the base style is used, which means no dialog can be
			// opened.
			return base.GetEditStyle (context);
		}

	    /// <summary>
        /// Shows the SmartPainter dialog.
        /// </summary>
        /// <param name="parent">The parent object.</param>
        /// <param name="chart">The C1Chart object.</param>
        /// <returns>Returns the <see cref="System.Windows.Forms.DialogResult"/>.</returns>
        public static DialogResult ShowDialog(object parent, C1.Win.C1Chart.C1Chart chart)
	    {
			DialogResult result;
			if (chart != null)
			{
				// Runs without a type descriptor context, so changes are not reported through
				// OnComponentChanged; only the chart is invalidated.
				using (VisualEffectsDialog f = new VisualEffectsDialog(chart.SmartPainterEngine, chart))
				{
					result = C1.Win.C1ChartBase.ChartBaseDesigner.ShowDesignerDialog(parent, f);
				}
			}
			else
			{
				// Without a chart no dialog is shown, and Ignore tells the caller nothing
				// happened.
				return DialogResult.Ignore;
			}
			return result;
	    }
	}

	// Visual Effects dialog.
	internal class VisualEffectsDialog : System.Windows.Forms.Form, System.IDisposable
	{
		private C1.Win.C1Chart.C1Chart	_chart;
		private System.ComponentModel.ITypeDescriptorContext _context;
		private EffectsEngine _picker;	
		private string _oldValue;
		private SmartPainterEditorCtrl _picker1;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="picker"><see cref="EffectsEngine"/> object.</param>
		/// <param name="context">The type descriptor context.</param>
		public VisualEffectsDialog(EffectsEngine picker, System.ComponentModel.ITypeDescriptorContext context) : this(picker, context, null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="picker"><see cref="EffectsEngine"/> object.</param>
		/// <param name="chart"><see cref="C1Chart"/> object.</param>
		public VisualEffectsDialog(EffectsEngine picker, C1.Win.C1Chart.C1Chart chart) : this(picker, null, chart)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="picker"><see cref="EffectsEngine"/> object.</param>
		/// <param name="context">The type descriptor context.</param>
		/// <param name="chart"><see cref="C1Chart"/> object.</param>
		public VisualEffectsDialog(EffectsEngine picker, System.ComponentModel.ITypeDescriptorContext context, C1.Win.C1Chart.C1Chart chart)
		{
			this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			_context = context;
			_chart = chart;
			_picker = picker;

			_picker1 = new SmartPainterEditorCtrl();
			_picker1.SmartPainterEngine = picker;
			Controls.Add(_picker1);

			Size ps = _picker1.Size;
			// The 38 extra pixels hold the separator and button row; the buttons sit 27 pixels
			// above the bottom edge, and OnPaint draws the separator 36 pixels above it.
			ClientSize = new System.Drawing.Size(ps.Width, _picker1.Height + 38);
			
			MaximizeBox = false;
			MinimizeBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
         
            Text = ControlLocalizer.GetString("Visual Effects");

			if (_chart != null)
			{
				Form fchart = _chart.FindForm();
				if(fchart != null)
				{
					// Opens the dialog next to the chart's top-right corner, then keeps it inside
					// the screen's working area.
					Point point = fchart.PointToScreen(new Point(_chart.Right, _chart.Top));
					DesktopLocation = point;
					StartPosition = FormStartPosition.Manual;

					C1.Win.C1Chart.Designer.ChartDesignHelper.KeepFormInWorkingArea(_chart, this);
				}
				_picker1.SampleColors = GetColors(_chart);
			}

			SmartPainter engine = _picker1.SmartPainter;
			if (engine != null)
      			engine.FilterProperties += new FilterPropertiesEventHandler(OnFilterProperties);

			if (_picker != null)
				_picker.Changed += new EventHandler(OnChanged);

			_picker1.SampleInfo += new SampleInfoEventHandler(OnInfo);
			_picker1.ElementInfo += new System.EventHandler(OnElementInfo);

			// So that the dialog handles Esc and Enter keys
			KeyPreview = true;

			// mark the chart as doing a visual effects edit
			if (_chart != null && !_chart.m_isWeb)
				_chart.m_convert++;

			System.Windows.Forms.Button o = new System.Windows.Forms.Button();
			o.Location = new Point(221, ClientSize.Height-27);
			o.Size = new Size(60, 22);
			o.Text = "OK";
			o.DialogResult = DialogResult.OK;
			this.Controls.Add(o);

			System.Windows.Forms.Button p = new System.Windows.Forms.Button();
			p.Location = new Point(291, ClientSize.Height-27);
			p.Size = new Size(60, 22);
			p.Text = ControlLocalizer.GetString("Cancel");
			p.DialogResult = DialogResult.Cancel;
			this.Controls.Add(p);

			System.Windows.Forms.Button r = new System.Windows.Forms.Button();
			r.Location = new Point(361, ClientSize.Height-27);
			r.Size = new Size(60, 22);
			r.Text = ControlLocalizer.GetString("Reset");
			r.Click += new EventHandler(ResetDefault);
			this.Controls.Add(r);

			this.AcceptButton = o;
			ShowInTaskbar = false;

			// Snapshot of the effect settings taken after every handler is wired; Cancel in
			// OnClosed reloads it. This line assumes the editor control always exposes a
			// SmartPainter, since engine is dereferenced here without the null check used above.
			_oldValue = engine.SaveToString();
		}

		// Paint the separator above the buttons
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);
			int marginLeft = 1;
			int marginTop = ClientSize.Height - 36;
			int width = ClientSize.Width - 4;

			// light border
			GraphicsPath path = GraphicsPathFactory.RoundedRectangle(new Rectangle(marginLeft, marginTop, width, 2), 2f);
			e.Graphics.DrawPath(SystemPens.ControlDark , path);
			path.Dispose();
		}

		// Event handler called when the dialog closes.
		protected override void OnClosed(System.EventArgs e)
		{
			base.OnClosed (e);

			// mark the chart as finished doing a visual effects edit
			if (_chart != null && !_chart.m_isWeb)
				_chart.m_convert--;

			// take back to state when loaded
			if (this.DialogResult == DialogResult.Cancel && _oldValue != null)
			{
				// Cancel restores the snapshot taken at construction, including any Reset done
				// during this session; Update pushes it back so the chart repaints with the old
				// settings.
				_picker.LoadFromString(_oldValue);
				_picker.Update();
			}
		}

		void System.IDisposable.Dispose()
		{
			if (_chart != null)
			{
				// Unsubscribes from the chart's VisualEffects, while the subscription was made on
				// the editor control's SmartPainter; the handler only comes off if both refer to
				// the same object.
				C1.Win.C1Chart.VisualEffects f = _chart.VisualEffects;
				if (f != null)
					f.FilterProperties -= new FilterPropertiesEventHandler(OnFilterProperties);
			}

			if (_picker != null)
				_picker.Changed -= new EventHandler(OnChanged);

			base.Dispose ();
		}

		// Update the chart when the SmartPainter settings are changed
		private void OnChanged(object sender, EventArgs e)
		{
			if (_chart != null)
				_chart.Invalidate();
			if (_context != null)
                _context.OnComponentChanged();
		}

		// Add properties we want to hide.
		private void OnFilterProperties(object sender, FilterPropertiesEventArgs args)
		{
			// An empty list is still passed to SetProperties, so when nothing applies no property
			// is hidden.
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			SmartPainter p = sender as SmartPainter;
			// A named preset edits one chart area, so it is filtered by whether it is text;
			// without a preset, properties are filtered by the chart types actually present in the
			// groups.
			if (p != null && p.PresetName != null)
			{
				// Hide some properties.
				al.Add("GroupElements");

				// Hide some properties for text.
				if ((p.PresetName.EndsWith(".Text")) || p.IsText)
					al.Add("Rounding");
			}
			else if (_chart != null)
			{
				// Hide some properties for charts which don't have a multi-group concept
				if (!_chart.ChartGroups.HasChartType(Chart2DTypeEnum.Pie))
					al.Add("GroupElements");
				// Hide some properties for charts which don't have a rounding concept
				if (!_chart.ChartGroups.HasChartType(Chart2DTypeEnum.Bar) && !_chart.ChartGroups.HasChartType(Chart2DTypeEnum.Gantt))
					al.Add("Rounding");
				// Hide some properties for charts which don't have a scalable concept
				if (!_chart.ChartGroups.HasChartType(Chart2DTypeEnum.Candle) && !_chart.ChartGroups.HasChartType(Chart2DTypeEnum.HiLo) &&
					!_chart.ChartGroups.HasChartType(Chart2DTypeEnum.HiLoOpenClose) && !_chart.ChartGroups.HasChartType(Chart2DTypeEnum.Polar) &&
					!_chart.ChartGroups.HasChartType(Chart2DTypeEnum.Radar) && !_chart.ChartGroups.HasChartType(Chart2DTypeEnum.Step) &&
					!_chart.ChartGroups.HasChartType(Chart2DTypeEnum.XYPlot))
				{
					al.Add("Scalable");
					al.Add("ScaleEffect");
				}
			}
			args.SetProperties((string[])al.ToArray(typeof(string)));
		}

		// Compute an array of colors including all colors from the chart.
		private Color[] GetColors(C1.Win.C1Chart.C1Chart chart)
		{
			// First pass counts the series so the array is sized exactly; the second pass fills it
			// in the same group and series order. With no series the result is an empty array.
			int count = 0;

			foreach (ChartGroup cg in chart.ChartGroups.ChartGroupsCollection)
				count += cg.ChartData.SeriesList.Count;

			Color[] result = new Color[count];

			int ix = 0;

			foreach (ChartGroup cg in chart.ChartGroups.ChartGroupsCollection)
			{
				ChartDataSeriesCollection dates = cg.ChartData.SeriesList;
				int n = dates.Count;
				for (int i=0; i < n; i++)
				{
					ChartDataSeries dleft = dates[i];
					Chart2DTypeEnum type = cg.ChartType;

					// Symbol-based chart types are previewed with their symbol colour, and filled
					// types with the first fill colour. For example, a Bar group with 2 series and
					// an XYPlot group with 1 series give { fill, fill, symbol }.
					switch (type)
					{
						case Chart2DTypeEnum.XYPlot:
						case Chart2DTypeEnum.Bubble:
						case Chart2DTypeEnum.Polar:
						case Chart2DTypeEnum.Radar:
						case Chart2DTypeEnum.Step:
							result[ix++] = dleft.SymbolStyle.Color;
							break;
						default: // Area, Pie, Bar,...
							result[ix++] = dleft.FillStyle.Color1;
							break;
					}
				}
			}

			return result;
		}

		// Close the dialog if the Esc key is pressed
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);

			// Closing without a DialogResult leaves Cancel set, so Esc also restores the snapshot.
			if (e.KeyCode == Keys.Escape)
				Close();
		}

		// Handles information about an element change.
		private void OnElementInfo(object sender, EventArgs e)
		{
			string identifier = sender as string;
			if (identifier != null && identifier.Length > 0)
				Text = string.Format(ControlLocalizer.GetString("Visual Effects") + " - {0}", identifier);
			else
				Text = ControlLocalizer.GetString("Visual Effects");
		}

		// Handles information about the colors and fonts to
		// represent the current area to process
		private void OnInfo(object sender, StyleLookupEventArgs e)
		{
			if (_chart == null)
				return;

			// These identifiers match the style names created in VisualEffects; any other
			// identifier leaves the event's colour and font unchanged.
			switch (e.Identifier)
			{
				case "Header":
					e.Color = _chart.Header.Style.BackColor;
					break;
				case "Header.Text":
					e.Color = _chart.Header.Style.ForeColor;
					e.Font = _chart.Header.Style.Font;
					break;
				case "Footer":
					e.Color = _chart.Footer.Style.BackColor;
					break;
				case "Footer.Text":
					e.Color = _chart.Footer.Style.ForeColor;
					e.Font = _chart.Footer.Style.Font;
					break;
			}
		}

		// Reset to default values
		private void ResetDefault(object sender, System.EventArgs e)
		{
			// allow user to confirm or cancel the reset
			if (MessageBox.Show(this, ControlLocalizer.GetString("Current settings will be lost. Continue?"), ControlLocalizer.GetString("Warning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
			{
				if (_picker != null)
				{
					// Resetting the engine does not refresh the editor control by itself; Init
					// reloads the control from the reset engine.
					_picker.Reset();
					_picker.Update();

					this._picker1.Init();
				}
			}
		}
	}
}
