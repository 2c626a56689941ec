using System;
using System.Xml.Serialization;

namespace SOLDERA.NormalizeBI.Model {
  /// <summary>
  /// OLAP section; Password is stored as given, and NBIConfigXML encodes it itself.
  /// </summary>
  [Serializable]
  [XmlRoot(IsNullable = true)]
  public class OLAPConfig {
    public string Password { get; set; }
  }
}
