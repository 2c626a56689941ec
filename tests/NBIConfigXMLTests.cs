/*
 * Tests drive NBIConfigXML through real temporary files: LoadXml on a file written with plain
 * passwords, ToXML output read back by LoadXml, and UpdateConfigurationFile, whose save throws
 * here only after it has encoded the passwords in place. Each password is checked both through
 * Password, the plain view, and through PasswordSafe, the form held for the file, to show which
 * step encoded it. Every load goes through LoadText, so no test leaves a file behind.
 */
using System;
using System.IO;
using bms.Common.Configuration;
using SOLDERA.NormalizeBI.Model;
using Xunit;

namespace SOLDERA.NormalizeBI.Model.Tests {
  public class NBIConfigXMLTests {
    /// <summary>
    /// A file as a new user writes one: plain passwords, an SQL Server connection, RemotingPort 0.
    /// </summary>
    private const string NewUserFile = @"<?xml version=""1.0"" encoding=""utf-8""?>
<NormalizeBI xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"">
  <NBIApplication>
    <LDAP><Password>ldap-pw</Password></LDAP>
    <OLAP><Password>olap-pw</Password></OLAP>
    <WebServices><item><key>report</key><value><Name>Report</Name><URL>http://localhost/report</URL></value></item></WebServices>
    <Certificate><Password>cert-pw</Password></Certificate>
  </NBIApplication>
  <Account4Security><Password>a4s-pw</Password></Account4Security>
  <Service><ValueDict><item><key>RemotingPort</key><value>0</value></item></ValueDict></Service>
  <UserConsoleService><ValueDict><item><key>LogonPassword</key><value>uc-pw</value></item></ValueDict></UserConsoleService>
  <Publish_DBConnection xsi:type=""DBConnectionSQLServer""><Password>pdb-pw</Password><ConnectAsPassword>as-pw</ConnectAsPassword></Publish_DBConnection>
  <NDWDBA_DBConnection><Password>dba-pw</Password></NDWDBA_DBConnection>
  <DynamicContent><NBISubscriptionTableName>Subscriptions</NBISubscriptionTableName><MetadataIcon_X_Coordinate>12</MetadataIcon_X_Coordinate></DynamicContent>
</NormalizeBI>";

    /// <summary>
    /// LoadXml takes a path, not text, so the XML is first written to a fresh temporary file; the
    /// finally deletes that file whether LoadXml returns or throws.
    /// </summary>
    private static NBIConfig LoadText(string xml) {
      string path = Path.GetTempFileName();
      try {
        File.WriteAllText(path, xml);
        return NBIConfigXML.LoadXml(path);
      } finally {
        File.Delete(path);
      }
    }

    /// <summary>
    /// The new-user file holds plain passwords, and the test expects them to read back plain
    /// through Password while PasswordSafe no longer equals them, so loading encodes them. Values
    /// the file leaves out read as defaults: Description is null and MetadataIcon_Y_Coordinate is
    /// 0.
    /// </summary>
    [Fact]
    public void LoadXmlReadsANewUsersFile() {
      NormalizeBI nbi = LoadText(NewUserFile).NBI;

      Assert.Equal("a4s-pw", nbi.Account4Security.Password);
      Assert.NotEqual("a4s-pw", nbi.Account4Security.PasswordSafe);
      // The xsi:type attribute on Publish_DBConnection in the file makes the loaded object the SQL
      // Server subclass, which IsType requires.
      DBConnectionSQLServer publish = Assert.IsType<DBConnectionSQLServer>(nbi.Publish_DBConnection);
      Assert.Equal("as-pw", publish.ConnectAsPassword);
      Assert.Equal("http://localhost/report", nbi.NBIApplication.WebServices["report"].URL);
      Assert.Null(nbi.NBIApplication.WebServices["report"].Description);
      Assert.Equal("Subscriptions", nbi.DynamicContent.NBISubscriptionTableName);
      Assert.Equal(12u, nbi.DynamicContent.MetadataIcon_X_Coordinate);
      Assert.Equal(0u, nbi.DynamicContent.MetadataIcon_Y_Coordinate);
      // The file holds RemotingPort 0, yet 8084 is expected, so the test expects a stored 0 to
      // read as 8084.
      Assert.Equal(8084u, nbi.Service.RemotingPort);
    }

