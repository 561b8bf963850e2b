namespace C1.Win.C1Chart.DataBinding
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	// simple data binding helper
	internal class SeriesBinder
	{
		private C1Chart _chart;
		private ArrayList _managers = new ArrayList();

		#region constructors
		/// <summary>
		/// The binder works on this chart only; every bind goes through BindCore.
		/// </summary>
		public SeriesBinder( C1Chart chart )
		{
            _chart = chart;
		}
		#endregion
	
		#region data binding methods

		// binds a single y field to the data source
		public void BindSingleField( object dataSource, string xList, string yList ) 
		{ 
			this.BindCore( dataSource, xList, new string[] { yList }, DataBindingFlags.Default, null ); 
		}

		// binds y fields to the data source with enumerated x values
		public void BindFieldArray( object dataSource, string[] yLists ) 
		{ 
            this.BindCore( dataSource, null, yLists, DataBindingFlags.Default, null ); 
        }

		// binds y fields to the data source with a common x field
		public void BindFieldsToX( object dataSource, string xList, string[] yLists ) 
		{ 
            this.BindCore( dataSource, xList, yLists, DataBindingFlags.Default, null ); 
        }

		// binds x and y fields to the data source
		public void BindCore( object dataSource, string xList, string[] yLists, 
			DataBindingFlags flags, System.Drawing.Color[] barColors ) 
		{ 
			C1Chart chart = _chart;
			ChartGroup group = chart.ChartGroups[0];
			ChartDataSeriesCollection seriesCollection = group.ChartData.SeriesList;

			// use the second group if requested
			if ( (flags & DataBindingFlags.Use2Group) > 0 )
			{
				group = chart.ChartGroups[1];
				seriesCollection = group.ChartData.SeriesList;
			}

			// if it is not requested to keep data then reset it
			if ( (flags & DataBindingFlags.KeepData) == 0 )
                group.ChartData.SeriesList.Clear();

			// set data source
			chart.DataSource = dataSource;
			bool autoX = xList == null || xList.Length == 0;
			int nlists = 0;
			if ( yLists != null )
				nlists = yLists.Length;

			// set series (x-y) data fields
			if ( (flags & DataBindingFlags.Combine) > 0 )
			{
				// Combine puts every field into one series, mapping up to four names onto Y, Y1,
				// Y2 and Y3. For example, three names fill Y, Y1 and Y2 and leave Y3 unbound;
				// names beyond four are ignored.
				ChartDataSeries ptd = seriesCollection.AddNewSeries();
				if ( autoX )
					ptd.AutoEnumerate = true;
				else
					ptd.X.DataField = xList;
				if ( nlists >= 1 )
					ptd.Y.DataField = yLists[0];
				if ( nlists >= 2 )
					ptd.Y1.DataField = yLists[1];
				if ( nlists >= 3 )
					ptd.Y2.DataField = yLists[2];
				if ( nlists >= 4 )
					ptd.Y3.DataField = yLists[3];
			}
			else
			{
				// Each y name becomes its own series, labelled with the field name. barColors are
				// applied by index only where a colour exists, so a shorter colour array leaves
				// the later series uncoloured.
				for ( int i=0; i<nlists; i++ ) 
				{
					ChartDataSeries ptd = seriesCollection.AddNewSeries();
					ptd.Label = yLists[i];
					if ( autoX )
						ptd.AutoEnumerate = true;
					else
						ptd.X.DataField = xList;
					ptd.Y.DataField = yLists[i];
					if ( barColors != null && i < barColors.Length )
						ptd.FillStyle.Color1 = barColors[i];
				}
			}
		}

		/// <summary>
		/// Follows the rows of the chart's DataSource through the chart's BindingContext: the
		/// arrays bound to its fields are filled now and again whenever its list, or a list it
		/// holds (a table of a DataSet, read by fields named "List.Field"), changes.
		/// </summary>
		public void Attach()
		{
			foreach ( CurrencyManager manager in _managers )
				manager.ListChanged -= new ListChangedEventHandler( OnListChanged );
			_managers.Clear();
			if ( _chart.DataSource != null )
			{
				CurrencyManager manager = (CurrencyManager)_chart.BindingContext[ _chart.DataSource, "" ];
				_managers.Add( manager );
				foreach ( PropertyDescriptor list in manager.GetItemProperties() )
				{
					if ( typeof( IList ).IsAssignableFrom( list.PropertyType ) )
						_managers.Add( _chart.BindingContext[ _chart.DataSource, list.Name ] );
				}
				foreach ( CurrencyManager listManager in _managers )
					listManager.ListChanged += new ListChangedEventHandler( OnListChanged );
			}
			FillAll();
		}

		private void OnListChanged( object sender, ListChangedEventArgs e )
		{
			FillAll();
		}

		// fills every bound array of every series of the chart
		private void FillAll()
		{
			foreach ( ChartGroup group in _chart.ChartGroups.ChartGroupsCollection )
			{
				foreach ( ChartDataSeries series in group.ChartData.SeriesList )
				{
					Fill( series.X );
					Fill( series.Y );
					Fill( series.Y1 );
					Fill( series.Y2 );
					Fill( series.Y3 );
				}
			}
		}

		/// <summary>
		/// Copies the values of the array's DataField from every row of its chart's DataSource
		/// into the array, in the field's own type (object values where a row holds none, so they
		/// are holes). A field the source lacks leaves the array empty. An unbound array, or one
		/// whose chart has no DataSource, keeps its values.
		/// </summary>
		public static void Fill( ChartDataArray array )
		{
			ChartGroup group = array.Owner._group;
			if ( array.DataField.Length == 0 || group == null || group._chart == null || group._chart.DataSource == null )
				return;

			C1Chart chart = group._chart;
			CurrencyManager manager = (CurrencyManager)chart.BindingContext[ chart.DataSource, "" ];
			PropertyDescriptor field = manager.GetItemProperties()[ array.DataField ];
			// "List.Field", as GetBindableColumns names the fields of a DataSet's tables, is read
			// from that list.
			int dot = array.DataField.LastIndexOf( '.' );
			if ( field == null && dot > 0 && manager.GetItemProperties()[ array.DataField.Substring( 0, dot ) ] != null )
			{
				manager = (CurrencyManager)chart.BindingContext[ chart.DataSource, array.DataField.Substring( 0, dot ) ];
				field = manager.GetItemProperties()[ array.DataField.Substring( dot + 1 ) ];
			}
			Array values = null;
			if ( field != null )
			{
				IList rows = manager.List;
				object[] items = new object[ rows.Count ];
				bool typed = true;
				for ( int i=0; i<items.Length; i++ )
				{
					items[i] = field.GetValue( rows[i] );
					if ( items[i] == null || items[i] is DBNull )
						typed = false;
				}
				values = items;
				if ( typed )
				{
					values = Array.CreateInstance( field.PropertyType, items.Length );
					Array.Copy( items, values, items.Length );
				}
			}
			array.CopyDataIn( values );
		}
		#endregion
	}

	internal class BindingOptions
	{
		int _count;
		string columnName = "";
		string dataMember = "YValues";
		string label = "";

		public BindingOptions()
		{
		}
	}

	internal class BindingMarker
	{
		public BindingMarker()
		{
		}
	}
}
