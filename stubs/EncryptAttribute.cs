// Stand-in for the maker's common library bms.Common, which no registry serves.
using System;

namespace bms.Common.DTO {
  /// <summary>
  /// Marks a property whose value is held RSA-encoded; a marker only.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public class EncryptAttribute : Attribute {
    public int RSAType { get; set; }
  }
}
