namespace C1.Win.C1Chart.DataBinding
{
	// simple data binding helper
	internal class SeriesBinder
	{
		private C1Chart _chart;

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
