namespace C1.Win.C1Chart
{
	using System;
	using System.ComponentModel;
	using System.Xml;

	/// <summary>
	/// One series written by XmlSerializer: its settings (label, styles, data label, display,
	/// histogram intervals) and its data arrays, read back onto a series by c. Public, with public
	/// fields, for XmlSerializer.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DataSeriesSerializer
	{
		/// <summary>The settings of the series.</summary>
		public XmlElement Settings;
		/// <summary>The histogram interval settings of the series.</summary>
		public XmlElement Histogram;
		/// <summary>The X values.</summary>
		public object[] X;
		/// <summary>The Y values.</summary>
		public object[] Y;
		/// <summary>The Y1 values.</summary>
		public object[] Y1;
		/// <summary>The Y2 values.</summary>
		public object[] Y2;
		/// <summary>The Y3 values.</summary>
		public object[] Y3;

		/// <summary>
		/// Creates an empty serializer, for XmlSerializer.
		/// </summary>
		public DataSeriesSerializer()
		{
		}

		internal DataSeriesSerializer(ChartDataSeries series)
		{
			XmlDocument doc = new XmlDocument();
			Settings = ChartXmlSerializer.Write(doc, "Series", series, null);
			XmlElement histogram = ChartXmlSerializer.Write(doc, "Histogram", series.Histogram, null);
			if (histogram.HasAttributes || histogram.HasChildNodes)
				Histogram = histogram;
			X = Values(series.X);
			Y = Values(series.Y);
			Y1 = Values(series.Y1);
			Y2 = Values(series.Y2);
			Y3 = Values(series.Y3);
		}

		/// <summary>
		/// Applies the settings and the data to the series.
		/// </summary>
		internal void ApplyTo(ChartDataSeries series)
		{
			if (Settings != null)
				ChartXmlSerializer.Read(Settings, series);
			if (Histogram != null)
				ChartXmlSerializer.Read(Histogram, series.Histogram);
			SetValues(series.X, X);
			SetValues(series.Y, Y);
			SetValues(series.Y1, Y1);
			SetValues(series.Y2, Y2);
			SetValues(series.Y3, Y3);
		}

		/// <summary>
		/// The values of the array, or null when it is empty.
		/// </summary>
		private static object[] Values(ChartDataArray array)
		{
			Array values = (Array)array.CopyDataOut();
			if (values.Length == 0)
				return null;
			object[] result = new object[values.Length];
			Array.Copy(values, result, values.Length);
			return result;
		}

		/// <summary>
		/// Copies the values into the array, as an array of their type when they all have one.
		/// </summary>
		private static void SetValues(ChartDataArray array, object[] values)
		{
			if (values == null)
				return;
			Type type = values.Length > 0 && values[0] != null ? values[0].GetType() : typeof(object);
			foreach (object value in values)
			{
				if (value == null || value.GetType() != type)
				{
					type = typeof(object);
					break;
				}
			}
			Array typed = Array.CreateInstance(type, values.Length);
			Array.Copy(values, typed, values.Length);
			array.CopyDataIn(typed);
		}
	}
}
