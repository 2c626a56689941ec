/*
 * Holds a certificate file path and its password. Password encodes on write and decodes on read,
 * while PasswordSafe carries the stored form to XML as the Password element.
 */
using System;
using System.Xml.Serialization;
using bms.Common.DTO;
using bms.Common.Util;

namespace SOLDERA.NormalizeBI.Model {
  [Serializable]
  [XmlRoot(IsNullable = true)]
  public class Certificate {
    private string password;

    public string FilePath {
      get;
      set;
    }

    [XmlIgnore]
    [Encrypt(RSAType = 1)]
    public string Password {
      get {
        return EncryptUtil.SafeRSADecode(PasswordSafe);
      }
      set {
        PasswordSafe = EncryptUtil.SafeRSAEncode(value);
      }
    }

    [Encrypt(RSAType = 1)]
    [XmlElement("Password")]
    public string PasswordSafe {
      get {
        return password;
      }
      set {
        // Stores the value as given, with no decode-and-encode pass, so XML being read must
        // already hold the encoded form.
        password = value;
      }
    }
  }
}
