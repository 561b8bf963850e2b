/*
 * A design-time UITypeEditor that opens a modal grid editor for a chart data array or for a whole
 * data series. EditValue loads the value's arrays into ExtraShapeList columns on a
 * Chart2dDataEditor, shows the dialog through the editor service, and on OK writes the columns
 * back and notifies the designer of the change. For a series, the column layout depends on the
 * group's chart type, and the Save methods read the columns back by position, so Load and Save
 * must keep the same order. Any other value is edited through its own non-public CreateEditorForm
 * and EditorModify methods, found by reflection.
 */
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using C1.Win.C1Chart;
using C1.Util.Localization;


namespace C1.Win.C1Chart.DataEditor
{
	public class Chart2dDataTypeEditor : UITypeEditor 
	{
		/// <summary>
		/// Set on each EditValue call and used to show the dialogs.
		/// </summary>
		private IWindowsFormsEditorService	service;

		public Chart2dDataTypeEditor()
		{
		}

		/// <summary>
		/// Modal style is returned only when there is an instance being edited; otherwise the base
		/// style applies.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{ 
			if ( context != null && context.Instance != null )
			{
				return UITypeEditorEditStyle.Modal; 
			}
			return base.GetEditStyle(context);
		} 

		// creates an editor array of the requested number type out of ChartDataArray
		private static ExtraShapeList CreateNumberArray ( string title, Type expect_num_type, ChartDataArray cda )
		{
			// The array's own hole test and hole value are passed to the column so that missing
			// points stay holes. The data is converted to the requested type, and a null copy
			// becomes an empty array so the column always has data.
			ExtraShapeList.HoleTest is_hole = new ExtraShapeList.HoleTest( cda.IsHole );

			ExtraShapeList ret = new ExtraShapeList( title, expect_num_type, cda.Hole, is_hole );
			Array my_arr = (Array)cda.CopyDataOut( expect_num_type );
			if ( my_arr == null ) 
				my_arr = Array.CreateInstance( expect_num_type, 0 );
			ret.SetData( my_arr );

			return ret;
		}

		// creates an editor array of the array's own data type
		private static ExtraShapeList CreateNumberArray ( string title, ChartDataArray cda )
		{
			ExtraShapeList.HoleTest is_hole = new ExtraShapeList.HoleTest( cda.IsHole );

			// Copies the data in the array's own type instead of converting it.
			object myarr = cda.CopyDataOut ( );
			if ( myarr == null )
				myarr = Array.CreateInstance ( cda.DataType, 0 );
			return new ExtraShapeList ( title, myarr, cda.Hole, is_hole );
		}

		// initializes the data editor for a ChartDataArray passed in 'value'
		internal static void LoadArrayData ( object value, Chart2dDataEditor dbe )
		{
			ChartDataArray cda = (ChartDataArray)value;

			string title = cda.IndexName;
			dbe.Text = title + ControlLocalizer.GetString(" data for series: ") + cda.Owner.Label;

			// A Y array is edited together with its series' X array as two Single columns, so
			// points stay paired. Any other kind opens a single column of its own type, titled
			// with IndexName. SaveArrayData relies on this layout.
			if ( cda.Kind.Equals( SeriesCalculator.DataArrayKind.Y ) )
			{
				ExtraShapeList[] arr = new ExtraShapeList[] { CreateNumberArray ( "X", typeof(System.Single), cda.Owner.X ),
										CreateNumberArray ( "Y", typeof(System.Single), cda.Owner.Y ) };
				dbe.editorColumnData = arr;
			}
			else
			{
				ExtraShapeList ax = CreateNumberArray ( title, cda );
				dbe.editorColumnData = new ExtraShapeList[] { ax };
			}
		}

		// updates a ChartDataArray passed in 'value' with data in the data editor
		internal static void SaveArrayData ( object value, Chart2dDataEditor dbe )
		{
			ExtraShapeList[] edt_col_data = dbe.editorColumnData;
			ChartDataArray cda = (ChartDataArray)value;
			if ( cda.Kind.Equals( SeriesCalculator.DataArrayKind.Y ) )
			{
				cda.Owner.X.CopyDataIn ( edt_col_data[0].GetData() );
				cda.Owner.Y.CopyDataIn ( edt_col_data[1].GetData() );
			}
			else
				cda.CopyDataIn ( edt_col_data[0].GetData() );
		}

