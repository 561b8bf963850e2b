using System;
using System.ComponentModel;

namespace C1.Win.C1Chart {

	/// <summary>
	/// Provides a TypeConverter class that is used by the Designer to convert an object
	/// of one type to another. In this case, it is used to exclude 
	/// unsupported properties in the <see cref="ChartDataSeries"/> class
	/// property grid.
	/// </summary>
	internal class ChartDataSeriesTypeConverter : C1.Win.C1ChartBase.c1ChartTypeConverter
	{
		/// <summary>
		/// Returns the names of ChartDataSeries properties to hide for the given chart type. Each
		/// array is built fresh on every call, so callers may keep it. Names are matched by exact,
		/// case-sensitive comparison with PropertyDescriptor.Name, so a renamed property stops
		/// being hidden.
		/// </summary>
		private string[] GetHiddenPropNames(Chart2DTypeEnum chartType)
		{
			switch (chartType)
			{
				case Chart2DTypeEnum.Area:
					return new string[] {
                        "LineStyle",
										"SymbolStyle",
                        "Offset",
										"Y1",
										"Y2",
										"Y3",
										"PlotFilter",
										"PlotFilterMethod",
										"Histogram"};
				case Chart2DTypeEnum.Bar:
					return new string[] {
                        "LineStyle",
										"FitType",
										"SymbolStyle",
                        "Offset",
										"Y1",
										"Y2",
										"Y3",
										"PlotFilter",
										"PlotFilterMethod",
										"Histogram"};
				case Chart2DTypeEnum.Bubble:
					return new string[] {
                        "FillStyle",
                        "Offset",
										"Y2",
										"Y3",
										"PlotFilter",
										"PlotFilterMethod",
										"Histogram"};

				case Chart2DTypeEnum.HiLo:
					return new string[] {
                        "FillStyle",
                        "FitType",
                        "Offset",
										"SymbolStyle",
										"Y2",
										"Y3",
										"PlotFilter",
										"PlotFilterMethod",
										"Histogram"};
				case Chart2DTypeEnum.Candle:
					return new string[] {
                        "FillStyle",
										"FitType",
                        "Offset",
										"PlotFilter",
										"PlotFilterMethod",
										"Histogram"};
				case Chart2DTypeEnum.HiLoOpenClose:
					return new string[] {
                        "FillStyle",
										"FitType",
                        "Offset",
										"SymbolStyle",
										"PlotFilter",
										"PlotFilterMethod",
										"Histogram"};
				case Chart2DTypeEnum.Pie:
					return new string[] {
                        "LineStyle",
										"FitType",
										"SymbolStyle",
										"Y1",
										"Y2",
										"Y3",
										"PlotFilter",
										"PlotFilterMethod",
										"Histogram"};
				case Chart2DTypeEnum.Polar:
					return new string[] {
                        "FillStyle",
                        "Offset",
										"Y1",
										"Y2",
										"Y3",
										"PlotFilter",
										"PlotFilterMethod",
										"Histogram"};
				case Chart2DTypeEnum.Radar:
					return new string[] {
                        "Offset",
										"Y1",
										"Y2",
										"Y3",
										"PlotFilter",
										"PlotFilterMethod",
										"Histogram"};
				case Chart2DTypeEnum.Gantt:
					return new string[] {
                        "LineStyle",
										"FitType",
                        "Offset",
										"X",
										"Y2",
										"Y3",
										"PlotFilter",
										"PlotFilterMethod",
						  "Histogram"};
				// Histogram is the only type whose list leaves out "Histogram", so that property
				// stays visible for histogram charts alone.
				case Chart2DTypeEnum.Histogram:
					return new string[] {
						"LineStyle",
						"SymbolStyle",
                        "Offset",
						"Y1",
						"Y2",
						"Y3",
						"PlotFilter",
						"PlotFilterMethod"
								};

				case Chart2DTypeEnum.Step:
					return new string[] {
                        "FillStyle",
                        "Offset",
										"Y1",
										"Y2",
										"Y3",
										"PlotFilter",
										"PlotFilterMethod",
										"Histogram"};

				// Any chart type without its own case lands here. Unlike every case above, it
				// keeps PlotFilter and PlotFilterMethod visible.
				default:
					return new string[] {
                        "FillStyle",
                        "Offset",
										"Y1",
										"Y2",
										"Y3",
										"Histogram"};
			}
		}

		/// <include file='doc\CollectionEditorForm.uex' path='docs/GetProperties/*'/>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
			object value, Attribute[] attrs)
		{
			// Use browsability to determine if GetProperties is being called from the
			// Xtra Designer or from the Designer:
			// Xtra Designer: attrs contains a BrowsableAttribute with (Browsable == false)
			// Designer: attrs contains a BrowsableAttribute with (Browsable == true)
			if (context != null && attrs != null)
			{
				// Only a BrowsableAttribute with Browsable set to true counts. An attrs array
				// holding no BrowsableAttribute at all is treated like the Xtra Designer path.
				bool browsable = false;
				foreach (Attribute attr in attrs)
				{
					if (attr is BrowsableAttribute)
					{
						BrowsableAttribute battr = (BrowsableAttribute)attr;
						if (battr.Browsable)
						{
							browsable = true;
							break;
						}
					}
				}

				// called by the Designer (or property grid):
				if (browsable)
				{
					// Check to see if this data series is bound to a chart of a specific type.
					// If so, remove any unsupported properties from the GetProperties
					// collection.  If not, GetProperties returns the entire collection.
					ChartDataSeries cds = null;
					if (value is ChartDataSeries)
					{
						cds = (ChartDataSeries)value;
						// A series that does not belong to a group has no chart type to filter by,
						// so it falls through and shows every property.
						if (cds != null && cds._group != null)
						{
							string[] hiddenPropNames =	GetHiddenPropNames(cds._group.ChartType);
							PropertyDescriptorCollection filteredCollection =
								new PropertyDescriptorCollection(null);
							// The attrs are passed on so the collection is filtered by the same
							// attributes before the hidden names are removed.
							PropertyDescriptorCollection props =
								TypeDescriptor.GetProperties(value, attrs);

							foreach (PropertyDescriptor pd in props)
							{
								bool isHidden = false;
								// Never null with the shown switch, since every branch returns an
								// array. The check only matters if a branch ever returns null,
								// which would hide nothing.
								if (hiddenPropNames != null)
								{
									foreach (string hiddenPropName in hiddenPropNames)
									{
										if (hiddenPropName.Equals(pd.Name))
										{
											isHidden = true;
											break;
										}
									}
								}
								if (!isHidden)
								{
									filteredCollection.Add(pd);
								}
							}
							// An empty result is possible if every property is hidden. The grid
							// then shows nothing for the series.
							return filteredCollection;
						}
					}
				}
			}
			// called by the Xtra Designer or another TypeConverter
			// (for example: a ChartDataSeriesCollectionTypeConverter):
			return base.GetProperties(context, value, attrs);
		}

		/// <summary>
		/// <para>Returns whether this object supports properties.</para>
		/// </summary>
		/// <returns>
		/// True
		/// </returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}

	
}
