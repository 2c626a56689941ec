using System;
using System.Xml.Serialization;

namespace SOLDERA.NormalizeBI.Model {
  /// <summary>
  /// A mapping of a user group to a role; nothing in the model reads a member of it.
  /// </summary>
  [Serializable]
  [XmlRoot(IsNullable = true)]
  public class GroupRoleMap {
  }
}
