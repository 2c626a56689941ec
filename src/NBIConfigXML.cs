/*
 * Loads, rewrites and saves the NBI configuration XML. Loading first copies selected machine-level
 * environment variables into the process. It then reads NBI.Configuration.config from the Conf
 * folder under NORMALIZE_BI_HOME, replaces %NAME% placeholders with machine-level variable values,
 * and deserializes the text as NormalizeBI. UpdateConfigurationFile reads each password from the
 * loaded object, assigns it back through its property so the setter decides the stored form, and
 * then saves the object to two file locations.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using bms.Common.Configuration;
using SOLDERA.NormalizeBI.Model;
using System.Text.RegularExpressions;
using bms.Common.Util;
using bms.Common.Model;


namespace SOLDERA.NormalizeBI.Model {
  public class NBIConfigXML {

    public static NBIConfig Load() {
      RefreshEnvironment();

      //如果NBI_HOME为空的话，这句话会抛出异常
      String xmlPath = System.Environment.GetEnvironmentVariable("NORMALIZE_BI_HOME", EnvironmentVariableTarget.Machine)
          + Path.DirectorySeparatorChar + "Conf" + Path.DirectorySeparatorChar + "NBI.Configuration.config";
      return LoadXml(xmlPath);
    }

    /// <summary>
    /// 刷新配置环境
    /// </summary>
    public static void RefreshEnvironment() {
      // Only these four names are copied. A name whose machine-level value is null or empty leaves
      // any existing process value untouched.
      String[] names = { "NORMALIZE_BI_HOME", "PENTAHO_HOME", "PENTAHO_INSTALLED_LICENSE_PATH", "PENTAHO_JAVA_HOME" };

      foreach (var name in names) {
        // 不能直接用这个环境变量，始终获取的都是上次安装的值
        string value = System.Environment.GetEnvironmentVariable(name, EnvironmentVariableTarget.Machine);
        if (!string.IsNullOrEmpty(value)) {
          Environment.SetEnvironmentVariable(name, value);
        }
      }
    }

    public static NBIConfig LoadXml(String xmlPath) {
      NBIConfig nbiConfig = new NBIConfig();
      String xml = File.ReadAllText(xmlPath);
      // Placeholders must be expanded before deserialization, because the serializer sees only the
      // final text.
      xml = ReplaceAllEnv(xml);
      nbiConfig.NBI = SerializeHelper.DeSerilizeObjectByXMLString<NormalizeBI>(xml);
      return nbiConfig;
    }


    /// <summary>
    /// Scans only machine-level variables, so process values set by RefreshEnvironment and
    /// user-level variables are not used here. Each %NAME% is matched case-insensitively, with
    /// Regex.Escape covering special characters in the name. For example, with NORMALIZE_BI_HOME
    /// set to D:\NBI, the text %normalize_bi_home%\Tools becomes D:\NBI\Tools. A placeholder naming
    /// an unknown variable is left as it is.
    /// </summary>
    private static String ReplaceAllEnv(String xml) {
      // 环境变量
      var variables = Environment.GetEnvironmentVariables(EnvironmentVariableTarget.Machine);
      foreach (var v in variables.Keys) {
        // Each $ in the value is doubled because Regex.Replace treats $ in a replacement as a
        // group reference. Without this, a value such as a$1b would insert a capture instead of
        // its own text.
        xml = Regex.Replace(xml, "%" + Regex.Escape(v.ToString()) + "%", variables[v].ToString().Replace("$", "$$"), RegexOptions.IgnoreCase);
      }

      return xml;
    }

    /// <summary>
    /// Serializes only the NBI object, so text that was expanded from placeholders at load time is
    /// written out expanded.
    /// </summary>
    public static String ToXML(NBIConfig cfg) {
      return SerializeHelper.SerilizeObject(cfg.NBI);
    }

    public static void Save(NBIConfig nbiConfig) {
      SaveXml(nbiConfig);
    }

    public static void SaveXml(NBIConfig nbiConfig) {
      // Path.Combine throws if NORMALIZE_BI_HOME is not set at machine level, and in that case no
      // file is written.
      String xmlPath = Path.Combine(System.Environment.GetEnvironmentVariable("NORMALIZE_BI_HOME", EnvironmentVariableTarget.Machine), "Conf", "NBI.Configuration.config");
      String pentaho9Path = Path.Combine(System.Environment.GetEnvironmentVariable("NORMALIZE_BI_HOME", EnvironmentVariableTarget.Machine),
          "Tools", "Tomcat", "conf", "NBI.Configuration.config");
      // save xml
      SerializeHelper.SerilizeObject(nbiConfig.NBI, xmlPath);
      // The same object is written to both files, so the Tomcat conf copy matches the main Conf
      // copy after each save.
      SerializeHelper.SerilizeObject(nbiConfig.NBI, pentaho9Path);
    }

    /// <summary>
    /// set nbiConfig.NBI.UserConsoleService.Port default value when LogonPassword is not empty
    /// </summary>
    /// <param name="nbiConfig"></param>
    public static void UpdateConfigurationFile(NBIConfig nbiConfig) {
      // Each step reads a password and assigns it back so that the property's setter decides the
      // stored form. All steps run before Save, so one write persists every change. Every step
      // dereferences nested objects, so NBI and each sub-object it touches must be non-null.
      EncryptServiceLogonPassword(nbiConfig);
      EncryptUserConsoleServiceLogonPassword(nbiConfig);
      EncryptAccount4SecurityPassword(nbiConfig);
      EncryptNBIApplicationServicePassword(nbiConfig);
      EncryptLDAPPassword(nbiConfig);
      EncryptOLAPPassword(nbiConfig);
      EncryptPDBPassword(nbiConfig);
      EncryptNDWDBAPassword(nbiConfig);
      EncryptNDWUserPassword(nbiConfig);

      EncryptPDBConnectAsPasswordIfMSSQL(nbiConfig);
      EncryptNDWDBAConnectAsPasswordIfMSSQL(nbiConfig);
      EncryptNDWUserConnectAsPasswordIfMSSQL(nbiConfig);
      EncryptCertificatePassword(nbiConfig);

      Save(nbiConfig);
    }


    private static void EncryptCertificatePassword(NBIConfig nbiConfig) {
      // Certificate.Password decodes on read and encodes on write, so this round trip leaves the
      // encoded form in PasswordSafe. A null or empty password is left alone.
      String password = nbiConfig.NBI.NBIApplication.Certificate.Password;
      if (!string.IsNullOrEmpty(password)) {
        nbiConfig.NBI.NBIApplication.Certificate.Password = password;
      }
    }

    private static void EncryptNDWUserConnectAsPasswordIfMSSQL(NBIConfig nbiConfig) {
      // The as cast yields null for any other connection type, so ConnectAsPassword is rewritten
      // only for SQL Server connections.
      DBConnectionSQLServer sqlServerConnection = nbiConfig.NBI.NDWUser_DBConnection as DBConnectionSQLServer;
      if (sqlServerConnection != null) {
        String connectAsPassword = sqlServerConnection.ConnectAsPassword;
        if (!string.IsNullOrEmpty(connectAsPassword)) {
          sqlServerConnection.ConnectAsPassword = connectAsPassword;
        }
      }
    }

    private static void EncryptNDWDBAConnectAsPasswordIfMSSQL(NBIConfig nbiConfig) {
      DBConnectionSQLServer sqlServerConnection = nbiConfig.NBI.NDWDBA_DBConnection as DBConnectionSQLServer;
      if (sqlServerConnection != null) {
        String connectAsPassword = sqlServerConnection.ConnectAsPassword;
        if (!string.IsNullOrEmpty(connectAsPassword)) {
          sqlServerConnection.ConnectAsPassword = connectAsPassword;
        }
      }
    }

    private static void EncryptPDBConnectAsPasswordIfMSSQL(NBIConfig nbiConfig) {
      DBConnectionSQLServer sqlServerConnection = nbiConfig.NBI.Publish_DBConnection as DBConnectionSQLServer;
      if (sqlServerConnection != null) {
        String connectAsPassword = sqlServerConnection.ConnectAsPassword;
        if (!string.IsNullOrEmpty(connectAsPassword)) {
          sqlServerConnection.ConnectAsPassword = connectAsPassword;
        }
      }
    }


    private static void EncryptNDWUserPassword(NBIConfig nbiConfig) {
      String password = nbiConfig.NBI.NDWUser_DBConnection.Password;
      if (!string.IsNullOrEmpty(password)) {
        nbiConfig.NBI.NDWUser_DBConnection.Password = password;
      }
    }

    private static void EncryptNDWDBAPassword(NBIConfig nbiConfig) {
      String password = nbiConfig.NBI.NDWDBA_DBConnection.Password;
      if (!string.IsNullOrEmpty(password)) {
        nbiConfig.NBI.NDWDBA_DBConnection.Password = password;
      }
    }

    private static void EncryptPDBPassword(NBIConfig nbiConfig) {
      String password = nbiConfig.NBI.Publish_DBConnection.Password;
      if (!string.IsNullOrEmpty(password)) {
        nbiConfig.NBI.Publish_DBConnection.Password = password;
      }
    }

    private static void EncryptOLAPPassword(NBIConfig nbiConfig) {
      // Here the encoding is done explicitly: decode the OLAP password, skip if the result is
      // empty, then encode it and assign the encoded value.
      String password = EncryptUtil.SafeRSADecode(nbiConfig.NBI.NBIApplication.OLAP.Password);
      if (!string.IsNullOrEmpty(password)) {
        nbiConfig.NBI.NBIApplication.OLAP.Password = EncryptUtil.SafeRSAEncode(password);
      }
    }

    private static void EncryptLDAPPassword(NBIConfig nbiConfig) {
      String password = nbiConfig.NBI.NBIApplication.LDAP.Password;
      if (!string.IsNullOrEmpty(password)) {
        nbiConfig.NBI.NBIApplication.LDAP.Password = password;
      }
    }

    private static void EncryptNBIApplicationServicePassword(NBIConfig nbiConfig) {
      String password = nbiConfig.NBI.NBIApplication.ServicePassword;
      if (!string.IsNullOrEmpty(password)) {
        nbiConfig.NBI.NBIApplication.ServicePassword = password;
      }
    }

    private static void EncryptAccount4SecurityPassword(NBIConfig nbiConfig) {
      String password = nbiConfig.NBI.Account4Security.Password;
      if (!string.IsNullOrEmpty(password)) {
        nbiConfig.NBI.Account4Security.Password = password;
      }
    }

    private static void EncryptUserConsoleServiceLogonPassword(NBIConfig nbiConfig) {
      String password = nbiConfig.NBI.UserConsoleService.LogonPassword;
      if (!string.IsNullOrEmpty(password)) {
        nbiConfig.NBI.UserConsoleService.LogonPassword = password;
        // Port is nullable. It is set to 0 only when a logon password exists and no port was
        // given; an existing port is kept.
        if (!nbiConfig.NBI.UserConsoleService.Port.HasValue) {
          nbiConfig.NBI.UserConsoleService.Port = 0;
        }
      }
    }

    private static void EncryptServiceLogonPassword(NBIConfig nbiConfig) {
      String password = nbiConfig.NBI.Service.LogonPassword;
      if (!string.IsNullOrEmpty(password)) {
        nbiConfig.NBI.Service.LogonPassword = password;
      }
    }
  }

}
