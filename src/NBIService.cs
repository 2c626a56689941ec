/*
 * Holds the Windows account and remoting port for NBIService, plus a list of commands. The account
 * and port values live in ValueDict and are XmlIgnore, so they persist only through it. Both the
 * ValueDict setter and the RemotingPort getter fill in 8084 when the stored port is below 1.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using bms.Common.DTO;
using bms.Common.Model;
using bms.Common.Util;

namespace SOLDERA.NormalizeBI.Model {
  /// <summary>
  /// 对应程序：NBIService
  /// 作用：启动相关OS所需命令
  /// </summary>
  [Serializable]
  [XmlRoot(IsNullable = true)]
  public class NBIService {

    private List<Command> m_Commands = new List<Command>();
    private ValueDict valueDict = new ValueDict();

    public ValueDict ValueDict {
      get { return valueDict; }
      set {
        valueDict = value;
        // The port is unsigned, so below 1 means 0. Applying the default here also covers a
        // dictionary that is replaced as a whole.
        if (ValueDict.GetDictVal<UInt32>("RemotingPort") < 1) {
          ValueDict.SetDictVal("RemotingPort", 8084);
        }
      }
    }

    /// <summary>
    /// NBIService运行的Windows账户
    /// </summary>
    [XmlIgnore]
    public String LogonName {
      get { return ValueDict.GetDictVal<String>("LogonName"); }
      set { ValueDict.SetDictVal("LogonName", value); }
    }

    /// <summary>
    /// 该属性应该是Password，但是考虑到加密，所以LogonPassword
    /// </summary>
    [Encrypt(RSAType = 1)]
    [XmlIgnore]
    public String LogonPassword {
      get {
        String encryptedPassword = ValueDict.GetDictVal<String>("LogonPassword");
        return EncryptUtil.SafeRSADecode(encryptedPassword);
      }
      set {
        // 空值直接赋值
        if (string.IsNullOrWhiteSpace(value)) {
          // Null or whitespace input stores an empty string without encoding, so reading it back
          // passes an empty string to SafeRSADecode.
          ValueDict.SetDictVal("LogonPassword", "");
          return;
        }

        // Other input is decoded and then encoded, so the entry holds SafeRSAEncode output.
        String encryptedPassword = EncryptUtil.SafeRSAEncode(EncryptUtil.SafeRSADecode(value));
        ValueDict.SetDictVal("LogonPassword", encryptedPassword);
      }
    }

    /// <summary>
    /// UserConsoleService启动某些命令时使用的端口号（如，PUBLISH，UPGRADE...）
    /// </summary>
    [XmlIgnore]
    public UInt32 RemotingPort {
      get {
        if (ValueDict.GetDictVal<UInt32>("RemotingPort") < 1) {
          ValueDict.SetDictVal("RemotingPort", 8084);
        }
        return ValueDict.GetDictVal<UInt32>("RemotingPort");
      }
      set { ValueDict.SetDictVal("RemotingPort", value); }
    }

    public List<Command> Commands {
      get { return m_Commands; }
      set { m_Commands = value; }
    }
  }
}
