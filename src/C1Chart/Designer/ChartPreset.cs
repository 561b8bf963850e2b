/*
 * Models chart presets as a chart type plus style flags, and maps them to and from the first chart
 * group of a live chart. ApplyTo writes a preset's settings onto the chart and its series, Matches
 * tests whether a chart already has them, and GetDescription builds a localized label. Static
 * arrays group the presets into fourteen families; a family's position is the type list index and
 * a preset's position in its family is the style list index. SelectPresetForChart and
 * DetectPresetIndex scan every family in order for the first matching preset, while
 * SelectPresetForIndex and SelectPresetByIndex search only the family already chosen. The ListBox
 * and ref-int variants share the same search logic and differ only in where the indexes are
 * written.
 */
using System.Text;
using System.Windows.Forms;

namespace C1.Win.C1Chart.Designer
{
	/// <summary>
	/// A chart type preset of the chart wizard: applies itself to a chart, tells whether a chart
	/// matches it and describes itself.
	/// </summary>
	public class ChartPreset
	{
		// chart type
		private Chart2DTypeEnum chartType;
		// stacked or not
		private bool stacked;

		// fit type used for lines and area charts
		private FitTypeEnum fitType;

		// sliced
		private bool isSliced;

		// filled?
		private bool isFilled;

		// 100%?
		private bool is100Percent;
		
		// inverted?
		private bool isInverted;
		
		// use 3d?
		private bool use3D;
		
		// inner radius?
		private int innerRadius;
		
		/// <summary>
		/// Bar shape for Bar presets. ApplyTo writes it for every preset, but Matches compares it
		/// only when the chart type is Bar. Only the cylinder, cone and pyramid factories set it,
		/// so every other preset keeps the enum's default value.
		/// </summary>
		private BarAppearanceEnum barAppearance;

