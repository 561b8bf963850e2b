using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using C1.Util.Localization;
using C1.Util.VisualEffects;
using C1.Win.C1Chart;
using C1.Win.C1ChartBase;

/// <summary>
/// The property-bag serializer of a chart (baseChart.PropertyBagSerializer): SaveToString() gives
/// the chart's settings and data as XML, LoadFromString(text) takes such XML and applies it, or
/// keeps it until ApplyDeferred() applies it at EndInit while the chart is being initialized.
/// </summary>
/// <remarks>
/// The XML holds the chart's parts (its members marked DesignerSerializationVisibility.Content)
/// and, inside each part, the members the part marks for saving: its public properties but
/// those the designer hides (a hidden one is still saved when it has its own ShouldSerialize
/// method, as the styles and axis fonts do), and its internal serialized forms, marked
/// DesignerSerializationVisibility.Visible (an axis' origin, a group's data, a zone's polygon).
/// XmlIgnore leaves a member out; a style name is left out too, since each part's style is
/// written with the part. A value is left out when it is at its DefaultValue or its
/// ShouldSerialize method says no. Simple values marked XmlAttribute are XML attributes, other
/// simple values child elements; parts and collections (an element per item) are child
/// elements; the visual effects are the text of their SaveToString; a group's data is written
/// by XmlSerializer (ChartDataSerializer). Images, links to other objects and values of other
/// types are not saved.
/// </remarks>
internal class ChartXmlSerializer
{
	/// <summary>
	/// The name of the root element of a chart's XML.
	/// </summary>
	internal const string RootName = "Chart2D";

	private baseChart chart;
	private XmlDocument pending;

	internal ChartXmlSerializer(baseChart chart)
	{
		this.chart = chart;
	}

