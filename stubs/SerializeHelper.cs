// Stand-in for the maker's common library bms.Common, which no registry serves.
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace bms.Common.Util {
  /// <summary>
  /// XML (de)serialization with XmlSerializer.
  /// </summary>
  public static class SerializeHelper {
    public static T DeSerilizeObjectByXMLString<T>(string xml) {
      using (StringReader reader = new StringReader(xml)) {
        return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
      }
    }

    public static string SerilizeObject(object obj) {
      using (StringWriter writer = new Utf8StringWriter()) {
        new XmlSerializer(obj.GetType()).Serialize(writer, obj);
        return writer.ToString();
      }
    }

    public static void SerilizeObject(object obj, string path) {
      File.WriteAllText(path, SerilizeObject(obj));
    }

    /// <summary>
    /// Declares utf-8, the encoding the files are written in.
    /// </summary>
    private class Utf8StringWriter : StringWriter {
      public override Encoding Encoding {
        get { return Encoding.UTF8; }
      }
    }
  }
}