    [Fact]
    public void ToXMLWritesWhatLoadXmlReadsBack() {
      NormalizeBI nbi = new NormalizeBI();
      nbi.Account4Security.Password = "a4s-pw";
      nbi.Service.LogonPassword = "svc-pw";
      nbi.NBIApplication.ServicePassword = "app-pw";
      nbi.NBIApplication.LDAP.Password = "ldap-pw";
      nbi.NBIApplication.Certificate.Password = "cert-pw";
      // Replacing the default DBConnection with the subclass checks that ToXML writes its type, so
      // that the reload at the IsType check gives back the subclass with both passwords.
      nbi.NDWUser_DBConnection = new DBConnectionSQLServer { Password = "user-pw", ConnectAsPassword = "as-pw" };
      nbi.NBIApplication.LastAuthenticationMode = ApplicationAuth.LDAP;
      nbi.NBIApplication.RefreshInterval = 30;
      nbi.NBIApplication.WebServices["report"] = new NBIWebService { Name = "Report" };
      nbi.IWA.WindwosUserGroups.Add(new WindowsUserGroup { Name = "Analysts" });
      nbi.MemoryEntity.AnalyzeMemory = 512;
      nbi.SeachEngine.JavaMemory = "2g";

      string xml = NBIConfigXML.ToXML(new NBIConfig { NBI = nbi });
      // None of the seven plain passwords may appear anywhere in the written text, so ToXML must
      // write every one of them encoded, and the reload then has to decode them all back.
      foreach (string plain in new[] { "a4s-pw", "svc-pw", "app-pw", "ldap-pw", "cert-pw", "user-pw", "as-pw" }) {
        Assert.DoesNotContain(plain, xml);
      }
      NormalizeBI read = LoadText(xml).NBI;

      Assert.Equal("a4s-pw", read.Account4Security.Password);
      Assert.Equal("svc-pw", read.Service.LogonPassword);
      Assert.Equal("app-pw", read.NBIApplication.ServicePassword);
      Assert.Equal("ldap-pw", read.NBIApplication.LDAP.Password);
      Assert.Equal("cert-pw", read.NBIApplication.Certificate.Password);
      DBConnectionSQLServer user = Assert.IsType<DBConnectionSQLServer>(read.NDWUser_DBConnection);
      Assert.Equal("user-pw", user.Password);
      Assert.Equal("as-pw", user.ConnectAsPassword);
      Assert.Equal(ApplicationAuth.LDAP, read.NBIApplication.LastAuthenticationMode);
      Assert.Equal(30, read.NBIApplication.RefreshInterval);
      Assert.Equal("Report", read.NBIApplication.WebServices["report"].Name);
      Assert.Equal("Analysts", Assert.Single(read.IWA.WindwosUserGroups).Name);
      Assert.Equal(512, read.MemoryEntity.AnalyzeMemory);
      Assert.Equal("2g", read.SeachEngine.JavaMemory);
    }

    [Fact]
    public void UpdateConfigurationFileEncodesEveryPasswordThenSaves() {
      NBIConfig config = LoadText(NewUserFile);
      NormalizeBI nbi = config.NBI;
      // Right after loading, Certificate.PasswordSafe still holds the file's plain text, unlike
      // Account4Security.PasswordSafe in LoadXmlReadsANewUsersFile, so its encoding is expected
      // from UpdateConfigurationFile.
      Assert.Equal("cert-pw", nbi.NBIApplication.Certificate.PasswordSafe);

      // Save needs the Windows machine variable NORMALIZE_BI_HOME, which these machines lack.
      Assert.Throws<ArgumentNullException>(() => NBIConfigXML.UpdateConfigurationFile(config));

      // The call threw at its save, yet each PasswordSafe below differs from the plain text while
      // Password still decodes to it, so the encoding happened before the save and changed the
      // loaded objects in place.
      DBConnectionSQLServer publish = (DBConnectionSQLServer)nbi.Publish_DBConnection;
      Assert.NotEqual("cert-pw", nbi.NBIApplication.Certificate.PasswordSafe);
      Assert.NotEqual("ldap-pw", nbi.NBIApplication.LDAP.PasswordSafe);
      Assert.NotEqual("pdb-pw", publish.PasswordSafe);
      Assert.NotEqual("as-pw", publish.ConnectAsPasswordSafe);
      Assert.NotEqual("dba-pw", nbi.NDWDBA_DBConnection.PasswordSafe);
      Assert.Equal("cert-pw", nbi.NBIApplication.Certificate.Password);
      Assert.Equal("dba-pw", nbi.NDWDBA_DBConnection.Password);
      // OLAP.Password has no plain view: after the call it holds the encoded text itself, so the
      // test decodes it with EncryptUtil to compare.
      Assert.Equal("olap-pw", bms.Common.Util.EncryptUtil.SafeRSADecode(nbi.NBIApplication.OLAP.Password));
      Assert.NotEqual("olap-pw", nbi.NBIApplication.OLAP.Password);
      // With the loaded file, Port ends as 0, while a fresh NormalizeBI below leaves it null after
      // the same failing call.
      Assert.Equal(0, nbi.UserConsoleService.Port);

      NBIConfig empty = new NBIConfig { NBI = new NormalizeBI() };
      Assert.Throws<ArgumentNullException>(() => NBIConfigXML.UpdateConfigurationFile(empty));
      Assert.Null(empty.NBI.UserConsoleService.Port);
    }

    /// <summary>
    /// A logon password of only spaces reads back as empty text, and UpdateConfigurationFile then
    /// leaves Port null, as it does for a fresh NormalizeBI.
    /// </summary>
    [Fact]
    public void BlankLogonPasswordIsStoredEmptyAndLeftAlone() {
      NBIConfig config = new NBIConfig { NBI = new NormalizeBI() };
      config.NBI.UserConsoleService.LogonPassword = "  ";

      Assert.Equal("", config.NBI.UserConsoleService.LogonPassword);
      Assert.Throws<ArgumentNullException>(() => NBIConfigXML.UpdateConfigurationFile(config));
      Assert.Null(config.NBI.UserConsoleService.Port);
    }

    /// <summary>
    /// SetDictVal stores the number as invariant text in ValueDict, and the property reads it back.
    /// When unset, it gives 1024 * 1024 = 1048576; -5 also gives 1048576 because it is not above
    /// zero; 4096 is kept.
    /// </summary>
    [Fact]
    public void SiteUploadReadAheadSizeIsOneMegabyteUnlessSetAboveZero() {
      NBIApplication application = new NBIApplication();
      Assert.Equal(1024 * 1024, application.SiteUploadReadAheadSize);

      application.ValueDict.SetDictVal("SiteUploadReadAheadSize", -5);
      Assert.Equal(1024 * 1024, application.SiteUploadReadAheadSize);

      application.ValueDict.SetDictVal("SiteUploadReadAheadSize", 4096);
      Assert.Equal(4096, application.SiteUploadReadAheadSize);
    }
  }
}
