/*
 * Holds the settings for NBI access: domain, user name, password, HTTPS flag, host and port. The
 * password is kept only in encoded form, and XML serialization writes that encoded form under the
 * Password element while the plain Password property is skipped.
 */
using System;
using System.Xml.Serialization;
using bms.Common.DTO;
using bms.Common.Util;

namespace SOLDERA.NormalizeBI.Model {
  /// <summary>
  /// NBI 访问需要的用户名，密码，端口号，协议等
  /// </summary>
  [Serializable]
  public class Account4Security {
    private string domain;
    private string userName;
    private string password;
    /// <summary>
    /// These defaults are independent of each other, so a new instance has HTTPS on and port 80
    /// until both are set.
    /// </summary>
    private bool isHttps = true;
    private int port = 80;
    private String host = null;

    public String Domain {
      get { return domain; }
      set { domain = value; }
    }
    /// <summary>
    /// 是否https
    /// </summary>
    public bool IsHttps {
      get { return isHttps; }
      set { isHttps = value; }
    }
    public string UserName {
      get { return userName; }
      set { userName = value; }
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
        // Any assigned value passes through SafeRSADecode and then SafeRSAEncode, so the field
        // holds SafeRSAEncode output whichever form the caller supplies.
        password = EncryptUtil.SafeRSAEncode(EncryptUtil.SafeRSADecode(value));
      }
    }
    /// <summary>
    /// DNS（IP address or host name）
    /// </summary>
    public String Host {
      get { return host; }
      set { host = value; }
    }

    public int  Port {
      get { return port; }
      set { port = value; }
    }

  }

}
