using System;
using System.Xml.Serialization;
using bms.Common.Configuration;

namespace SOLDERA.NormalizeBI.Model {
  /// <summary>
  /// Root of NBI.Configuration.config. Every section starts as a new instance, so a file that leaves
  /// one out still loads with it.
  /// </summary>
  [Serializable]
  [XmlRoot(IsNullable = true)]
  public class NormalizeBI {
    public NBIApplication NBIApplication { get; set; } = new NBIApplication();

    public Account4Security Account4Security { get; set; } = new Account4Security();

    public NBIService Service { get; set; } = new NBIService();

    public UserConsoleService UserConsoleService { get; set; } = new UserConsoleService();

    public DBConnection Publish_DBConnection { get; set; } = new DBConnection();

    public DBConnection NDWDBA_DBConnection { get; set; } = new DBConnection();

    public DBConnection NDWUser_DBConnection { get; set; } = new DBConnection();

    public DynamicContent DynamicContent { get; set; } = new DynamicContent();

    public IWAConfig IWA { get; set; } = new IWAConfig();

    public MemoryEntity MemoryEntity { get; set; } = new MemoryEntity();

    public SeachEngine SeachEngine { get; set; } = new SeachEngine();
  }
}