	/// <summary>
	/// Takes the chart's XML: applies it to the chart now, or at EndInit while the chart is
	/// being initialized. Throws XmlException when the text is not XML and ArgumentException
	/// when it is not a chart's XML, in both cases before the chart is touched.
	/// </summary>
	internal void LoadFromString(string text)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(text);
		if (doc.DocumentElement.Name != RootName)
			throw new ArgumentException(ControlLocalizer.GetString("The text is not the XML of a chart."));
		if (chart.IsInit)
			pending = doc;
		else
			Apply(doc);
	}

	/// <summary>
	/// The chart's settings and data as indented XML.
	/// </summary>
	internal string SaveToString()
	{
		XmlDocument doc = new XmlDocument();
		XmlElement root = doc.CreateElement(RootName);
		doc.AppendChild(root);
		ArrayList written = new ArrayList();
		written.Add(chart);
		foreach (PropertyInfo p in Members(chart.GetType()))
		{
			if (IsContent(p))
				WriteMember(root, chart, p, written);
		}
		StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
		XmlWriterSettings settings = new XmlWriterSettings();
		settings.Indent = true;
		settings.OmitXmlDeclaration = true;
		using (XmlWriter writer = XmlWriter.Create(text, settings))
		{
			doc.Save(writer);
		}
		return text.ToString();
	}

	/// <summary>
	/// Applies the XML kept while the chart was being initialized.
	/// </summary>
	internal void ApplyDeferred()
	{
		if (pending != null)
		{
			XmlDocument doc = pending;
			pending = null;
			Apply(doc);
		}
	}

	/// <summary>
	/// Resets the chart and reads its parts from the XML, repainting once at the end.
	/// </summary>
	private void Apply(XmlDocument doc)
	{
		chart.BeginUpdate();
		try
		{
			chart.Reset();
			foreach (PropertyInfo p in Members(chart.GetType()))
			{
				XmlElement child = doc.DocumentElement[p.Name];
				if (child != null && IsContent(p))
					ReadMember(child, chart, p);
			}
		}
		finally
		{
			chart.EndUpdate();
		}
	}

	#region writing
	/// <summary>
	/// An element of the name holding the members of the object, leaving out the member whose
	/// value is except.
	/// </summary>
	internal static XmlElement Write(XmlDocument doc, string name, object obj, object except)
	{
		ArrayList written = new ArrayList();
		written.Add(obj);
		if (except != null)
			written.Add(except);
		XmlElement e = doc.CreateElement(name);
		WriteMembers(e, obj, written);
		return e;
	}

	private static void WriteMembers(XmlElement e, object obj, ArrayList written)
	{
		foreach (PropertyInfo p in Members(obj.GetType()))
			WriteMember(e, obj, p, written);
	}

	/// <summary>
	/// Writes one member into e when it is to be saved. written holds the objects already
	/// written, so that an object reached twice (a group through the collection and through
	/// Group0) is written once.
	/// </summary>
	private static void WriteMember(XmlElement e, object obj, PropertyInfo p, ArrayList written)
	{
		object value = p.GetValue(obj, null);
		if (value == null || !ShouldWrite(obj, p, value))
			return;
		XmlDocument doc = e.OwnerDocument;
		if (IsSimple(p.PropertyType))
		{
			if (!p.CanWrite)
				return;
			if (p.IsDefined(typeof(XmlAttributeAttribute), true))
				e.SetAttribute(p.Name, ToText(value));
			else
				e.AppendChild(doc.CreateElement(p.Name)).InnerText = ToText(value);
			return;
		}
		if (!IsPart(p, value) || Contains(written, value))
			return;
		written.Add(value);
		XmlElement child = doc.CreateElement(p.Name);
		if (value is ChartDataSerializer)
		{
			child.AppendChild(doc.ImportNode(ToXml(value), true));
		}
		else if (value is SmartPainter)
		{
			child.InnerText = ((SmartPainter)value).SaveToString();
		}
		else if (value is ICollection)
		{
			foreach (object item in (ICollection)value)
			{
				XmlElement itemElement = doc.CreateElement(item.GetType().Name);
				child.AppendChild(itemElement);
				if (!Contains(written, item))
				{
					written.Add(item);
					WriteMembers(itemElement, item, written);
				}
			}
		}
		else
		{
			WriteMembers(child, value, written);
		}
		if (child.HasChildNodes || child.HasAttributes)
			e.AppendChild(child);
	}

	/// <summary>
	/// Whether the value is to be saved: what the member's ShouldSerialize method says, else
	/// whether it differs from the member's DefaultValue, else yes.
	/// </summary>
	private static bool ShouldWrite(object obj, PropertyInfo p, object value)
	{
		MethodInfo should = ShouldSerializeMethod(obj.GetType(), p);
		if (should != null)
			return (bool)should.Invoke(obj, null);
		DefaultValueAttribute dflt = (DefaultValueAttribute)Attribute.GetCustomAttribute(p, typeof(DefaultValueAttribute));
		if (dflt != null)
			return !value.Equals(DefaultOf(dflt.Value, p.PropertyType));
		return true;
	}

	/// <summary>
	/// The default value in the member's own type (a DefaultValue(0) of a double member is 0.0).
	/// </summary>
	private static object DefaultOf(object dflt, Type type)
	{
		if (dflt == null || type.IsInstanceOfType(dflt))
			return dflt;
		if (type.IsEnum)
			return dflt is string ? Enum.Parse(type, (string)dflt) : Enum.ToObject(type, dflt);
		if (dflt is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
			return Convert.ChangeType(dflt, type, CultureInfo.InvariantCulture);
		return dflt;
	}

	/// <summary>
	/// A group's data as the XML XmlSerializer writes for it.
	/// </summary>
	private static XmlElement ToXml(object data)
	{
		MemoryStream stream = new MemoryStream();
		XmlTextWriter writer;
		new Serializer().Serialize(stream, data, null, out writer);
		stream.Position = 0;
		XmlDocument doc = new XmlDocument();
		doc.Load(stream);
		writer.Close();
		return doc.DocumentElement;
	}

	private static string ToText(object value)
	{
		if (value is double)
			return XmlConvert.ToString((double)value);
		if (value is float)
			return XmlConvert.ToString((float)value);
		if (value is DateTime)
			return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
		return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
	}
	#endregion

	#region reading
	/// <summary>
	/// Reads the members of the object from the element written by Write, in the order the
	/// object declares them; members the element lacks keep their values.
	/// </summary>
	internal static void Read(XmlElement e, object obj)
	{
		foreach (PropertyInfo p in Members(obj.GetType()))
		{
			XmlAttribute attribute = e.Attributes[p.Name];
			if (attribute != null && p.CanWrite && IsSimple(p.PropertyType))
			{
				p.SetValue(obj, FromText(attribute.Value, p.PropertyType), null);
				continue;
			}
			XmlElement child = e[p.Name];
			if (child != null)
				ReadMember(child, obj, p);
		}
		ApplyPending(obj);
	}

	private static void ReadMember(XmlElement child, object obj, PropertyInfo p)
	{
		if (IsSimple(p.PropertyType))
		{
			if (p.CanWrite)
				p.SetValue(obj, FromText(child.InnerText, p.PropertyType), null);
			return;
		}
		if (p.PropertyType == typeof(ChartDataSerializer))
		{
			XmlElement data = FirstElement(child);
			if (data != null && p.CanWrite)
				p.SetValue(obj, new Serializer().Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(data.OuterXml)), p.PropertyType), null);
			return;
		}
		object value = p.GetValue(obj, null);
		if (value is SmartPainter)
		{
			((SmartPainter)value).LoadFromString(child.InnerText);
			return;
		}
		if (value is ICollection)
		{
			ReadItems(child, (ICollection)value);
			return;
		}
		bool created = false;
		if (value == null)
		{
			if (!p.CanWrite || !HasDefaultConstructor(p.PropertyType))
				return;
			value = Activator.CreateInstance(p.PropertyType, true);
			created = true;
		}
		Read(child, value);
		// A new part, or an internal serialized form (which the getter may build afresh), is
		// handed back to the member.
		if (p.CanWrite && (created || !p.GetGetMethod(true).IsPublic))
			p.SetValue(obj, value, null);
	}

	/// <summary>
	/// Reads a collection: a collection that can grow is emptied and an item made and added for
	/// each item element; the items of any other collection are read in order.
	/// </summary>
	private static void ReadItems(XmlElement e, ICollection collection)
	{
		ArrayList elements = new ArrayList();
		foreach (XmlNode node in e.ChildNodes)
		{
			if (node is XmlElement)
				elements.Add(node);
		}
		IList list = collection as IList;
		Type itemType = ItemType(collection.GetType());
		if (list != null && !list.IsFixedSize && !list.IsReadOnly && itemType != null && HasDefaultConstructor(itemType))
		{
			list.Clear();
			foreach (XmlElement element in elements)
			{
				object item = Activator.CreateInstance(itemType, true);
				list.Add(item);
				Read(element, item);
			}
			return;
		}
		int i = 0;
		foreach (object item in collection)
		{
			if (i >= elements.Count)
				break;
			Read((XmlElement)elements[i++], item);
		}
	}

	/// <summary>
	/// Applies the serialized forms that a member only keeps, as CopyFrom does: a group's data
	/// and a zone's polygon.
	/// </summary>
	private static void ApplyPending(object obj)
	{
		ChartGroup group = obj as ChartGroup;
		if (group != null && group.serializerCache != null)
		{
			group.serializerCache.SetValueTo(group.ChartData);
			group.serializerCache = null;
		}
		AlarmZone zone = obj as AlarmZone;
		if (zone != null && zone.polygonInfo != null)
		{
			zone.polygonInfo.ApplyTo(zone.PolygonData);
			zone.polygonInfo = null;
		}
	}

	private static object FromText(string text, Type type)
	{
		if (type == typeof(double))
			return XmlConvert.ToDouble(text);
		if (type == typeof(float))
			return XmlConvert.ToSingle(text);
		if (type == typeof(DateTime))
			return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
		return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
	}

	private static XmlElement FirstElement(XmlElement e)
	{
		foreach (XmlNode node in e.ChildNodes)
		{
			if (node is XmlElement)
				return (XmlElement)node;
		}
		return null;
	}
	#endregion

	#region members
	/// <summary>
	/// The members of the type that are saved, in declaration order, most derived class first;
	/// only the classes of the chart library count.
	/// </summary>
	private static ArrayList Members(Type type)
	{
		ArrayList members = new ArrayList();
		Hashtable names = new Hashtable();
		for (Type t = type; t != null && t.Assembly == typeof(ChartXmlSerializer).Assembly; t = t.BaseType)
		{
			foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if (names.ContainsKey(p.Name) || p.GetIndexParameters().Length > 0 || !p.CanRead)
					continue;
				names[p.Name] = p;
				if (IsSaved(t, p))
					members.Add(p);
			}
		}
		return members;
	}

	private static bool IsSaved(Type type, PropertyInfo p)
	{
		if (p.IsDefined(typeof(XmlIgnoreAttribute), true))
			return false;
		DesignerSerializationVisibilityAttribute visibility = (DesignerSerializationVisibilityAttribute)Attribute.GetCustomAttribute(p, typeof(DesignerSerializationVisibilityAttribute));
		if (p.GetGetMethod(true).IsPublic)
			return visibility == null || visibility.Visibility != DesignerSerializationVisibility.Hidden || ShouldSerializeMethod(type, p) != null;
		return visibility != null && visibility.Visibility != DesignerSerializationVisibility.Hidden && p.Name != "StyleName";
	}

	private static bool IsContent(PropertyInfo p)
	{
		DesignerSerializationVisibilityAttribute visibility = (DesignerSerializationVisibilityAttribute)Attribute.GetCustomAttribute(p, typeof(DesignerSerializationVisibilityAttribute));
		return visibility != null && visibility.Visibility == DesignerSerializationVisibility.Content;
	}

	private static MethodInfo ShouldSerializeMethod(Type type, PropertyInfo p)
	{
		return type.GetMethod("ShouldSerialize" + p.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
	}

	/// <summary>
	/// Whether values of the type are written as text: numbers, enums, strings, dates, fonts and
	/// the structures with a converter to and from text (colours, points, sizes).
	/// </summary>
	private static bool IsSimple(Type type)
	{
		if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Font))
			return true;
		if (!type.IsValueType)
			return false;
		TypeConverter converter = TypeDescriptor.GetConverter(type);
		return converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string));
	}

	/// <summary>
	/// Whether the value is a part of the chart to write: an object of the chart library that
	/// is not a control and is not reached through a link the property grid hides (a series'
	/// group).
	/// </summary>
	private static bool IsPart(PropertyInfo p, object value)
	{
		if (value.GetType().Assembly != typeof(ChartXmlSerializer).Assembly || value is Component)
			return false;
		BrowsableAttribute browsable = (BrowsableAttribute)Attribute.GetCustomAttribute(p, typeof(BrowsableAttribute));
		return browsable == null || browsable.Browsable;
	}

	/// <summary>
	/// The item type of a collection: the type of its indexer by position.
	/// </summary>
	private static Type ItemType(Type collectionType)
	{
		PropertyInfo indexer = collectionType.GetProperty("Item", BindingFlags.Public | BindingFlags.Instance, null, null, new Type[] { typeof(int) }, null);
		return indexer == null ? null : indexer.PropertyType;
	}

	private static bool HasDefaultConstructor(Type type)
	{
		return !type.IsAbstract && type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) != null;
	}

	private static bool Contains(ArrayList list, object obj)
	{
		foreach (object item in list)
		{
			if (ReferenceEquals(item, obj))
				return true;
		}
		return false;
	}
	#endregion
}
