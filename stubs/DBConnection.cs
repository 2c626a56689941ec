// Stand-in for the maker's common library bms.Common, which no registry serves.
using System;
using System.Xml.Serialization;
using bms.Common.Util;

namespace bms.Common.Configuration {
  /// <summary>
  /// A database connection. Password reads and sets plain over PasswordSafe, the encoded form that
  /// the file holds under the name Password and that is stored as given.
  /// </summary>
  [Serializable]
  [XmlInclude(typeof(DBConnectionSQLServer))]
  public class DBConnection {
    [XmlIgnore]
    public string Password {
      get { return EncryptUtil.SafeRSADecode(PasswordSafe); }
      set { PasswordSafe = EncryptUtil.SafeRSAEncode(value); }
    }

    [XmlElement("Password")]
    public string PasswordSafe { get; set; }
  }

  /// <summary>
  /// An SQL Server connection, with the password of the account it connects as, held like Password.
  /// </summary>
  [Serializable]
  public class DBConnectionSQLServer : DBConnection {
    [XmlIgnore]
    public string ConnectAsPassword {
      get { return EncryptUtil.SafeRSADecode(ConnectAsPasswordSafe); }
      set { ConnectAsPasswordSafe = EncryptUtil.SafeRSAEncode(value); }
    }

    [XmlElement("ConnectAsPassword")]
    public string ConnectAsPasswordSafe { get; set; }
  }
}
