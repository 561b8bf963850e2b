namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Util.Styles;
	using C1.Util.Localization;
	using C1.Win.C1Chart;

	/// <summary>
	/// Serializer
	/// </summary>
	internal class Serializer
	{
		internal DataSeriesSerializer Deserialize(System.IO.MemoryStream p0, Type p1)
		{
			throw new NotImplementedException();
		}

		internal void Serialize(System.IO.MemoryStream p0, DataSeriesSerializer p1, System.Xml.Serialization.XmlSerializerNamespaces p2, out System.Xml.XmlTextWriter p3)
		{
			throw new NotImplementedException();
		}
	}
}
