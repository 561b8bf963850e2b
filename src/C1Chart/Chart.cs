/*
 * Supplies design-time support for the chart control, plus a reusable chart-style preset.
 * ChartTypeSpec holds a chart type and its display options. It writes them onto the first chart
 * group and its series with ApplyTo, tests a chart against them with Matches, and builds a
 * localized caption with Describe. ChartDesigner, built on ChartBaseDesigner, adds designer verbs
 * and smart-tag actions through ChartDesignerActionList, and gives mouse input to a DesignerUI
 * overlay before the base designer sees it. Its handlers open wizard, property, file and reset
 * dialogs, then call RefreshDesigner; a notifyChanges flag keeps ChartChanged events from
 * refreshing again while a load or reset runs.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using System.Data;
using C1.Win.C1Chart;
using System.Windows.Forms;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Preset of a chart type and display options. The factory methods set the fields that each
	/// chart family uses. Untouched fields keep their defaults: lines and symbols on, not stacked,
	/// not inverted, not 3D, no exploded slices, and the default FitTypeEnum value.
	/// </summary>
	public class ChartTypeSpec
	{
		/// <summary>
		/// Pie preset. With explode set, ApplyTo gives each series an offset of 20, but only when
		/// no series already has a non-zero offset.
		/// </summary>
		public static ChartTypeSpec CreatePie(bool explode, bool use3D)
		{
			ChartTypeSpec spec = new ChartTypeSpec(Chart2DTypeEnum.Pie);
			spec.explodeSlices = explode;
			spec.use3D = use3D;
			return spec;
		}

		/// <summary>
		/// Radar preset. The filled flag is written to the first group's Radar.Filled, and in
		/// Describe it replaces the wording for lines and symbols.
		/// </summary>
		public static ChartTypeSpec CreateRadar(bool lines, bool symbols, bool filled)
		{
			ChartTypeSpec spec = new ChartTypeSpec(Chart2DTypeEnum.Radar);
			spec.showLines = lines;
			spec.showSymbols = symbols;
			spec.radarFilled = filled;
			return spec;
		}

		/// <summary>
		/// Generic preset for any type. The result always has inverted set, so ApplyTo sets
		/// ChartArea.Inverted to true.
		/// </summary>
		public static ChartTypeSpec CreateFromType(Chart2DTypeEnum type, bool isStacked)
		{
			ChartTypeSpec spec = new ChartTypeSpec(type, isStacked);
			spec.inverted = true;
			return spec;
		}

		/// <summary>
		/// Bar preset that is always 3D; isInverted maps straight to ChartArea.Inverted.
		/// </summary>
		public static ChartTypeSpec CreateBar(bool isStacked, bool isInverted)
		{
			ChartTypeSpec spec = new ChartTypeSpec(Chart2DTypeEnum.Bar, isStacked);
			spec.inverted = isInverted;
			spec.use3D = true;
			return spec;
		}

		/// <summary>
		/// Area preset, always 3D and never inverted.
		/// </summary>
		public static ChartTypeSpec CreateArea(bool isStacked)
		{
			ChartTypeSpec spec = new ChartTypeSpec(Chart2DTypeEnum.Area, isStacked);
			spec.use3D = true;
			return spec;
		}

		/// <summary>
		/// X-Y preset, always 3D, with lines on and symbols off, so ApplyTo clears every series'
		/// symbol shape.
		/// </summary>
		public static ChartTypeSpec CreateXYPlot(bool isStacked)
		{
			ChartTypeSpec spec = new ChartTypeSpec(Chart2DTypeEnum.XYPlot, isStacked);
			spec.showSymbols = false;
			spec.use3D = true;
			return spec;
		}

		private Chart2DTypeEnum chartType;
		private bool stacked;
		/// <summary>
		/// Fit that ApplyTo writes to every series. Only the five-argument constructor sets it, so
		/// every other preset carries the enum's default value.
		/// </summary>
		private FitTypeEnum fitType;
		private bool explodeSlices;
		private bool radarFilled;
		private bool inverted;
		private bool use3D;
		/// <summary>
		/// Lines and symbols start on; only CreateXYPlot, CreateRadar and the four- and
		/// five-argument constructors change them.
		/// </summary>
		private bool showLines = true;
		private bool showSymbols = true;
		
		public ChartTypeSpec(Chart2DTypeEnum type)
		{
			this.chartType = type;
		}
		
		public ChartTypeSpec(Chart2DTypeEnum type, bool isStacked)
		{
			this.chartType = type;
			this.stacked = isStacked;
		}
		
		public ChartTypeSpec(Chart2DTypeEnum type, bool isStacked, bool lines, bool symbols)
		{
			this.chartType = type;
			this.stacked = isStacked;
			this.showLines = lines;
			this.showSymbols = symbols;
		}
		
		public ChartTypeSpec(Chart2DTypeEnum type, bool isStacked, bool lines, bool symbols, FitTypeEnum fit)
		{
			this.chartType = type;
			this.stacked = isStacked;
			this.showLines = lines;
			this.showSymbols = symbols;
			this.fitType = fit;
		}

		public Chart2DTypeEnum GetChartType()
		{
			return this.chartType;
		}

		/// <summary>
		/// Writes this preset onto the first chart group and every series in it, between
		/// chart.BeginUpdate() and chart.EndUpdate(). Symbol, line and offset choices that are
		/// already present are kept where the preset allows.
		/// </summary>
		public void ApplyTo(C1Chart chart)
		{
			// Every change below sits between BeginUpdate and EndUpdate; keep any new change
			// inside that pair.
			chart.BeginUpdate();
			chart.ChartGroups[0].ChartType = this.chartType;
			chart.ChartGroups[0].Stacked = this.stacked;
			chart.ChartArea.Inverted = this.inverted;
			// nextShape is the next shape value to hand out. shapeCount stays -1 when symbols are
			// off. It becomes 0 when any series already has a shape, so no shapes are assigned. It
			// becomes the number of SymbolShapeEnum values when every series has none.
			int nextShape = 1;
			int shapeCount = -1;
			if (this.showSymbols)
			{
				foreach (ChartDataSeries series in chart.ChartGroups[0].ChartData.SeriesList)
				{
					if (!series.SymbolStyle.Shape.Equals((object)SymbolShapeEnum.None))
					{
						shapeCount = 0;
						break;
					}
				}
				if (shapeCount == -1)
				{
					shapeCount = System.Enum.GetValues(typeof(SymbolShapeEnum)).Length;
				}
			}
			// Exploding keeps offsets that are already set: if any series has a non-zero offset,
			// applyOffset turns false and no offset is overwritten.
			bool applyOffset = true;
			if (this.explodeSlices)
			{
				foreach (ChartDataSeries series in chart.ChartGroups[0].ChartData.SeriesList)
				{
					if (series.Offset != 0)
					{
						applyOffset = false;
						break;
					}
				}
			}
			foreach (ChartDataSeries series in chart.ChartGroups[0].ChartData.SeriesList)
			{
				if (this.showLines)
				{
					// An existing non-None pattern is kept; only series with no line get Solid.
					if (series.LineStyle.Pattern == LinePatternEnum.None)
					{
						series.LineStyle.Pattern = LinePatternEnum.Solid;
					}
				}
				else
				{
					series.LineStyle.Pattern = LinePatternEnum.None;
				}
				if (this.showSymbols)
				{
					// Shapes are assigned only in the all-None case found above. Example with
					// shapeCount 5: nextShape goes 1, 2, 3, 4, then 4 % 4 + 1 = 1 again, so values
					// 1 to 4 repeat and value 0 is never handed out.
					if (series.SymbolStyle.Shape == SymbolShapeEnum.None && shapeCount > 0)
					{
						series.SymbolStyle.Shape = (SymbolShapeEnum)nextShape;
						nextShape = nextShape % (shapeCount - 1) + 1;
					}
				}
				else
				{
					series.SymbolStyle.Shape = SymbolShapeEnum.None;
				}
				// Every series gets the preset's fit, overwriting its own.
				series.FitType = this.fitType;
				if (this.explodeSlices)
				{
					if (applyOffset)
					{
						series.Offset = 20;
					}
				}
				else
				{
					// Presets without explodeSlices always reset offsets to 0.
					series.Offset = 0;
				}
			}
			// Written for every preset type, not only radar.
			chart.ChartGroups[0].Radar.Filled = this.radarFilled;
			if (this.use3D)
			{
				// Viewing angles of 45 are set only when rotation and elevation are both 0, so an
				// existing angle is kept. Matches treats the same all-zero state as not 3D.
				if (chart.ChartArea.PlotArea.View3D.Rotation == 0 && chart.ChartArea.PlotArea.View3D.Elevation == 0)
				{
					chart.ChartArea.PlotArea.View3D.Elevation = 45;
					chart.ChartArea.PlotArea.View3D.Rotation = 45;
				}
				if (chart.ChartArea.PlotArea.View3D.Depth == 0)
				{
					chart.ChartArea.PlotArea.View3D.Depth = 20;
				}
				chart.ChartGroups.Group0.Use3D = true;
			}
			else
			{
				// Turning 3D off leaves the View3D angles and depth untouched.
				chart.ChartGroups.Group0.Use3D = false;
			}
			chart.EndUpdate();
		}

		/// <summary>
		/// Reports whether the chart already looks like this preset, checking only the settings
		/// that count for the preset's type. It returns false on the first mismatch. With no
		/// series, the per-series checks are skipped and only group and area settings decide the
		/// result.
		/// </summary>
		public bool Matches(C1Chart chart)
		{
			if (chart.ChartGroups[0].ChartType != this.chartType)
			{
				return false;
			}
			// Stacking is compared only for area, bar, X-Y and radar; inversion only for area, bar
			// and X-Y.
			if (this.chartType == Chart2DTypeEnum.Area || this.chartType == Chart2DTypeEnum.Bar || this.chartType == Chart2DTypeEnum.XYPlot || this.chartType == Chart2DTypeEnum.Radar)
			{
				if (chart.ChartGroups[0].Stacked != this.stacked)
				{
					return false;
				}
			}
			if (this.chartType == Chart2DTypeEnum.Area || this.chartType == Chart2DTypeEnum.Bar || this.chartType == Chart2DTypeEnum.XYPlot)
			{
				if (chart.ChartArea.Inverted != this.inverted)
				{
					return false;
				}
			}
			foreach (ChartDataSeries series in chart.ChartGroups[0].ChartData.SeriesList)
			{
				// Area compares fit on its own, while bubble, polar, radar and X-Y compare fit
				// only when the preset shows lines.
				if (this.chartType == Chart2DTypeEnum.Area && series.FitType != this.fitType)
				{
					return false;
				}
				if (this.chartType == Chart2DTypeEnum.Bubble || this.chartType == Chart2DTypeEnum.Polar || this.chartType == Chart2DTypeEnum.Radar || this.chartType == Chart2DTypeEnum.XYPlot)
				{
					if (this.showLines)
					{
						if (series.FitType != this.fitType)
						{
							return false;
						}
						if (series.LineStyle.Pattern == LinePatternEnum.None)
						{
							return false;
						}
					}
					else if (series.LineStyle.Pattern != LinePatternEnum.None)
					{
						return false;
					}
				}
				// Step joins the symbol test but not the line test.
				if (this.chartType == Chart2DTypeEnum.Bubble || this.chartType == Chart2DTypeEnum.Polar || this.chartType == Chart2DTypeEnum.Radar || this.chartType == Chart2DTypeEnum.XYPlot || this.chartType == Chart2DTypeEnum.Step)
				{
					if (this.showSymbols && series.SymbolStyle.Shape == SymbolShapeEnum.None)
					{
						return false;
					}
					if (!this.showSymbols && series.SymbolStyle.Shape != SymbolShapeEnum.None)
					{
						return false;
					}
				}
				if (this.chartType == Chart2DTypeEnum.Pie)
				{
					// Any non-zero offset counts as exploded, not only the 20 that ApplyTo writes.
					if (this.explodeSlices && series.Offset == 0)
					{
						return false;
					}
					if (!this.explodeSlices && series.Offset != 0)
					{
						return false;
					}
				}
			}
			if (this.chartType == Chart2DTypeEnum.Radar && chart.ChartGroups[0].Radar.Filled != this.radarFilled)
			{
				return false;
			}
			// A 3D preset needs Use3D on, a non-zero depth, and a non-zero rotation or elevation,
			// which is the state ApplyTo ensures.
			if (this.use3D)
			{
				if (!chart.ChartGroups.Group0.Use3D)
				{
					return false;
				}
				if (chart.ChartArea.PlotArea.View3D.Depth == 0)
				{
					return false;
				}
				if (chart.ChartArea.PlotArea.View3D.Rotation == 0 && chart.ChartArea.PlotArea.View3D.Elevation == 0)
				{
					return false;
				}
			}
			else if (chart.ChartArea.PlotArea.View3D.Depth != 0)
			{
				// A 2D preset fails only when the chart is fully 3D: depth non-zero, an angle
				// non-zero and Use3D on. Use3D being off is enough to match.
				if (chart.ChartArea.PlotArea.View3D.Rotation != 0 || chart.ChartArea.PlotArea.View3D.Elevation != 0)
				{
					if (chart.ChartGroups.Group0.Use3D)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Builds a localized caption from a base name plus comma-led fragments, each looked up on
		/// its own through ControlLocalizer. Example: an X-Y preset with spline fit, lines, symbols
		/// and 3D gives "X-Y chart, smooth lines, symbols, 3D". Chart types with no case here, such
		/// as Step, get no text.
		/// </summary>
		public string Describe()
		{
			string text = "";
			switch (this.chartType)
			{
				case Chart2DTypeEnum.XYPlot:
					text = C1.Util.Localization.ControlLocalizer.GetString("X-Y chart");
					if (this.showLines)
					{
						if (this.fitType == FitTypeEnum.Spline)
						{
							text += C1.Util.Localization.ControlLocalizer.GetString(", smooth lines");
						}
						else
						{
							text += C1.Util.Localization.ControlLocalizer.GetString(", lines");
						}
					}
					if (this.showSymbols)
					{
						text += C1.Util.Localization.ControlLocalizer.GetString(", symbols");
					}
					if (this.stacked)
					{
						text += C1.Util.Localization.ControlLocalizer.GetString(", stacked");
					}
					if (this.use3D)
					{
						text += C1.Util.Localization.ControlLocalizer.GetString(", 3D");
					}
					break;
				case Chart2DTypeEnum.Area:
					text = C1.Util.Localization.ControlLocalizer.GetString("Area chart");
					if (this.stacked)
					{
						text += C1.Util.Localization.ControlLocalizer.GetString(", stacked");
					}
					if (this.use3D)
					{
						text += C1.Util.Localization.ControlLocalizer.GetString(", 3D");
					}
					break;
				case Chart2DTypeEnum.Bar:
					text = C1.Util.Localization.ControlLocalizer.GetString("Bar chart");
					if (this.stacked)
					{
						text += C1.Util.Localization.ControlLocalizer.GetString(", stacked");
					}
					if (this.use3D)
					{
						text += C1.Util.Localization.ControlLocalizer.GetString(", 3D");
					}
					break;
				case Chart2DTypeEnum.Bubble:
					text = C1.Util.Localization.ControlLocalizer.GetString("Bubble chart");
					if (this.showLines)
					{
						text += C1.Util.Localization.ControlLocalizer.GetString(", lines");
					}
					break;
				case Chart2DTypeEnum.Candle:
					text = C1.Util.Localization.ControlLocalizer.GetString("Candle chart");
					break;
				case Chart2DTypeEnum.HiLo:
					text = C1.Util.Localization.ControlLocalizer.GetString("Hi-low chart");
					break;
				case Chart2DTypeEnum.HiLoOpenClose:
					text = C1.Util.Localization.ControlLocalizer.GetString("Hi-low-open-close chart");
					break;
				case Chart2DTypeEnum.Pie:
					text = C1.Util.Localization.ControlLocalizer.GetString("Pie chart");
					break;
				case Chart2DTypeEnum.Polar:
					text = C1.Util.Localization.ControlLocalizer.GetString("Polar chart");
					if (this.showLines)
					{
						text += C1.Util.Localization.ControlLocalizer.GetString(", lines");
					}
					if (this.showSymbols)
					{
						text += C1.Util.Localization.ControlLocalizer.GetString(", symbols");
					}
					break;
				case Chart2DTypeEnum.Radar:
					text = C1.Util.Localization.ControlLocalizer.GetString("Radar chart");
					// A filled radar names only the fill; lines and symbols are described only for
					// an unfilled radar.
					if (this.radarFilled)
					{
						text += C1.Util.Localization.ControlLocalizer.GetString(", filled");
					}
					else
					{
						if (this.showLines)
						{
							text += C1.Util.Localization.ControlLocalizer.GetString(", lines");
						}
						if (this.showSymbols)
						{
							text += C1.Util.Localization.ControlLocalizer.GetString(", symbols");
						}
					}
					break;
			}
			return text;
		}
	}

	/// <summary>
	/// Design-time designer for C1Chart. Initialize registers verbs and the ChartChanged handler
	/// and creates the DesignerUI overlay. The mouse and hit-test overrides give that overlay first
	/// chance at input while enableUI is true. Menu and smart-tag handlers open dialogs, then call
	/// RefreshDesigner.
	/// </summary>
	internal class ChartDesigner : C1.Win.C1ChartBase.ChartBaseDesigner, System.IServiceProvider
	{
		/// <summary>
		/// When false, OnChartChanged skips its refresh. The load and reset handlers clear it while
		/// they change the chart, refresh once themselves, then set it back.
		/// </summary>
		private bool notifyChanges = true;
		private C1.Win.C1Chart.Designer.DesignerUI designerUI;

		/// <summary>
		/// Explicit IServiceProvider implementation that exposes the protected GetService, so the
		/// designer itself can act as a provider, as it does for the ChartTypeDescriptorContext
		/// built in the handlers.
		/// </summary>
		object System.IServiceProvider.GetService(System.Type serviceType)
		{
			return base.GetService(serviceType);
		}
		
		/// <summary>
		/// The dialog handlers share one shape: announce a pending change, stop if the control is
		/// not a C1Chart, collect candidate data sources, and refresh only when the dialog returns
		/// OK. Passing true for checkVersion lets the registry choose the older wizard.
		/// </summary>
		internal void OnChartWizardClick(object sender, System.EventArgs e)
		{
			this.RaiseComponentChanging((System.ComponentModel.MemberDescriptor)null);
			C1Chart chart = null;
			if (this.Control is C1Chart)
			{
				chart = (C1Chart)this.Control;
			}
			else
			{
				return;
			}
			object[] dataSources = C1.Win.C1Chart.Designer.ChartDesignHelper.GetStandardDataSourceValues((System.Windows.Forms.Control)chart, (System.ComponentModel.ITypeDescriptorContext)new C1.Win.C1Chart.Designer.ChartTypeDescriptorContext(this));
			if (ChartDesigner.ShowChartWizardChecked(chart, dataSources, true) == System.Windows.Forms.DialogResult.OK)
			{
				this.RefreshDesigner();
			}
		}

		internal void OnChartPropertiesClick(object sender, System.EventArgs e)
		{
			this.RaiseComponentChanging((System.ComponentModel.MemberDescriptor)null);
			C1Chart chart = null;
			if (this.Control is C1Chart)
			{
				chart = (C1Chart)this.Control;
			}
			else
			{
				return;
			}
			object[] dataSources = C1.Win.C1Chart.Designer.ChartDesignHelper.GetStandardDataSourceValues((System.Windows.Forms.Control)chart, (System.ComponentModel.ITypeDescriptorContext)new C1.Win.C1Chart.Designer.ChartTypeDescriptorContext(this));
			if (ChartDesigner.ShowPropertyPagesChecked(chart, dataSources, true) == System.Windows.Forms.DialogResult.OK)
			{
				this.RefreshDesigner();
			}
		}

		private void OnLoadChartClick(object sender, System.EventArgs e)
		{
			this.RaiseComponentChanging((System.ComponentModel.MemberDescriptor)null);
			C1Chart chart = null;
			if (this.Control is C1Chart)
			{
				chart = (C1Chart)this.Control;
			}
			else
			{
				return;
			}
			// Filter and title go through the localizer; FilterIndex 1 selects the first, chart
			// XML, filter pair.
			System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
			dialog.Filter = C1.Util.Localization.ControlLocalizer.GetString("Chart xml files(*.chart2dxml)|*.chart2dxml|All files (*.*)|*.*");
			dialog.FilterIndex = 1;
			dialog.RestoreDirectory = true;
			dialog.Title = C1.Util.Localization.ControlLocalizer.GetString("Load chart description from file");
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Loading fires chart changes, so notifyChanges is off while it runs and one
				// explicit refresh follows.
				this.notifyChanges = false;
				chart.LoadChartFromFile(dialog.FileName);
				this.RefreshDesigner();
				this.notifyChanges = true;
			}
		}

		private void OnSaveChartClick(object sender, System.EventArgs e)
		{
			this.RaiseComponentChanging((System.ComponentModel.MemberDescriptor)null);
			C1Chart chart = null;
			if (this.Control is C1Chart)
			{
				chart = (C1Chart)this.Control;
			}
			else
			{
				return;
			}
			System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
			dialog.Filter = C1.Util.Localization.ControlLocalizer.GetString("Chart xml files(*.chart2dxml)|*.chart2dxml|All files (*.*)|*.*");
			dialog.FilterIndex = 1;
			dialog.RestoreDirectory = true;
			dialog.Title = C1.Util.Localization.ControlLocalizer.GetString("Save chart description to file");
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Saving leaves the component unchanged, so no refresh follows.
				chart.SaveChartToFile(dialog.FileName);
			}
		}

		/// <summary>
		/// Yes/No warning dialog; only Yes returns true.
		/// </summary>
		private bool ConfirmDataLoss()
		{
			bool confirmed = System.Windows.Forms.MessageBox.Show(C1.Util.Localization.ControlLocalizer.GetString("Current data will be lost. Continue?"), C1.Util.Localization.ControlLocalizer.GetString("Warning"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes;
			return confirmed;
		}

		private void OnResetChartClick(object sender, System.EventArgs e)
		{
			this.RaiseComponentChanging((System.ComponentModel.MemberDescriptor)null);
			C1Chart chart = this.Control as C1Chart;
			if (chart == null)
			{
				return;
			}
			if (this.ConfirmDataLoss())
			{
				this.notifyChanges = false;
				chart.Reset();
				this.RefreshDesigner();
				this.notifyChanges = true;
			}
		}

		private void OnResetToDefaultChartClick(object sender, System.EventArgs e)
		{
			this.RaiseComponentChanging((System.ComponentModel.MemberDescriptor)null);
			C1Chart chart = this.Control as C1Chart;
			if (chart == null)
			{
				return;
			}
			if (this.ConfirmDataLoss())
			{
				this.notifyChanges = false;
				chart.Reset();
				// Differs from the plain reset only by applying data changes on the first group
				// after the reset.
				chart.ChartGroups.Group0.ApplyDataChanges();
				this.RefreshDesigner();
				this.notifyChanges = true;
			}
		}

		private void OnAboutClick(object sender, System.EventArgs e)
		{
			ProviderInfo.a((object)this);
		}

		internal void OnEditDataBindingClick(object sender, System.EventArgs e)
		{
			this.RaiseComponentChanging((System.ComponentModel.MemberDescriptor)null);
			C1Chart chart = null;
			if (this.Control is C1Chart)
			{
				chart = (C1Chart)this.Control;
			}
			else
			{
				return;
			}
			object[] dataSources = C1.Win.C1Chart.Designer.ChartDesignHelper.GetStandardDataSourceValues((System.Windows.Forms.Control)chart, (System.ComponentModel.ITypeDescriptorContext)new C1.Win.C1Chart.Designer.ChartTypeDescriptorContext(this));
			if (chart.ShowDataBindingForm(dataSources) == System.Windows.Forms.DialogResult.OK)
			{
				this.RefreshDesigner();
			}
		}
		
		/// <summary>
		/// Older wizard, used when the registry asks for dialog version 1; the ChartWizard instance
		/// is not kept.
		/// </summary>
		public static System.Windows.Forms.DialogResult RunChartWizard(C1Chart chart)
		{
			ChartWizard wizard = new ChartWizard();
			System.Windows.Forms.DialogResult result = wizard.ShowWizard(chart);
			return result;
		}

		public static System.Windows.Forms.DialogResult RunChartWizardForm(C1Chart chart)
		{
			ChartWizard wizard = new ChartWizard();
			System.Windows.Forms.DialogResult result = wizard.ShowPropertiesDialog(chart);
			return result;
		}
		
		/// <summary>
		/// Verbs appear in the order they are added. The About label embeds the product name read
		/// from the AssemblyProductAttribute of the assembly that holds ProviderInfo. The designer
		/// is also stored in the chart's designer field.
		/// </summary>
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize(component);
			string product = ((System.Reflection.AssemblyProductAttribute)System.Attribute.GetCustomAttribute(System.Reflection.Assembly.GetAssembly(typeof(ProviderInfo)), typeof(System.Reflection.AssemblyProductAttribute))).Product;
			this.Verbs.Add(new System.ComponentModel.Design.DesignerVerb(string.Format(C1.Util.Localization.ControlLocalizer.GetString("About {0}..."), (object)product), new System.EventHandler(this.OnAboutClick)));
			this.Verbs.Add(new System.ComponentModel.Design.DesignerVerb(C1.Util.Localization.ControlLocalizer.GetString("Chart Wizard... "), new System.EventHandler(this.OnChartWizardClick)));
			this.Verbs.Add(new System.ComponentModel.Design.DesignerVerb(C1.Util.Localization.ControlLocalizer.GetString("Load Chart... "), new System.EventHandler(this.OnLoadChartClick)));
			this.Verbs.Add(new System.ComponentModel.Design.DesignerVerb(C1.Util.Localization.ControlLocalizer.GetString("Save Chart... "), new System.EventHandler(this.OnSaveChartClick)));
			this.Verbs.Add(new System.ComponentModel.Design.DesignerVerb(C1.Util.Localization.ControlLocalizer.GetString("Chart Properties... "), new System.EventHandler(this.OnChartPropertiesClick)));
			this.Verbs.Add(new System.ComponentModel.Design.DesignerVerb(C1.Util.Localization.ControlLocalizer.GetString("Reset Chart..."), new System.EventHandler(this.OnResetChartClick)));
			this.Verbs.Add(new System.ComponentModel.Design.DesignerVerb(C1.Util.Localization.ControlLocalizer.GetString("Reset To Default Chart..."), new System.EventHandler(this.OnResetToDefaultChartClick)));
			this.Verbs.Add(new System.ComponentModel.Design.DesignerVerb(C1.Util.Localization.ControlLocalizer.GetString("Edit Data Binding..."), new System.EventHandler(this.OnEditDataBindingClick)));
			this.Verbs.Add(new System.ComponentModel.Design.DesignerVerb(C1.Util.Localization.ControlLocalizer.GetString("Visual Effects") + "... ", new System.EventHandler(this.OnSmartPainterClick)));
			C1Chart chart = this.Component as C1Chart;
			if (chart != null)
			{
				chart.designer = this;
				// ChartChanged is hooked only on runtime major version 2 or later. Dispose unhooks
				// it under the same test, so keep the two conditions identical.
				if (Environment.Version.Major >= 2)
				{
					chart.ChartChanged += new System.EventHandler(this.OnChartChanged);
				}
			}
			this.designerUI = new C1.Win.C1Chart.Designer.DesignerUI(this);
		}

		/// <summary>
		/// Removing the handler with a new delegate works because delegates with the same target
		/// and method compare equal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				if (Environment.Version.Major >= 2)
				{
					C1Chart chart = this.Component as C1Chart;
					if (chart != null)
					{
						chart.ChartChanged -= new System.EventHandler(this.OnChartChanged);
					}
				}
				if (this.designerUI != null)
				{
					this.designerUI.Dispose();
				}
			}
		}

		/// <summary>
		/// Also reached from the EnableUI setter, so switching the overlay refreshes unless a load
		/// or reset is running.
		/// </summary>
		protected void OnChartChanged(object sender, System.EventArgs e)
		{
			if (this.notifyChanges)
			{
				this.RefreshDesigner();
			}
		}

		/// <summary>
		/// Internal route to the base GetService for helper classes.
		/// </summary>
		internal object GetServiceInstance(System.Type serviceType)
		{
			return base.GetService(serviceType);
		}

		/// <summary>
		/// Opens the pages without data sources; the version check applies only when m_webChart is
		/// set.
		/// </summary>
		public static System.Windows.Forms.DialogResult ShowPropertyPagesFlags(C1Chart chart, PropertyPageFlags flags)
		{
			return ChartDesigner.ShowPropertyPagesWithFlags(chart, (object[])null, false, flags);
		}

		public static System.Windows.Forms.DialogResult ShowPropertyPages(C1Chart chart, object[] dataSources)
		{
			return ChartDesigner.ShowPropertyPagesWithFlags(chart, dataSources, false, PropertyPageFlags.All);
		}
		
		public static System.Windows.Forms.DialogResult ShowPropertyPagesChecked(C1Chart chart, object[] dataSources, bool checkVersion)
		{
			return ChartDesigner.ShowPropertyPagesWithFlags(chart, dataSources, checkVersion, PropertyPageFlags.All);
		}

		/// <summary>
		/// Shared entry point for the property pages. checkVersion is forced on when m_webChart is
		/// set, and then a DesignerDialogVersion of 1 opens the older form and ignores flags.
		/// Otherwise ChartWizard2Form opens in property mode (third argument false), limited to the
		/// tree nodes in flags.
		/// </summary>
		public static System.Windows.Forms.DialogResult ShowPropertyPagesWithFlags(C1Chart chart, object[] dataSources, bool checkVersion, PropertyPageFlags flags)
		{
			checkVersion = checkVersion || chart.m_webChart != null;
			if (checkVersion && ChartDesigner.GetDesignerDialogVersion() == 1)
			{
				return ChartDesigner.RunChartWizardForm(chart);
			}
			C1.Win.C1Chart.Designer.ChartWizard2Form form = new C1.Win.C1Chart.Designer.ChartWizard2Form(chart, dataSources, false);
			form.TreeNodes = flags;
			return form.ShowDialog();
		}
		
		/// <summary>
		/// Host variants skip the registry check and show through ShowDesignerDialog, so the host's
		/// IUIService can show the form.
		/// </summary>
		public static System.Windows.Forms.DialogResult ShowPropertyPagesForHost(C1Chart chart, object[] dataSources, object host)
		{
			C1.Win.C1Chart.Designer.ChartWizard2Form form = new C1.Win.C1Chart.Designer.ChartWizard2Form(chart, dataSources, false, host);
			return C1.Win.C1ChartBase.ChartBaseDesigner.ShowDesignerDialog(host, (System.Windows.Forms.Form)form);
		}
		
		public static System.Windows.Forms.DialogResult ShowChartWizard(C1Chart chart, object[] dataSources)
		{
			return ChartDesigner.ShowChartWizardChecked(chart, dataSources, false);
		}

		/// <summary>
		/// Same version switch as the property pages, but ChartWizard2Form opens in wizard mode
		/// with the third argument true.
		/// </summary>
		public static System.Windows.Forms.DialogResult ShowChartWizardChecked(C1Chart chart, object[] dataSources, bool checkVersion)
		{
			checkVersion = checkVersion || chart.m_webChart != null;
			if (checkVersion && ChartDesigner.GetDesignerDialogVersion() == 1)
			{
				return ChartDesigner.RunChartWizard(chart);
			}
			C1.Win.C1Chart.Designer.ChartWizard2Form form = new C1.Win.C1Chart.Designer.ChartWizard2Form(chart, dataSources, true);
			return form.ShowDialog();
		}

		public static System.Windows.Forms.DialogResult ShowChartWizardForHost(C1Chart chart, object[] dataSources, object host)
		{
			C1.Win.C1Chart.Designer.ChartWizard2Form form = new C1.Win.C1Chart.Designer.ChartWizard2Form(chart, dataSources, true, host);
			return C1.Win.C1ChartBase.ChartBaseDesigner.ShowDesignerDialog(host, (System.Windows.Forms.Form)form);
		}
		
		/// <summary>
		/// Reads the integer DesignerDialogVersion value from a per-user registry key. A missing
		/// key, a missing value or a non-integer value all give 0, which keeps the newer dialogs.
		/// </summary>
		private static int GetDesignerDialogVersion()
		{
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\VelteNor\\C1Chart");
			if (key != null)
			{
				object value = key.GetValue("DesignerDialogVersion");
				if (value is int)
				{
					return (int)value;
				}
			}
			return 0;
		}

		/// <summary>
		/// Supplies the smart-tag list; the base class builds its ActionLists collection from it
		/// once.
		/// </summary>
		protected override System.ComponentModel.Design.DesignerActionList CreateActionList()
		{
			return new ChartDesignerActionList(this);
		}

		internal C1.Win.C1Chart.Designer.DesignerUI UI
		{
			get
			{
				return this.designerUI;
			}
		}

		/// <summary>
		/// The overlay claims a point first when it is enabled. A true result makes the design
		/// surface pass mouse input at that point to the control.
		/// </summary>
		protected override bool GetHitTest(System.Drawing.Point point)
		{
			if (this.enableUI && this.designerUI != null && this.designerUI.GetHitTest(point))
			{
				return true;
			}
			return base.GetHitTest(point);
		}

		protected override void OnPaintAdornments(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaintAdornments(pe);
		}

		/// <summary>
		/// With the overlay active, the control's own cursor is shown instead of the designer's
		/// default.
		/// </summary>
		protected override void OnSetCursor()
		{
			if (this.enableUI && this.designerUI != null)
			{
				System.Windows.Forms.Cursor.Current = this.Control.Cursor;
				return;
			}
			base.OnSetCursor();
		}

		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();
			if (this.enableUI && this.designerUI != null)
			{
				this.designerUI.MouseEnter(this, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// A true result from the overlay means it handled the event, so the base behavior is
		/// skipped; the drag methods below follow the same rule.
		/// </summary>
		protected override void OnMouseHover()
		{
			if (this.enableUI && this.designerUI != null && this.designerUI.MouseHover(this, System.EventArgs.Empty))
			{
				return;
			}
			base.OnMouseHover();
		}

		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();
			if (this.enableUI && this.designerUI != null)
			{
				this.designerUI.MouseLeave(this, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// A drag that starts outside the client area is dropped here, reaching neither the overlay
		/// nor the base designer.
		/// </summary>
		protected override void OnMouseDragBegin(int x, int y)
		{
			System.Drawing.Point position = System.Windows.Forms.Control.MousePosition;
			position = this.Control.PointToClient(position);
			if (!this.Control.ClientRectangle.Contains(position))
			{
				return;
			}
			if (this.enableUI && this.designerUI != null && this.designerUI.DragBegin(x, y)) 
			{
				return;
			}
			base.OnMouseDragBegin(x, y);
		}

		protected override void OnMouseDragMove(int x, int y)
		{
			if (this.enableUI && this.designerUI != null && this.designerUI.DragMove(x, y))
			{
				return;
			}
			base.OnMouseDragMove(x, y);
		}

		protected override void OnMouseDragEnd(bool cancel)
		{
			if (this.enableUI && this.designerUI != null && this.designerUI.DragEnd(cancel))
			{
				return;
			}
			base.OnMouseDragEnd(cancel);
		}

		/// <summary>
		/// Design-only setting, true by default. PreFilterProperties publishes it to the property
		/// grid and ChartDesignerActionList to the smart tag.
		/// </summary>
		private bool enableUI = true;
		
		/// <summary>
		/// A changed value refreshes through OnChartChanged; setting the same value does nothing.
		/// </summary>
		internal bool EnableUI
		{
			get
			{
				return enableUI;
			}
			set
			{
				if (this.enableUI != value)
				{
					this.enableUI = value;
					this.OnChartChanged((object)this, System.EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Adds an EnableUI entry backed by this designer's EnableUI property. It sits in the
		/// Design category, is marked design-only, and has a default of true matching the field's
		/// initial value.
		/// </summary>
		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			base.PreFilterProperties(properties);
			System.Collections.IDictionary target = properties;
			string key = "EnableUI";
			System.Type componentType = typeof(ChartDesigner);
			string name = "EnableUI";
			System.Type propertyType = typeof(bool);
			System.Attribute[] attributes = new System.Attribute[4];
			attributes[0] = System.ComponentModel.CategoryAttribute.Design;
			attributes[1] = System.ComponentModel.DesignOnlyAttribute.Yes;
			attributes[2] = new System.ComponentModel.DefaultValueAttribute(true);
			attributes[3] = new System.ComponentModel.DescriptionAttribute(C1.Util.Localization.ControlLocalizer.GetString("Enables Smart Designer"));
			target[(object)key] = (object)System.ComponentModel.TypeDescriptor.CreateProperty(componentType, name, propertyType, attributes);
		}

		internal void RefreshChart()
		{
			this.RefreshDesigner();
		}

		/// <summary>
		/// Opens the visual effects dialog on the chart's SmartPainterEngine, disposes it once it
		/// closes, and refreshes whatever the dialog returned.
		/// </summary>
		internal void OnSmartPainterClick(object sender, System.EventArgs e)
		{
			C1Chart chart = this.Control as C1Chart;
			VisualEffectsDialog dialog = new VisualEffectsDialog(chart.SmartPainterEngine, chart);
			dialog.ShowDialog();
			((System.IDisposable)dialog).Dispose();
			this.RefreshChart();
		}
	}
}

namespace C1.Win.C1ChartBase
{
	/// <summary>
	/// Base designer that provides the shared refresh, a dashed design border, lazily built action
	/// lists and host-aware dialog display.
	/// </summary>
	internal class ChartBaseDesigner : System.Windows.Forms.Design.ControlDesigner
	{
		private System.ComponentModel.Design.DesignerActionListCollection actionLists;

		/// <summary>
		/// Raises a changing/changed pair with no member, so the host treats the whole component as
		/// modified. Any exception from this is swallowed, so a refresh never interrupts its
		/// caller.
		/// </summary>
		protected void RefreshDesigner()
		{
			try
			{
				this.RaiseComponentChanging((System.ComponentModel.MemberDescriptor)null);
				this.RaiseComponentChanged((System.ComponentModel.MemberDescriptor)null, (object)null, (object)null);
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// The dashed outline keeps a borderless chart visible on the design surface. Brightness
		/// below 0.5 counts as dark and gets a lighter pen; anything else gets a darker one.
		/// </summary>
		private void DrawDesignBorder(System.Drawing.Graphics graphics)
		{
			System.Windows.Forms.Control control = this.Control;
			System.Drawing.Rectangle bounds = control.ClientRectangle;
			System.Drawing.Color backColor = control.BackColor;
			System.Drawing.Color borderColor;
			if (backColor.GetBrightness() < 0.5)
			{
				borderColor = System.Windows.Forms.ControlPaint.Light(control.BackColor);
			}
			else
			{
				borderColor = System.Windows.Forms.ControlPaint.Dark(control.BackColor);
			}
			System.Drawing.Pen pen = new System.Drawing.Pen(borderColor);
			pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			// DrawRectangle covers width+1 by height+1 pixels, so shrinking by one keeps the right
			// and bottom edges inside: a 100x50 client draws from 0,0 to 99,49.
			bounds.Width -= 1;
			bounds.Height -= 1;
			graphics.DrawRectangle(pen, bounds);
			pen.Dispose();
		}
		
		protected override void OnPaintAdornments(System.Windows.Forms.PaintEventArgs pe)
		{
			// Casts the component to baseChart and draws the outline only when the chart has no
			// border style of its own.
			baseChart chart = (baseChart)this.Component;
			if (chart.Style.Border.BorderStyle == BorderStyleEnum.None)
			{
				this.DrawDesignBorder(pe.Graphics);
			}
			base.OnPaintAdornments(pe);
		}

		/// <summary>
		/// Subclasses return their own list; this base returns null.
		/// </summary>
		protected virtual System.ComponentModel.Design.DesignerActionList CreateActionList()
		{
			return null;
		}

		public override System.ComponentModel.Design.DesignerActionListCollection ActionLists
		{
			get
			{
				// Built on first access and reused after that.
				if (this.actionLists == null)
				{
					this.actionLists = new System.ComponentModel.Design.DesignerActionListCollection();
					this.actionLists.Add(this.CreateActionList());
				}
				return this.actionLists;
			}
		}

		/// <summary>
		/// Shows the form through the host's IUIService when the host is a designer whose component
		/// is sited and the service is found; otherwise it uses a plain ShowDialog.
		/// </summary>
		internal static System.Windows.Forms.DialogResult ShowDesignerDialog(object host, System.Windows.Forms.Form form)
		{
			System.ComponentModel.Design.IDesigner designer = host as System.ComponentModel.Design.IDesigner;
			if (designer != null && designer.Component != null && designer.Component.Site != null)
			{
				System.Windows.Forms.Design.IUIService uiService = (System.Windows.Forms.Design.IUIService)designer.Component.Site.GetService(typeof(System.Windows.Forms.Design.IUIService));
				if (uiService != null)
				{
					return uiService.ShowDialog(form);
				}
			}
			return form.ShowDialog();
		}
	}
}

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Smart-tag panel for the chart designer, hidden from the editor and the property browser. Its
	/// method and property items name their targets by string, so DesignerWizard,
	/// DesignerProperties, SmartPainter, About, ChartType and EnableUI must keep those exact names.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	public class ChartDesignerActionList : System.ComponentModel.Design.DesignerActionList
	{
		private ChartDesigner designer;

		internal ChartDesignerActionList(ChartDesigner owner)
			: base(owner.Component as IComponent)
		{
			this.designer = owner;
		}
		
		/// <summary>
		/// Items are grouped under the ChartType, Designer and About categories. The About label
		/// embeds the assembly's product name, as the designer verb does.
		/// </summary>
		public override System.ComponentModel.Design.DesignerActionItemCollection GetSortedActionItems()
		{
			System.ComponentModel.Design.DesignerActionItemCollection items = new System.ComponentModel.Design.DesignerActionItemCollection();
			items.Add(new System.ComponentModel.Design.DesignerActionPropertyItem("ChartType", C1.Util.Localization.ControlLocalizer.GetString("ChartType"), "ChartType"));
			items.Add(new System.ComponentModel.Design.DesignerActionMethodItem(this, "DesignerWizard", C1.Util.Localization.ControlLocalizer.GetString("Wizard..."), "Designer"));
			items.Add(new System.ComponentModel.Design.DesignerActionMethodItem(this, "DesignerProperties", C1.Util.Localization.ControlLocalizer.GetString("Properties..."), "Designer"));
			items.Add(new System.ComponentModel.Design.DesignerActionPropertyItem("EnableUI", C1.Util.Localization.ControlLocalizer.GetString("Enable Smart Designer"), "Designer"));
			items.Add(new System.ComponentModel.Design.DesignerActionMethodItem(this, "SmartPainter", C1.Util.Localization.ControlLocalizer.GetString("Visual Effects") + "...", "Designer"));
			string product = ((System.Reflection.AssemblyProductAttribute)System.Attribute.GetCustomAttribute(System.Reflection.Assembly.GetAssembly(typeof(ProviderInfo)), typeof(System.Reflection.AssemblyProductAttribute))).Product;
			items.Add(new System.ComponentModel.Design.DesignerActionMethodItem(this, "About", string.Format(C1.Util.Localization.ControlLocalizer.GetString("About {0}..."), product), "About"));
			return items;
		}

		public void DesignerWizard()
		{
			this.designer.OnChartWizardClick((object)this, System.EventArgs.Empty);
		}

		public void DesignerProperties()
		{
			this.designer.OnChartPropertiesClick((object)this, System.EventArgs.Empty);
		}

		public void About()
		{
			ProviderInfo.a((object)this.designer);
		}

		public void SmartPainter()
		{
			this.designer.OnSmartPainterClick((object)this, System.EventArgs.Empty);
		}
		
		/// <summary>
		/// Reads and writes the first chart group's type directly; the cast assumes the designer's
		/// control is a C1Chart.
		/// </summary>
		public Chart2DTypeEnum ChartType
		{
			get
			{
				return ((C1Chart)this.designer.Control).ChartGroups[0].ChartType;
			}
			set
			{
				((C1Chart)this.designer.Control).ChartGroups[0].ChartType = value;
			}
		}

		/// <summary>
		/// Forwards to the designer, so a change here also refreshes the designer.
		/// </summary>
		public bool EnableUI
		{
			get
			{
				return this.designer.EnableUI;
			}
			set
			{
				this.designer.EnableUI = value;
			}
		}

	}
}
