namespace C1.Win.C1ChartBase
{
	using System;
	using System.IO;
	using System.Text;
	using System.Xml;
	using System.Xml.Serialization;

	/// <summary>
	/// Writes an object to XML and reads it back through System.Xml.Serialization, for the
	/// serializer classes of the chart's data (public classes of public fields).
	/// </summary>
	internal class Serializer
	{
		/// <summary>
		/// Writes the object as UTF-8 XML into the stream through a writer that is flushed and
		/// handed back open: the caller closes it, which closes the stream.
		/// </summary>
		internal void Serialize(Stream stream, object value, XmlSerializerNamespaces namespaces, out XmlTextWriter writer)
		{
			writer = new XmlTextWriter(stream, new UTF8Encoding(false));
			new XmlSerializer(value.GetType()).Serialize(writer, value, namespaces);
			writer.Flush();
		}

		/// <summary>
		/// Reads an object of the type from the XML in the stream; throws InvalidOperationException
		/// when the XML does not hold one.
		/// </summary>
		internal object Deserialize(Stream stream, Type type)
		{
			return new XmlSerializer(type).Deserialize(stream);
		}
	}
}