		// initializes the data editor for a ChartDataSeries passed in 'value'
		internal static void LoadSeriesData ( object value, Chart2dDataEditor dbe )
		{
			ChartDataSeries my_cs = (ChartDataSeries)value;
			// The owning group's chart type decides which arrays become columns. Gantt has no X
			// column, and chart types not listed leave dea null.
			Chart2DTypeEnum group_type = my_cs._group.ChartType;
			ExtraShapeList[] dea = null;

			dbe.Text = group_type.ToString()+ ControlLocalizer.GetString(" data for series: ") + my_cs.Label;
			switch ( group_type )
			{
				case Chart2DTypeEnum.XYPlot:
				case Chart2DTypeEnum.Pie:
				case Chart2DTypeEnum.Bar:
				case Chart2DTypeEnum.Area:
				case Chart2DTypeEnum.Step:
				case Chart2DTypeEnum.Histogram:
					dea = new ExtraShapeList[] { CreateNumberArray ( "X", my_cs.X ),
										CreateNumberArray ( "Y", my_cs.Y ) };
					break;
				case Chart2DTypeEnum.Radar:
					dea = new ExtraShapeList[] { CreateNumberArray ( "X(" + ControlLocalizer.GetString("Item") + ")", my_cs.X ),
										CreateNumberArray ( "Y(" + ControlLocalizer.GetString("Radius") + ")", my_cs.Y ) };
					break;
				case Chart2DTypeEnum.Polar:
					dea = new ExtraShapeList[] { CreateNumberArray ( "X(" + ControlLocalizer.GetString("Angle") + ")", my_cs.X ),
										CreateNumberArray ( "Y(" + ControlLocalizer.GetString("Radius") + ")", my_cs.Y ) };
					break;
				case Chart2DTypeEnum.Bubble:
					dea = new ExtraShapeList[] { CreateNumberArray ( "X", my_cs.X ),
										CreateNumberArray ( "Y", my_cs.Y ),
										CreateNumberArray ( "Y1", my_cs.Y1 ) };
					break;
				case Chart2DTypeEnum.HiLo:
					dea = new ExtraShapeList[] { CreateNumberArray ( "X", my_cs.X ),
										CreateNumberArray ( "Y(" + ControlLocalizer.GetString("High") + ")", my_cs.Y ),
										CreateNumberArray ( "Y1("+ ControlLocalizer.GetString("Low") + ")", my_cs.Y1 ) };
					break;
				case Chart2DTypeEnum.Gantt:
					dea = new ExtraShapeList[] { CreateNumberArray ( "Y(" + ControlLocalizer.GetString("Start") + ")", my_cs.Y ),
										CreateNumberArray ( "Y1(" + ControlLocalizer.GetString("Finish") + ")", my_cs.Y1 ) };
					break;
				case Chart2DTypeEnum.HiLoOpenClose:
				case Chart2DTypeEnum.Candle:
					dea = new ExtraShapeList[] { CreateNumberArray ( "X", my_cs.X ),
										CreateNumberArray ( "Y(" + ControlLocalizer.GetString("High") + ")", my_cs.Y ),
										CreateNumberArray ( "Y1(" + ControlLocalizer.GetString("Low") + ")", my_cs.Y1 ),
										CreateNumberArray ( "Y2(" + ControlLocalizer.GetString("Open") + ")", my_cs.Y2 ),
										CreateNumberArray ( "Y3(" + ControlLocalizer.GetString("Close") + ")", my_cs.Y3 ) };
					break;	
			}
			dbe.editorColumnData = dea;
		}

		// updates a ChartDataSeries passed in 'value' with data in the data editor
		internal static void SaveSeriesData ( object value, Chart2dDataEditor dbe )
		{
			// Gantt columns are Y and Y1 at positions 0 and 1, so Gantt returns before the X/Y
			// path. Other types write X and Y, then Y1 to Y3 by column count; for example, Bubble
			// with three columns writes X, Y and Y1, and Candle with five columns writes all five.
			ExtraShapeList[] dea = dbe.editorColumnData;
			ChartDataSeries cds = (ChartDataSeries)value;
			int num_arrays = dea.Length;
			if ( cds._group.ChartType == Chart2DTypeEnum.Gantt )
			{
				cds.Y.CopyDataIn ( dea[0].GetData() );
				cds.Y1.CopyDataIn ( dea[1].GetData() );
				return;
			}
			
			cds.X.CopyDataIn ( dea[0].GetData() );
			cds.Y.CopyDataIn ( dea[1].GetData() );
			if (num_arrays >= 3)
				cds.Y1.CopyDataIn ( dea[2].GetData() );
			if (num_arrays >= 4)
				cds.Y2.CopyDataIn ( dea[3].GetData() ); 
			if (num_arrays >= 5)
				cds.Y3.CopyDataIn ( dea[4].GetData() );
		}

