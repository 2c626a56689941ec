// Stand-in for the maker's common library bms.Common, which no registry serves.
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace bms.Common.Util {
  /// <summary>
  /// A dictionary that XmlSerializer writes and reads back, as item elements of key and value.
  /// </summary>
  public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable {
    private static readonly XmlSerializer keySerializer = new XmlSerializer(typeof(TKey), new XmlRootAttribute("key"));
    private static readonly XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue), new XmlRootAttribute("value"));

    public XmlSchema GetSchema() {
      return null;
    }

    public void ReadXml(XmlReader reader) {
      bool empty = reader.IsEmptyElement;
      reader.ReadStartElement();
      if (empty) {
        return;
      }
      while (reader.MoveToContent() == XmlNodeType.Element) {
        reader.ReadStartElement("item");
        TKey key = (TKey)keySerializer.Deserialize(reader);
        this[key] = (TValue)valueSerializer.Deserialize(reader);
        reader.ReadEndElement();
      }
      reader.ReadEndElement();
    }

    public void WriteXml(XmlWriter writer) {
      XmlSerializerNamespaces noNamespaces = new XmlSerializerNamespaces();
      noNamespaces.Add("", "");
      foreach (KeyValuePair<TKey, TValue> pair in this) {
        writer.WriteStartElement("item");
        keySerializer.Serialize(writer, pair.Key, noNamespaces);
        valueSerializer.Serialize(writer, pair.Value, noNamespaces);
        writer.WriteEndElement();
      }
    }
  }
}