		// search the specified enum for a match for the specified chart
		private static bool findItemInStyleEntry(ChartPreset[] entries, int appearance, C1Chart theChart,
			ListBox chartTypeListBox, ListBox chartStyleListBox)
		{
			// Scans in array order and stops at the first preset that matches, so when two entries
			// of one family both fit a chart, the lower index is selected; an empty array returns
			// false and changes neither list.
			for (int j = 0; j < entries.Length; ++j)
			{
				if (entries[j].Matches(theChart))
				{
					// Callers pass -1 for a single-family search, which keeps the type list on the
					// family the user already chose.
					if (appearance >= 0)
					{
						// set the appearance selection to what's in the chart
						chartTypeListBox.SelectedIndex = appearance;
					}
					// select the chart type
					chartStyleListBox.SelectedIndex = j;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Set the ListBoxes from the specified Chart (appearance only).
		/// </summary>
		public static void SelectPresetForIndex(C1Chart theChart, ListBox chartTypeListBox, ListBox chartStyleListBox)
		{
			// A null chart leaves both lists unchanged.
			if (theChart == null)
				return;
			bool found = false;
			// Each case number is a type list index and must stay aligned with the family order in
			// SelectPresetForChart; any index outside 0 to 13, including -1 when nothing is
			// selected, hits no case and leaves found false.
			switch (chartTypeListBox.SelectedIndex)
			{
			case 0: // 2dxy
				found = findItemInStyleEntry(XyLinePresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 1:
				found = findItemInStyleEntry(XyFullPresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 2:
				found = findItemInStyleEntry(StepPresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 3:
				found = findItemInStyleEntry(BarPresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 4: 
				found = findItemInStyleEntry(BarInvertedPresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 5: 
				found = findItemInStyleEntry(AreaPresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 6: 
				found = findItemInStyleEntry(PiePresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 7: // pie with hole
				found = findItemInStyleEntry(DonutPresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 8:	// financial
				found = findItemInStyleEntry(HiLoPresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 9:	// polar, radar
				found = findItemInStyleEntry(PolarPresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 10: // Gantt
				found = findItemInStyleEntry(GanttPresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 11: // bar 3D
				found = findItemInStyleEntry(CylinderPresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 12: // bar 3D
				found = findItemInStyleEntry(ConePresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			case 13: // bar 3D
				found = findItemInStyleEntry(PyramidPresets, -1, theChart, chartTypeListBox, chartStyleListBox);
				break;
			}
			if (!found)
			{
				// Example: with the plain pie family (index 6) selected and a chart whose pie has
				// an inner radius above 0, no entry matches and the style list is cleared.
				chartStyleListBox.SelectedIndex = -1; // no matching item
			}
		}

		/// <summary>
		/// Set the ListBoxes from the specified Chart.
		/// </summary>
		public static void SelectPresetForChart(C1Chart theChart, ListBox chartTypeListBox, ListBox chartStyleListBox)
		{
			// A null chart leaves both lists unchanged.
			if (theChart == null)
				return;
			// find the appearance
			if (findItemInStyleEntry(XyLinePresets, 0, theChart, chartTypeListBox, chartStyleListBox))
				return;
			// Families are tried in type list order and the first hit wins, so a chart that fits
			// presets in two families is reported under the earlier one. A flat, unstacked XY
			// chart with lines and no symbols matches entry 0 here and entry 1 of XyFullPresets,
			// and ends up as type 0, style 0.
			if (findItemInStyleEntry(XyFullPresets, 1, theChart, chartTypeListBox, chartStyleListBox))
				return;
			if (findItemInStyleEntry(StepPresets, 2, theChart, chartTypeListBox, chartStyleListBox))
				return;
			if (findItemInStyleEntry(BarPresets, 3, theChart, chartTypeListBox, chartStyleListBox))
				return;
			if (findItemInStyleEntry(BarInvertedPresets, 4, theChart, chartTypeListBox, chartStyleListBox))
				return;
			if (findItemInStyleEntry(AreaPresets, 5, theChart, chartTypeListBox, chartStyleListBox))
				return;
			if (findItemInStyleEntry(PiePresets, 6, theChart, chartTypeListBox, chartStyleListBox))
				return;
			if (findItemInStyleEntry(DonutPresets, 7, theChart, chartTypeListBox, chartStyleListBox))
				return;
			if (findItemInStyleEntry(HiLoPresets, 8, theChart, chartTypeListBox, chartStyleListBox))
				return;
			if (findItemInStyleEntry(PolarPresets, 9, theChart, chartTypeListBox, chartStyleListBox))
				return;
			if (findItemInStyleEntry(GanttPresets, 10, theChart, chartTypeListBox, chartStyleListBox))
				return;
			if (findItemInStyleEntry(CylinderPresets, 11, theChart, chartTypeListBox, chartStyleListBox))
				return;
			if (findItemInStyleEntry(ConePresets, 12, theChart, chartTypeListBox, chartStyleListBox))
				return;
			if (findItemInStyleEntry(PyramidPresets, 13, theChart, chartTypeListBox, chartStyleListBox))
				return;

			// Reached only when no family matches: the type index is picked from the first group's
			// chart type alone, and the style list selection is left as it was.
			switch (theChart.ChartGroups[0].ChartType)
			{
				case Chart2DTypeEnum.Gantt:
					chartTypeListBox.SelectedIndex = 10;
					break;
				case Chart2DTypeEnum.Step:
					chartTypeListBox.SelectedIndex = 2;
					break;
				case Chart2DTypeEnum.Polar:
				case Chart2DTypeEnum.Radar:
					chartTypeListBox.SelectedIndex = 9;
					break;
				default:
					chartTypeListBox.SelectedIndex = 0;
					break;
			}
		}

		/// <summary>
		/// Gets the chart type of this preset.
		/// </summary>
		public Chart2DTypeEnum ChartType
		{
			get { return this.chartType; }
		}

		// chart types and appearances
		public ChartPreset(Chart2DTypeEnum chartType) 
		{
			// Every other flag keeps its default, except isLines and isSymbols, which start true;
			// a preset built this way therefore turns lines and symbols on when applied.
			this.chartType = chartType;
		}
		public ChartPreset(Chart2DTypeEnum chartType, bool stacked) 
		{
			this.chartType = chartType;
			this.stacked = stacked;
		}

		// display lines?
		private bool isLines = true;
		// symbols?
		private bool isSymbols = true;

		/// <summary>
		/// isLines and isSymbols are the switches ApplyTo uses to turn series lines and symbols on
		/// or off.
		/// </summary>
		public ChartPreset(Chart2DTypeEnum chartType, bool stacked, bool isLines, bool isSymbols) 
		{
			this.chartType = chartType;
			this.stacked = stacked;
			this.isLines = isLines;
			this.isSymbols = isSymbols;
		}

		/// <summary>
		/// ApplyTo writes fitType to the series only when lines are on or the preset is an Area
		/// preset. Matches compares it for Area presets and for line presets of XYPlot, Bubble,
		/// Polar and Radar.
		/// </summary>
		public ChartPreset(Chart2DTypeEnum chartType, bool stacked, bool isLines, bool isSymbols, FitTypeEnum fitType) 
		{
			this.chartType = chartType;
			this.stacked = stacked;
			this.isLines = isLines;
			this.isSymbols = isSymbols;
			this.fitType = fitType;
		}

		// use this when setting the chart's appearance
		public void ApplyTo(C1Chart theChart)
		{
			// The group and area settings are written whatever the chart type, so applying a
			// preset also resets any stacking, inversion, 100% mode and bar shape it does not use.
			theChart.ChartGroups[0].ChartType = this.chartType;
			theChart.ChartGroups[0].Stacked = this.stacked;
			theChart.ChartArea.Inverted = this.isInverted;
			theChart.ChartGroups[0].Is100Percent = this.is100Percent;
			theChart.ChartGroups[0].Bar.Appearance = this.barAppearance;

			// Per-series settings; with an empty series list only the group, radar, pie and 3D
			// settings change.
			foreach (ChartDataSeries ds in theChart.ChartGroups[0].ChartData.SeriesList)
			{
				if(this.isLines)
				{
					// With lines on, an existing pattern is kept and only None becomes Solid, so a
					// dashed series stays dashed; Matches likewise only checks that the pattern is
					// not None.
					if (ds.LineStyle.Pattern == LinePatternEnum.None)
						ds.LineStyle.Pattern = LinePatternEnum.Solid;
				}
				else 
				{
					ds.LineStyle.Pattern = LinePatternEnum.None;
				}

				if(this.isSymbols)
				{
					// Same rule for symbols: an existing shape is kept and only None becomes Dot.
					if (ds.SymbolStyle.Shape == SymbolShapeEnum.None)
						ds.SymbolStyle.Shape = SymbolShapeEnum.Dot;
				}
				else
				{
					ds.SymbolStyle.Shape = SymbolShapeEnum.None;
				}
				// Other presets without lines leave each series' fit type as it is.
				if (this.isLines || this.chartType == Chart2DTypeEnum.Area)
					ds.FitType = this.fitType;

				// Matches treats any nonzero offset as sliced, so both the 20 written here and a
				// user-set 5 match a sliced preset.
				if (this.isSliced)
				{
					ds.Offset = 20;
				}
				else
				{
					ds.Offset = 0;
				}
			}
			// Radar fill and pie inner radius are written for every preset type; all presets
			// except donuts write a radius of 0.
			theChart.ChartGroups[0].Radar.Filled = this.isFilled;
			theChart.ChartGroups[0].Pie.InnerRadius = this.innerRadius;
			// 3D is applied last, to group 0.
			Apply3D(use3D, theChart, 0);
		}

		public static void Apply3D(bool use3D, C1Chart theChart, int groupNum)
		{
			// Turning 3D on fills in a default view only where the current one would make Matches
			// reject the chart, and keeps nonzero user values. Turning it off clears only the
			// group flag and leaves the view settings in place.
			if (use3D)
			{
				// Example: rotation 0 and elevation 30 already counts as tilted, so neither angle
				// is changed.
				if (theChart.ChartArea.PlotArea.View3D.Rotation == 0 && theChart.ChartArea.PlotArea.View3D.Elevation == 0)
				{
					theChart.ChartArea.PlotArea.View3D.Elevation = 45;
					theChart.ChartArea.PlotArea.View3D.Rotation = 45;
				}
				// A depth of 0 would make Matches reject a 3D preset, so it is raised to 20.
				if (theChart.ChartArea.PlotArea.View3D.Depth == 0)
				{
					theChart.ChartArea.PlotArea.View3D.Depth = 20;
				}
				theChart.ChartGroups[groupNum].Use3D = true;
			}
			else
			{
				theChart.ChartGroups[groupNum].Use3D = false;
			}
		}

		// checks to see if we are set up for this chart
		public bool Matches(C1Chart theChart)
		{
			// Checks go from chart-wide to per-series settings and return false at the first
			// difference. Each property is compared only for the chart types where it applies;
			// stacking, for example, is ignored for Pie and Step presets.
			if (theChart.ChartGroups[0].ChartType != this.chartType)
				return false;
			if (this.chartType == Chart2DTypeEnum.Area ||
				this.chartType == Chart2DTypeEnum.Bar ||
				this.chartType == Chart2DTypeEnum.XYPlot ||
				this.chartType == Chart2DTypeEnum.Radar)
			{
				if (theChart.ChartGroups[0].Stacked != this.stacked)
					return false;
			}
			if (this.chartType == Chart2DTypeEnum.Area ||
				this.chartType == Chart2DTypeEnum.Bar ||
				this.chartType == Chart2DTypeEnum.XYPlot ||
				this.chartType == Chart2DTypeEnum.Gantt)
			{
				// Inversion also counts for Gantt, whose presets are always inverted.
				if (theChart.ChartArea.Inverted != this.isInverted)
					return false;
			}
			if (this.chartType == Chart2DTypeEnum.Area ||
				this.chartType == Chart2DTypeEnum.Bar)
			{
				if (theChart.ChartGroups[0].Is100Percent != this.is100Percent)
					return false;
			}
			if (this.chartType == Chart2DTypeEnum.Bar &&
				theChart.ChartGroups[0].Bar.Appearance != this.barAppearance)
				return false;
			
			if (this.chartType == Chart2DTypeEnum.Pie)
			{
				// Only whether a hole exists is compared, not its size: a chart with inner radius
				// 30 matches a donut preset built with 50, and radius 0 matches only the plain pie
				// presets.
				if (this.innerRadius == 0 && theChart.ChartGroups[0].Pie.InnerRadius > 0)
					return false;
				else if (this.innerRadius > 0 && theChart.ChartGroups[0].Pie.InnerRadius == 0)
					return false;
			}
			// Every series of the first group must pass; one differing series fails the whole
			// match, and an empty series list passes all these checks.
			foreach (ChartDataSeries ds in theChart.ChartGroups[0].ChartData.SeriesList)
			{
				if (this.chartType == Chart2DTypeEnum.Area)
				{
					if (ds.FitType != this.fitType)
						return false;
				}
				if (this.chartType == Chart2DTypeEnum.Bubble ||
					this.chartType == Chart2DTypeEnum.Polar ||
					this.chartType == Chart2DTypeEnum.Radar ||
					this.chartType == Chart2DTypeEnum.XYPlot)
				{
					if (this.isLines)
					{
						// For line presets the fit type must be exactly equal, which is what tells
						// the spline XY presets apart from the plain line ones.
						if (ds.FitType != this.fitType)
							return false;
						if (ds.LineStyle.Pattern == LinePatternEnum.None)
							return false;
					}
					else
					{
						if (ds.LineStyle.Pattern != LinePatternEnum.None)
							return false;
					}
				}
				if(this.chartType == Chart2DTypeEnum.Bubble || 
					this.chartType == Chart2DTypeEnum.Polar ||
					this.chartType == Chart2DTypeEnum.Radar ||
					this.chartType == Chart2DTypeEnum.XYPlot || 
					this.chartType == Chart2DTypeEnum.Step)
				{
					// Symbol checks also cover Step, so Step presets are told apart by symbols and
					// 3D only; their line pattern is never compared.
					if (this.isSymbols && ds.SymbolStyle.Shape == SymbolShapeEnum.None)
						return false;
					else if (!this.isSymbols && ds.SymbolStyle.Shape != SymbolShapeEnum.None)
						return false;
				}
				if (this.chartType == Chart2DTypeEnum.Pie)
				{
					// Sliced means any nonzero offset on every series; unsliced means a zero
					// offset on every series.
					if (this.isSliced && ds.Offset == 0)
						return false;
					else if (!this.isSliced && ds.Offset != 0)
						return false;
				}
			}
			// Fill is compared only for Radar presets.
			if (this.chartType == Chart2DTypeEnum.Radar &&
                theChart.ChartGroups[0].Radar.Filled != this.isFilled)
				return false;
			// 3d
			if (this.use3D)
			{
				// A 3D preset needs all three: group 0 in 3D, a nonzero depth and at least one
				// nonzero view angle, which is the state Apply3D leaves behind.
				if (!theChart.ChartGroups.Group0.Use3D)
					return false;
				if (theChart.ChartArea.PlotArea.View3D.Depth == 0)
					return false;
				if (theChart.ChartArea.PlotArea.View3D.Rotation == 0 && theChart.ChartArea.PlotArea.View3D.Elevation == 0)
					return false;
			}
			else
			{
				// A flat preset is rejected only when all three 3D conditions hold, so a chart
				// with Use3D set but zero depth still counts as flat.
				if (theChart.ChartArea.PlotArea.View3D.Depth != 0 && 
					(theChart.ChartArea.PlotArea.View3D.Rotation != 0 || theChart.ChartArea.PlotArea.View3D.Elevation != 0) &&
					theChart.ChartGroups.Group0.Use3D)
					return false;
			}

			return true;
		}

		/// <summary>
		/// Gets a string representation of the chart style. This is localized, so it is <i>not</i>
		/// recommended for code to use this.
		/// </summary>
		public string GetDescription()
		{
			// Starts from a localized base name for the chart type and appends localized suffixes
			// in a fixed order per type; types without a case return an empty string. Example:
			// CreatePercentArea(true) yields the lookups for "Area chart", ", stacked", ", 3D" and
			// ", 100 %" joined in that order.
			string s = "";
			switch (chartType)
			{
				case Chart2DTypeEnum.XYPlot: s = C1.Util.Localization.ControlLocalizer.GetString("X-Y chart");
					// A spline fit gives the smooth lines suffix; any other fit type gives the
					// plain lines suffix.
					if (this.isLines)
						if (fitType == FitTypeEnum.Spline)
							s += C1.Util.Localization.ControlLocalizer.GetString(", smooth lines");
						else
							s += C1.Util.Localization.ControlLocalizer.GetString(", lines");
					if (this.isSymbols)
						s += C1.Util.Localization.ControlLocalizer.GetString(", symbols");
					if (this.stacked)
						s += C1.Util.Localization.ControlLocalizer.GetString(", stacked");
					if (this.use3D)
						s += C1.Util.Localization.ControlLocalizer.GetString(", 3D");
					break;
				case Chart2DTypeEnum.Area: s = C1.Util.Localization.ControlLocalizer.GetString("Area chart");
					if (this.stacked)
						s += C1.Util.Localization.ControlLocalizer.GetString(", stacked");
					if (this.use3D)
						s += C1.Util.Localization.ControlLocalizer.GetString(", 3D");
					if (this.is100Percent)
						s += C1.Util.Localization.ControlLocalizer.GetString(", 100 %");
					break;
				case Chart2DTypeEnum.Bar: 
					// For bars the base name comes from barAppearance instead of the chart type.
					if (this.barAppearance == BarAppearanceEnum.Bar)
						s = C1.Util.Localization.ControlLocalizer.GetString("Bar chart");
					else if (this.barAppearance == BarAppearanceEnum.Cylinder)
						s = C1.Util.Localization.ControlLocalizer.GetString("Cylindric chart");
					else if (this.barAppearance == BarAppearanceEnum.Cone)
						s = C1.Util.Localization.ControlLocalizer.GetString("Cone chart");
					else if (this.barAppearance == BarAppearanceEnum.Pyramid)
						s = C1.Util.Localization.ControlLocalizer.GetString("Pyramidal chart");

					if (this.stacked)
						s += C1.Util.Localization.ControlLocalizer.GetString(", stacked");
					if (this.use3D)
						s += C1.Util.Localization.ControlLocalizer.GetString(", 3D");
					if (this.is100Percent)
						s += C1.Util.Localization.ControlLocalizer.GetString(", 100 %");
					break;
				case Chart2DTypeEnum.Bubble: s = C1.Util.Localization.ControlLocalizer.GetString("Bubble chart");
					if (this.isLines)
						s += C1.Util.Localization.ControlLocalizer.GetString(", lines");
					break;
				case Chart2DTypeEnum.Candle: s = C1.Util.Localization.ControlLocalizer.GetString("Candle chart");
					break;
				case Chart2DTypeEnum.HiLo: s = C1.Util.Localization.ControlLocalizer.GetString("Hi-low chart");
					break;
				case Chart2DTypeEnum.HiLoOpenClose: s = C1.Util.Localization.ControlLocalizer.GetString("Hi-low-open-close chart");
					break;
				case Chart2DTypeEnum.Pie: s = C1.Util.Localization.ControlLocalizer.GetString("Pie chart");
					if (this.isSliced)
						s += C1.Util.Localization.ControlLocalizer.GetString(", sliced");
					if (this.innerRadius > 0)
						s += C1.Util.Localization.ControlLocalizer.GetString(", with hole");
					if (this.use3D)
						s += C1.Util.Localization.ControlLocalizer.GetString(", 3D");
					break;
				case Chart2DTypeEnum.Polar: s = C1.Util.Localization.ControlLocalizer.GetString("Polar chart");
					if (this.isLines)
						s += C1.Util.Localization.ControlLocalizer.GetString(", lines");
					if (this.isSymbols)
						s += C1.Util.Localization.ControlLocalizer.GetString(", symbols");
					break;
				case Chart2DTypeEnum.Radar: s = C1.Util.Localization.ControlLocalizer.GetString("Radar chart");
					// A filled radar gets only the fill suffix and drops the lines and symbols
					// suffixes.
					if (this.isFilled)
						s += C1.Util.Localization.ControlLocalizer.GetString(", filled");
					else
					{
						if (this.isLines)
							s += C1.Util.Localization.ControlLocalizer.GetString(", lines");
						if (this.isSymbols)
							s += C1.Util.Localization.ControlLocalizer.GetString(", symbols");
					}
					break;
				case Chart2DTypeEnum.Gantt: s = C1.Util.Localization.ControlLocalizer.GetString("Gantt chart");
					if (this.use3D)
						s += C1.Util.Localization.ControlLocalizer.GetString(", 3D");
					break;
				case Chart2DTypeEnum.Step: s = C1.Util.Localization.ControlLocalizer.GetString("Step chart");
					if (this.isSymbols)
						s += C1.Util.Localization.ControlLocalizer.GetString(", symbols");
					if (this.stacked)
						s += C1.Util.Localization.ControlLocalizer.GetString(", stacked");
					if (this.use3D)
						s += C1.Util.Localization.ControlLocalizer.GetString(", 3D");
					break;
			}
			return s;
		}

		// static appearances by type

		private static bool findItemInStyleEntry(ChartPreset[] entries, int appearance, C1Chart theChart,
			ref int updatedNumbersChartTypeIndex, ref int updatedNumbersChatStyleIndex)
		{
			// Same first-match search as the ListBox overload, but the results go into the two ref
			// indexes; when nothing matches, neither index is touched.
			for (int j = 0; j < entries.Length; ++j)
			{
				if (entries[j].Matches(theChart))
				{
					if (appearance >= 0)
					{
						// set the appearance selection to what's in the chart
						updatedNumbersChartTypeIndex = appearance;
					}
					// select the chart type
					updatedNumbersChatStyleIndex = j;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Set the indexes from the specified Chart (appearance only).
		/// </summary>
		public static void SelectPresetByIndex(C1Chart theChart, ref int updatedNumbersChartTypeIndex, ref int updatedNumbersChatStyleIndex)
		{
			if (theChart == null)
				return;
			bool found = false;
			// Mirrors SelectPresetForIndex: the incoming type index selects the family, and the
			// style index becomes -1 when nothing in it matches or the type index is outside 0 to
			// 13.
			switch (updatedNumbersChartTypeIndex)
			{
				case 0: // 2dxy
					found = findItemInStyleEntry(XyLinePresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 1:
					found = findItemInStyleEntry(XyFullPresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 2:
					found = findItemInStyleEntry(StepPresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 3:
					found = findItemInStyleEntry(BarPresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 4:
					found = findItemInStyleEntry(BarInvertedPresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 5:
					found = findItemInStyleEntry(AreaPresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 6:
					found = findItemInStyleEntry(PiePresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 7: // pie with hole
					found = findItemInStyleEntry(DonutPresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 8:	// financial
					found = findItemInStyleEntry(HiLoPresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 9:	// polar, radar
					found = findItemInStyleEntry(PolarPresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 10: // Gantt
					found = findItemInStyleEntry(GanttPresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 11: // bar 3D
					found = findItemInStyleEntry(CylinderPresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 12: // bar 3D
					found = findItemInStyleEntry(ConePresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
				case 13: // bar 3D
					found = findItemInStyleEntry(PyramidPresets, -1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex);
					break;
			}
			if (!found)
			{
				updatedNumbersChatStyleIndex = -1;
			}
		}

		/// <summary>
		/// Set the indexes from the specified Chart.
		/// </summary>
		public static void DetectPresetIndex(C1Chart theChart, ref int updatedNumbersChartTypeIndex, ref int updatedNumbersChatStyleIndex)
		{
			if (theChart == null)
				return;
			// find the appearance
			if (findItemInStyleEntry(XyLinePresets, 0, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			// Same family order and first-hit rule as SelectPresetForChart.
			if (findItemInStyleEntry(XyFullPresets, 1, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			if (findItemInStyleEntry(StepPresets, 2, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			if (findItemInStyleEntry(BarPresets, 3, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			if (findItemInStyleEntry(BarInvertedPresets, 4, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			if (findItemInStyleEntry(AreaPresets, 5, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			if (findItemInStyleEntry(PiePresets, 6, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			if (findItemInStyleEntry(DonutPresets, 7, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			if (findItemInStyleEntry(HiLoPresets, 8, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			if (findItemInStyleEntry(PolarPresets, 9, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			if (findItemInStyleEntry(GanttPresets, 10, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			if (findItemInStyleEntry(CylinderPresets, 11, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			if (findItemInStyleEntry(ConePresets, 12, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;
			if (findItemInStyleEntry(PyramidPresets, 13, theChart, ref updatedNumbersChartTypeIndex, ref updatedNumbersChatStyleIndex))
				return;

			// The fallback sets only the type index: Gantt gets 10 and every other type, Step,
			// Polar and Radar included, gets 0, while the style index keeps its incoming value.
			if (theChart.ChartGroups[0].ChartType == Chart2DTypeEnum.Gantt)
			{
                updatedNumbersChartTypeIndex = 10;
			}
			else
			{
                updatedNumbersChartTypeIndex = 0;
			}
		}

		/// <summary>
		/// Position in each array is the style index, so inserting or reordering entries changes
		/// what stored indexes mean. Order: lines only, lines and symbols, and a 3D line preset
		/// without symbols, then the same three stacked.
		/// </summary>
		public static ChartPreset[] XyLinePresets =
			new ChartPreset[] 
			{
				new ChartPreset(Chart2DTypeEnum.XYPlot, false, true, false),
				new ChartPreset(Chart2DTypeEnum.XYPlot, false, true, true),
				CreateXYSymbols(false),
				new ChartPreset(Chart2DTypeEnum.XYPlot, true, true, false),
				new ChartPreset(Chart2DTypeEnum.XYPlot, true, true, true),
				CreateXYSymbols(true)
			};
		/// <summary>
		/// Symbols only, lines, lines and symbols, the two line presets again with spline fit, then
		/// bubble with symbols and bubble with lines and symbols. Entry 1 equals entry 0 of
		/// XyLinePresets, so detection reports such a chart in that earlier family.
		/// </summary>
		public static ChartPreset[] XyFullPresets = 
			new ChartPreset[] 
			{
				new ChartPreset(Chart2DTypeEnum.XYPlot, false, false, true),
				new ChartPreset(Chart2DTypeEnum.XYPlot, false, true, false),
				new ChartPreset(Chart2DTypeEnum.XYPlot, false, true, true),
				new ChartPreset(Chart2DTypeEnum.XYPlot, false, true, false, FitTypeEnum.Spline),
				new ChartPreset(Chart2DTypeEnum.XYPlot, false, true, true, FitTypeEnum.Spline),
				new ChartPreset(Chart2DTypeEnum.Bubble, false, false, true),
				new ChartPreset(Chart2DTypeEnum.Bubble, false, true, true)
			};

		/// <summary>
		/// Flat line, flat line with symbols, then the 3D line without symbols from CreateStep.
		/// </summary>
		public static ChartPreset[] StepPresets = 
			new ChartPreset[] 
			{
				new ChartPreset(Chart2DTypeEnum.Step, false, true, false),	// a line
				new ChartPreset(Chart2DTypeEnum.Step, false, true, true),	// points the same size
				CreateStep()
			};
		/// <summary>
		/// Flat, 3D, stacked, stacked 3D, 100% flat, 100% 3D, all upright; BarInvertedPresets keeps
		/// the same order with inverted axes.
		/// </summary>
		public static ChartPreset[] BarPresets = 
			new ChartPreset[] 
			{
				new ChartPreset(Chart2DTypeEnum.Bar, false),
				CreateStackedBar(false, false),
				new ChartPreset(Chart2DTypeEnum.Bar, true),
				CreateStackedBar(true, false),
				CreatePercentBar(false, false),
				CreatePercentBar(true, false)
			};
		/// <summary>
		/// Same order as BarPresets, every entry inverted.
		/// </summary>
		public static ChartPreset[] BarInvertedPresets = 
			new ChartPreset[] 
			{
				CreateInverted(Chart2DTypeEnum.Bar, false),
				CreateStackedBar(false, true),
				CreateInverted(Chart2DTypeEnum.Bar, true),
				CreateStackedBar(true, true),
				CreatePercentBar(false, true),
				CreatePercentBar(true, true)
			};

		/// <summary>
		/// Flat, 3D, stacked, stacked 3D, 100% flat, 100% 3D.
		/// </summary>
		public static ChartPreset[] AreaPresets = 
			new ChartPreset[] 
			{
				new ChartPreset(Chart2DTypeEnum.Area, false),
				CreateArea(false),
				new ChartPreset(Chart2DTypeEnum.Area, true),
				CreateArea(true),
				CreatePercentArea(false),
				CreatePercentArea(true)
			};
		/// <summary>
		/// Index is 2 times sliced plus 3D: plain, 3D, sliced, sliced 3D; DonutPresets uses the
		/// same order.
		/// </summary>
		public static ChartPreset[] PiePresets = 
			new ChartPreset[] 
			{
				CreatePie(false, false),
				CreatePie(false, true),
				CreatePie(true, false),
				CreatePie(true, true),
			};
		/// <summary>
		/// These presets differ only in chart type; Matches checks nothing else for them apart from
		/// the 3D state.
		/// </summary>
		public static ChartPreset[] HiLoPresets = 
			new ChartPreset[] 
			{
                new ChartPreset(Chart2DTypeEnum.HiLo),
                new ChartPreset(Chart2DTypeEnum.HiLoOpenClose),
				new ChartPreset(Chart2DTypeEnum.Candle)
			};
		/// <summary>
		/// Three flat polar presets (symbols, lines, both), then radar with lines, with lines and
		/// symbols, and filled with lines; the radar presets are unstacked, and Matches checks
		/// that.
		/// </summary>
		public static ChartPreset[] PolarPresets =
			new ChartPreset[] 
			{
				new ChartPreset(Chart2DTypeEnum.Polar, false, false, true),	// points
				new ChartPreset(Chart2DTypeEnum.Polar, false, true, false),	// lines
				new ChartPreset(Chart2DTypeEnum.Polar, false, true, true),	// linespoints
				CreateRadar(true, false, false),
				CreateRadar(true, true, false),
				CreateRadar(true, false, true)
			};
		public static ChartPreset[] DonutPresets =
			new ChartPreset[] 
			{
				CreateDonut(false, false),
				CreateDonut(false, true),
				CreateDonut(true, false),
				CreateDonut(true, true),
			};
		/// <summary>
		/// Flat and 3D, both inverted.
		/// </summary>
		public static ChartPreset[] GanttPresets =
			new ChartPreset[] 
			{
                CreateGantt(false),
                CreateGantt(true),
			};

		/// <summary>
		/// Index is 3 times inverted plus stackingValue: plain, stacked, stacked 100%, then the
		/// same three inverted, all 3D with cylinder bars; the cone and pyramid families use the
		/// same layout.
		/// </summary>
		public static ChartPreset[] CylinderPresets = 
			new ChartPreset[] 
			{
				CreateCylinderBar(0, false),
				CreateCylinderBar(1, false),
				CreateCylinderBar(2, false),
                CreateCylinderBar(0, true),
                CreateCylinderBar(1, true),
                CreateCylinderBar(2, true)
			};

		public static ChartPreset[] ConePresets = 
			new ChartPreset[] 
			{
				CreateConeBar(0, false),
				CreateConeBar(1, false),
				CreateConeBar(2, false),
                CreateConeBar(0, true),
                CreateConeBar(1, true),
                CreateConeBar(2, true)
			};

		public static ChartPreset[] PyramidPresets = 
			new ChartPreset[] 
			{
				CreatePyramidBar(0, false),
				CreatePyramidBar(1, false),
				CreatePyramidBar(2, false),
                CreatePyramidBar(0, true),
                CreatePyramidBar(1, true),
                CreatePyramidBar(2, true)
			};

		// references to the above

		/// <summary>
		/// Create a new instance for a pie chart, sliced (i.e., pushed-out) or not
		/// </summary>
		public static ChartPreset CreatePie(bool isSliced, bool use3D)
		{
			// An explicit radius of 0 means this preset matches only charts without a hole.
			ChartPreset cas = new ChartPreset(Chart2DTypeEnum.Pie);
			cas.isSliced = isSliced;
			cas.use3D = use3D;
			cas.innerRadius = 0;
			return cas;
		}

		/// <summary>
		/// Create a new instance for a pie chart with a hole in it
		/// </summary>
		public static ChartPreset CreateDonut(bool isSliced, bool use3D)
		{
			ChartPreset cas = new ChartPreset(Chart2DTypeEnum.Pie);
			cas.isSliced = isSliced;
			cas.use3D = use3D;
			// Matches looks only at whether this is nonzero; ApplyTo writes 50 as the pie's inner
			// radius.
			cas.innerRadius = 50;
			return cas;
		}

		public static ChartPreset CreateRadar(bool isLines, bool isSymbols, bool isFilled)
		{
			// Radar presets stay unstacked and flat, and Matches compares their stacking, lines,
			// symbols and fill.
			ChartPreset cas = new ChartPreset(Chart2DTypeEnum.Radar);
			cas.isLines = isLines;
			cas.isSymbols = isSymbols;
			cas.isFilled = isFilled;
			return cas;
		}

		/// <summary>
		/// Create an inverted chart of the given type, stacked or not
		/// </summary>
		public static ChartPreset CreateInverted(Chart2DTypeEnum chartType, bool isStacked)
		{
			// Stays flat: use3D keeps its default.
			ChartPreset csa = new ChartPreset(chartType, isStacked);
			csa.isInverted = true;
			return csa;
		}

		/// <summary>
		/// Create a 3D bar chart (stacked or not), either inverted or not
		/// </summary>
		public static ChartPreset CreateStackedBar(bool isStacked, bool isInverted)
		{
			// Always 3D; only stacking and inversion vary.
			ChartPreset csa = new ChartPreset(Chart2DTypeEnum.Bar, isStacked);
			csa.isInverted = isInverted;
			csa.use3D = true;
			return csa;
		}

		public static ChartPreset CreateCylinderBar(int stackingValue, bool isInverted)
		{
			// stackingValue 0 means side by side, 1 stacked and 2 stacked at 100%; a value above 2
			// gives stacked without 100%.
			ChartPreset csa = new ChartPreset(Chart2DTypeEnum.Bar);
			csa.isInverted = isInverted;
			csa.use3D = true;
			csa.stacked = (stackingValue > 0);
			csa.is100Percent = (stackingValue == 2);
			csa.barAppearance = BarAppearanceEnum.Cylinder;
			return csa;
		}

		public static ChartPreset CreateConeBar(int stackingValue, bool isInverted)
		{
			ChartPreset csa = new ChartPreset(Chart2DTypeEnum.Bar);
			csa.isInverted = isInverted;
			csa.use3D = true;
			csa.stacked = (stackingValue > 0);
			csa.is100Percent = (stackingValue == 2);
			csa.barAppearance = BarAppearanceEnum.Cone;
			return csa;
		}
		public static ChartPreset CreatePyramidBar(int stackingValue, bool isInverted)
		{
			ChartPreset csa = new ChartPreset(Chart2DTypeEnum.Bar);
			csa.isInverted = isInverted;
			csa.use3D = true;
			csa.stacked = (stackingValue > 0);
			csa.is100Percent = (stackingValue == 2);
			csa.barAppearance = BarAppearanceEnum.Pyramid;
			return csa;
		}

		/// <summary>
		/// Create a 3D area chart, stacked or not
		/// </summary>
		public static ChartPreset CreateArea(bool isStacked)
		{
			ChartPreset csa = new ChartPreset(Chart2DTypeEnum.Area, isStacked);
			csa.use3D = true;
			return csa;
		}

		/// <summary>
		/// Create a stacked 100% bar chart, 3D or not, either inverted or not
		/// </summary>
		public static ChartPreset CreatePercentBar(bool use3D, bool isInverted)
		{
			// Always stacked, since the 100% mode is used only with stacking here.
			ChartPreset csa = new ChartPreset(Chart2DTypeEnum.Bar, true);
			csa.is100Percent = true;
			csa.use3D = use3D;
			csa.isInverted = isInverted;
			return csa;
		}

		/// <summary>
		/// Create a stacked 100% area chart, 3D or not
		/// </summary>
		public static ChartPreset CreatePercentArea(bool use3D)
		{
			ChartPreset csa = new ChartPreset(Chart2DTypeEnum.Area, true);
			csa.is100Percent = true;
			csa.use3D = use3D;
			return csa;
		}

		public static ChartPreset CreateXYSymbols(bool stacked)
		{
			// Keeps lines on from the constructor, turns symbols off and 3D on, which makes it a
			// 3D line XY preset.
			ChartPreset cs2l = new ChartPreset(Chart2DTypeEnum.XYPlot, stacked);
			cs2l.isSymbols = false;
			cs2l.use3D = true;
			return cs2l;
		}

		public static ChartPreset CreateGantt(bool use3D)
		{
            ChartPreset cs2l = new ChartPreset(Chart2DTypeEnum.Gantt);
			cs2l.use3D = use3D;
			// Always inverted; Matches compares inversion for Gantt, so only inverted Gantt charts
			// match.
			cs2l.isInverted = true;
			return cs2l;
		}

		public static ChartPreset CreateStep()
		{
			// Lines stay on from the constructor, symbols off, 3D on.
			ChartPreset cs2l = new ChartPreset(Chart2DTypeEnum.Step);
			cs2l.isSymbols = false;
			cs2l.use3D = true;
			return cs2l;
		}
	}
}
