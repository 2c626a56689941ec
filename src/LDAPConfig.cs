using System;
using System.Xml.Serialization;
using bms.Common.DTO;
using bms.Common.Util;

namespace SOLDERA.NormalizeBI.Model {
  /// <summary>
  /// LDAP section; PasswordSafe stores the value as given, as Certificate does.
  /// </summary>
  [Serializable]
  [XmlRoot(IsNullable = true)]
  public class LDAPConfig {
    [XmlIgnore]
    [Encrypt(RSAType = 1)]
    public string Password {
      get { return EncryptUtil.SafeRSADecode(PasswordSafe); }
      set { PasswordSafe = EncryptUtil.SafeRSAEncode(value); }
    }

    [Encrypt(RSAType = 1)]
    [XmlElement("Password")]
    public string PasswordSafe { get; set; }
  }
}
