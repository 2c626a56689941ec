/*
 * Keeps file names, table and view names, and metadata icon coordinates in one string-keyed
 * dictionary instead of separate fields. Each property uses its own name as the key. Reads go
 * through GetDictVal, which converts the stored object to the property's type. Writes go through
 * SetDictVal, which overwrites any earlier entry. The uint properties rely on that conversion to
 * turn a boxed value back into UInt32.
 */
using System;
using System.Collections.Generic;
using bms.Common.Util;

namespace SOLDERA.NormalizeBI.Model {
  public class DynamicContent {
    /// <summary>
    /// This is the shared store for every property, so the key strings in each accessor must match
    /// exactly; a mistyped key reads and writes a separate entry that stays unset.
    /// </summary>
    internal IDictionary<string, object> valueDict = new Dictionary<string, object>();

    /// <summary>
    /// A missing key and a key stored with null give the same result, because both end in
    /// GetObjTranNull being called on null.
    /// </summary>
    internal T GetDictVal<T>(string key) {
      if (valueDict.ContainsKey(key)) {
        return CommonUtil.GetObjTranNull<T>(valueDict[key]);
      }

      //条件不满足，返回静态类型的默认值
      return CommonUtil.GetObjTranNull<T>(null);
    }

    /// <summary>
    /// Indexer assignment adds a new key or replaces the old value, so setting the same key twice
    /// never throws.
    /// </summary>
    internal void SetDictVal(string key, Object val) {
      this.valueDict[key] = val;
    }

    public string VPrcDynamicMetadataDBViewName {
      get {return GetDictVal<String>("VPrcDynamicMetadataDBViewName"); }
      set { SetDictVal("VPrcDynamicMetadataDBViewName", value); }
    }

    public string SchemaTemplateXmlFileName {
      get { return GetDictVal<String>("SchemaTemplateXmlFileName"); }
      set { SetDictVal("SchemaTemplateXmlFileName", value); }
    }

    public string MetadataTemplateXmlFileName {
      get { return GetDictVal<String>("MetadataTemplateXmlFileName"); }
      set { SetDictVal("MetadataTemplateXmlFileName", value); }
    }

    public string DynamicSchemaXmlFileName {
      get { return GetDictVal<String>("DynamicSchemaXmlFileName"); }
      set { SetDictVal("DynamicSchemaXmlFileName", value); }
    }

    public string PrcDynamicMappingTableName {
      get { return GetDictVal<String>("PrcDynamicMappingTableName"); }
      set { SetDictVal("PrcDynamicMappingTableName", value); }
    }

    public string NBISubscriptionCSVFileName {
      get { return GetDictVal<String>("NBISubscriptionCSVFileName"); }
      set { SetDictVal("NBISubscriptionCSVFileName", value); }
    }

    public string NBISubscriptionTableName {
      get { return GetDictVal<String>("NBISubscriptionTableName"); }
      set { SetDictVal("NBISubscriptionTableName", value); }
    }

    public string NBI_DW_CubeTableName {
      get { return GetDictVal<String>("NBI_DW_CubeTableName"); }
      set { SetDictVal("NBI_DW_CubeTableName", value); }
    }

    public string ReportLandingPagePropertiesFileName {
      get { return GetDictVal<String>("ReportLandingPagePropertiesFileName"); }
      set { SetDictVal("ReportLandingPagePropertiesFileName", value); }
    }

    public uint MetadataIcon_X_Coordinate {
      get { return GetDictVal<UInt32>("MetadataIcon_X_Coordinate"); }
      set { SetDictVal("MetadataIcon_X_Coordinate", value); }
    }

    public uint MetadataIcon_Y_Coordinate {
      get { return GetDictVal<UInt32>("MetadataIcon_Y_Coordinate"); }
      set { SetDictVal("MetadataIcon_Y_Coordinate", value); }
    }

    public uint MetadataIcon_X_Increment {
      get { return GetDictVal<UInt32>("MetadataIcon_X_Increment"); }
      set { SetDictVal("MetadataIcon_X_Increment", value); }
    }

    public uint MetadataIcon_Y_Increment {
      get { return GetDictVal<UInt32>("MetadataIcon_Y_Increment"); }
      set { SetDictVal("MetadataIcon_Y_Increment", value); }
    }

  }
}
