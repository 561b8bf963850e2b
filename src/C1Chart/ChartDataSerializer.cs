namespace C1.Win.C1Chart
{
	using System;
	using System.ComponentModel;
	using System.Xml;

	/// <summary>
	/// The data of a chart group written by XmlSerializer (ChartGroup.DataSerializer): its series,
	/// each with its settings and values, and the rest of its ChartData (hole value, point
	/// styles, trend lines), put back into a group's ChartData by SetValueTo. Public, with public
	/// fields, for XmlSerializer.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ChartDataSerializer
	{
		/// <summary>The settings of the ChartData but its series.</summary>
		public XmlElement Settings;
		/// <summary>The series, in order.</summary>
		public DataSeriesSerializer[] Series;

		/// <summary>
		/// Creates an empty serializer, for XmlSerializer.
		/// </summary>
		public ChartDataSerializer()
		{
		}

		internal ChartDataSerializer(ChartData data)
		{
			Settings = ChartXmlSerializer.Write(new XmlDocument(), "ChartData", data, data.SeriesList);
			Series = new DataSeriesSerializer[data.SeriesList.Count];
			for (int i = 0; i < Series.Length; i++)
				Series[i] = new DataSeriesSerializer(data.SeriesList[i]);
		}

		/// <summary>
		/// Replaces the series of the ChartData by the written ones, then applies the rest of the
		/// settings (trend lines and point styles refer to the series).
		/// </summary>
		internal void SetValueTo(ChartData data)
		{
			data.SeriesList.Clear();
			if (Series != null)
			{
				foreach (DataSeriesSerializer written in Series)
				{
					ChartDataSeries series = new ChartDataSeries();
					data.SeriesList.Add(series);
					written.ApplyTo(series);
				}
			}
			if (Settings != null)
				ChartXmlSerializer.Read(Settings, data);
		}
	}
}
