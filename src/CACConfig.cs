using System;
using System.Xml.Serialization;

namespace SOLDERA.NormalizeBI.Model {
  /// <summary>
  /// CAC card section; nothing in the model reads a member of it.
  /// </summary>
  [Serializable]
  [XmlRoot(IsNullable = true)]
  public class CACConfig {
  }
}
