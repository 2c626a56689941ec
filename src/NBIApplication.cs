/*
 * Holds application-level settings: authentication mode, group-to-role maps, LDAP, OLAP,
 * certificate and CAC configuration, web services, report caching, and service and timing values.
 * Sub-configurations and lists live in fields and serialize directly. The service account,
 * password and timing values live in the shared ValueDict and are marked XmlIgnore, so they reach
 * the XML only through ValueDict. NBIConfigXML reads ServicePassword and assigns it back before
 * saving, which sends it through the encoding setters here.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using bms.Common.Configuration;
using bms.Common.DTO;
using SOLDERA.NormalizeBI.Model;
using bms.Common.Util;
using bms.Common.Model;

namespace SOLDERA.NormalizeBI.Model {
  [Serializable]
  [XmlRoot(IsNullable = true)]
  public class NBIApplication {
    internal LDAPConfig m_ldapConfig = new LDAPConfig();
    internal OLAPConfig m_olapConfig = new OLAPConfig();
    internal bool isSwitchAuthentication = false;
    private List<GroupRoleMap> lastGroupRoleMapping = new List<GroupRoleMap>();
    private List<GroupRoleMap> groupRoleMaps = new List<GroupRoleMap>();
    private ValueDict valueDict = new ValueDict();
    private SerializableDictionary<String, NBIWebService> m_webservices = new SerializableDictionary<String, NBIWebService>();
    /// <summary>
    /// Public fields are serialized too. Report caching is on by default, runs every 3600 seconds
    /// (one hour) and logs at INFO.
    /// </summary>
    public Boolean CacheReportsActive = true;
    public Int32 CacheReportsFrequency = 3600;//in seconds
    public String CacheReportsLoglevel = "INFO";
    private List<string> m_cacheReports = new List<string>();
    /// <summary>
    /// Every sub-object starts non-null, so chains such as NBIApplication.Certificate.Password used
    /// by NBIConfigXML work on a fresh instance unless a setter later assigns null.
    /// </summary>
    internal Certificate m_certificate = new Certificate();
    internal CACConfig m_CACConfig = new CACConfig();

    /// <summary>
    /// This is the backing store for every XmlIgnore property below, so replacing it replaces all
    /// of those values at once.
    /// </summary>
    public ValueDict ValueDict {
      get{ return valueDict; }
      set { valueDict = value; }
    }

    /// <summary>
    /// 上一次数据验证
    /// </summary>
    [XmlIgnore]
    public ApplicationAuth LastAuthenticationMode {
      get { return ValueDict.GetDictVal<ApplicationAuth>("LastAuthenticationMode"); }
      set { ValueDict.SetDictVal("LastAuthenticationMode", value); }
    }
    /// <summary>
    /// 用户数据验证使用哪个
    /// </summary>
    public List<GroupRoleMap> LastGroupRoleMapping {
      get { return lastGroupRoleMapping; }
      set { lastGroupRoleMapping = value; }
    }

    public ApplicationAuth UserAuthentication {
      get;
      set;
    }

    public LDAPConfig LDAP {
      get { return m_ldapConfig; }
      set {
        m_ldapConfig = value;
      }
    }

    public OLAPConfig OLAP {
        get { return m_olapConfig; }
        set { m_olapConfig = value; }
    }

    public List<GroupRoleMap> GroupRoleMaps {
      get { return groupRoleMaps; }
      set { groupRoleMaps = value; }
    }

    /// <summary>
    /// 服务Windows账户
    /// </summary>
    [XmlIgnore]
    public String ServiceUserName {
      get { return ValueDict.GetDictVal<String>("ServiceUserName"); }
      set { ValueDict.SetDictVal("ServiceUserName", value); }
    }

    /// <summary>
    /// 服务Windows账户
    /// </summary>
    [XmlIgnore]
    public String ServiceUserDomain {
      get { return ValueDict.GetDictVal<String>("ServiceUserDomain"); }
      set { ValueDict.SetDictVal("ServiceUserDomain", value); }
    }

    /// <summary>
    /// 服务Windows账户
    /// </summary>
    [XmlIgnore]
    public String ServiceUserRole {
      get { return ValueDict.GetDictVal<String>("ServiceUserRole"); }
      set { ValueDict.SetDictVal("ServiceUserRole", value); }
    }

    /// <summary>
    /// 服务Windows密码,远程调用用
    /// </summary>
    [XmlIgnore]
    public String ServicePassword {
      get {
        // Reading also rewrites the stored entry with SafeRSAEncode of its decoded form, so each
        // get changes ValueDict before the decoded password is returned.
        ValueDict.SetDictVal("ServicePassword", EncryptUtil.SafeRSAEncode(EncryptUtil.SafeRSADecode(ServicePasswordSafe)));
        return EncryptUtil.SafeRSADecode(ServicePasswordSafe);
      }
      set {
        // The write goes through ServicePasswordSafe, whose setter runs a further
        // decode-then-encode pass before storing.
        ServicePasswordSafe = EncryptUtil.SafeRSAEncode(value);
      }
    }
    /// <summary>
    /// 加密后的服务Windows密码,远程调用用
    /// </summary>
    [XmlIgnore]
    public String ServicePasswordSafe {
      // Uses the same ServicePassword key as ServicePassword, so both properties view one stored
      // value: this one returns the stored form, and the other returns it decoded.
      get {
        return ValueDict.GetDictVal<String>("ServicePassword");
      }
      set {
        ValueDict.SetDictVal("ServicePassword", EncryptUtil.SafeRSAEncode(EncryptUtil.SafeRSADecode(value)));
      }
    }

    public SerializableDictionary<String, NBIWebService> WebServices {
      get { return m_webservices; }
      set { m_webservices = value; }
    }

    public List<String> CacheReports {
      get { return m_cacheReports; }
      set { m_cacheReports = value; }
    }

    /// <summary>
    /// 数据展示页面的统计时间（目前只有alarm dashboard页面）
    /// </summary>
    [XmlIgnore]
    public int RefreshInterval {
      // These int settings have no default of their own, so an unset key yields whatever
      // GetDictVal returns for a missing entry.
      get { return ValueDict.GetDictVal<int>("RefreshInterval"); }
      set { ValueDict.SetDictVal("RefreshInterval", value); }
    }

        /// <summary>
        /// Number of time to connect to EDDM if fails in first attempt
        /// </summary>
        [XmlIgnore]
        public int RequestRetry
        {
            get { return ValueDict.GetDictVal<int>("RequestRetry"); }
            set { ValueDict.SetDictVal("RequestRetry", value); }
        }

  
        /// <summary>
        /// Time in Millisecond  for delay in creating new endpoint after EDDM connection fails
        /// </summary>
        [XmlIgnore]
        public int RequestTimeout
        {
            get { return ValueDict.GetDictVal<int>("RequestTimeout"); }
            set { ValueDict.SetDictVal("RequestTimeout", value); }
        }
        /// <summary>
        /// Time in Millisecond for delay in creating new endpoint after EDDM connection fails
        /// </summary>
        [XmlIgnore]
        public int OnlineTimeout
        {
            get { return ValueDict.GetDictVal<int>("OnlineTimeout"); }
            set { ValueDict.SetDictVal("OnlineTimeout", value); }
        }

    public Certificate Certificate {
      get { return m_certificate; }
      set { m_certificate = value; }
    }

    /// <summary>
    /// CAC卡信息
    /// </summary>
    public CACConfig CAC {
      get { return m_CACConfig; }
      set { m_CACConfig = value; }
    }

    /// <summary>
    /// Site upload every portion read ahead buffer size
    /// </summary>
    [XmlIgnore]
    public int SiteUploadReadAheadSize {
      // This property is read-only, so the size can only be set through a SiteUploadReadAheadSize
      // entry in ValueDict. A stored 65536 is returned as is, while 0 or a negative number falls
      // back to 1048576 bytes.
      get {
        int size = ValueDict.GetDictVal<int>("SiteUploadReadAheadSize");
        if (size <= 0) {
          size = 1024 * 1024;//1024 * 1024 = 1MB
        }
        return size;
      }
    }
  }
}
