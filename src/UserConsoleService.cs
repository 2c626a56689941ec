using System;
using System.Xml.Serialization;

namespace SOLDERA.NormalizeBI.Model {
  /// <summary>
  /// The user console's service: held as NBIService, with the port it listens on.
  /// </summary>
  [Serializable]
  [XmlRoot(IsNullable = true)]
  public class UserConsoleService : NBIService {
    public int? Port { get; set; }
  }
}