		public override object  EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			// always return the value and do nothing if nothing has changed
			if ( context != null && context.Instance != null && provider != null ) 
			{
				// get dialog service
				service = (IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService) );
				if ( service != null && value != null ) 
				{
					// open specific editor
					if ( value is ChartDataArray  ||  value is ChartDataSeries )
					{
						// A new dialog is built for each edit and filled by the matching Load
						// method before it is shown.
						Chart2dDataEditor dbde = new Chart2dDataEditor();
						if ( value is ChartDataArray  )
							LoadArrayData ( value, dbde );
						else if ( value is ChartDataSeries )
							LoadSeriesData ( value, dbde );

						DialogResult nDlgRes = service.ShowDialog( dbde );
						if ( nDlgRes == DialogResult.OK )
						{
							if ( value is ChartDataArray )
							{
								SaveArrayData ( value, dbde );
								ChartDataArray cda = (ChartDataArray)value;
								// Marks the owning chart's wizard as changed when a wizard is
								// present.
								C1Chart chartControl = cda.Owner._group._chart;
								if ( chartControl != null && chartControl.chartWizard != null )
									chartControl.chartWizard.changed = true;
							}
							else if ( value is ChartDataSeries )
							{
								SaveSeriesData ( value, dbde );
								ChartDataSeries cds = (ChartDataSeries)value;
								C1Chart chartControl = cds._group._chart;
								if ( chartControl != null && chartControl.chartWizard != null )
									chartControl.chartWizard.changed = true;
							}

							// Notifies the designer host that the component was changed by the
							// dialog.
							context.OnComponentChanged();
						}
					}
					else	// open generic editor
					{
						// use object's private CreateEditorForm() method to create editor form
						// this method is always private so call it via reflection
						System.Reflection.MethodInfo miEditor = value.GetType().GetMethod( "CreateEditorForm", 
							System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic );

						if ( miEditor != null )
						{
							// The form returned here is passed to EditorModify after OK so that
							// the value can apply the edits.
							Form editor = (Form)miEditor.Invoke( value, null );
							if ( editor != null )
							{
								DialogResult nDlgRes = service.ShowDialog( editor );
								if ( nDlgRes == DialogResult.OK )
								{
									miEditor = value.GetType().GetMethod( "EditorModify", 
										System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic );
									if ( miEditor != null )
										miEditor.Invoke( value, new object[] { editor } );

									context.OnComponentChanged();
								}
							}
						}
					}

					// this is a hack for .NET 1.1 to refresh the editor
					ChartDataArray arrayValue = value as ChartDataArray;
					if(arrayValue != null && Environment.Version >= new Version(1, 1)) 
					{
						RefreshPropertyGrid(context);
					}
				}
			}
			
			// The same object is returned because all edits are applied to it in place.
			return value;
		}

		/// <summary>
		/// works only under .NET 1.1
		/// this is a hack to refresh PropertyGrid
		/// when the Expanded property is set, the grid is refreshed
		/// </summary>
		private void RefreshPropertyGrid(object context) 
		{
			// Reads Expanded and calls Refresh; if the item was expanded, it collapses and
			// re-expands it with a refresh in between. Any exception is ignored.
			try 
			{
				Type t = context.GetType();
				System.Reflection.PropertyInfo pi = t.GetProperty("Expanded");		
				if(pi != null) 
				{
					bool b = (bool)pi.GetValue(context, null);
					System.Reflection.MethodInfo mi = t.GetMethod("Refresh");
					if(mi != null) mi.Invoke(context, null);
					if(b) 
					{
						pi.SetValue(context, false, null);	
						if(mi != null) mi.Invoke(context, null);
						pi.SetValue(context, true, null);	
					}
				}
			} 
			catch{}
		}
	}
}
