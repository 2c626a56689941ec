/*
 * Describes one web service entry, with a name, URL, match pattern and description, stored as
 * values of NBIApplication.WebServices. As in DynamicContent, each property reads and writes a
 * string-keyed dictionary under its own name. An unset property returns GetObjTranNull's result
 * for null.
 */
using System;
using System.Collections.Generic;
using bms.Common.Util;

namespace SOLDERA.NormalizeBI.Model {
  /// <summary>
  /// Web服务的定义，在NBIApplication数据结构中有用到
  /// </summary>
  /// 
  public class NBIWebService {
    internal IDictionary<string, object> valueDict = new Dictionary<string, object>();

    internal T GetDictVal<T>(string key) {
      if (valueDict.ContainsKey(key)) {
        return CommonUtil.GetObjTranNull<T>(valueDict[key]);
      }

      //条件不满足，返回静态类型的默认值
      return CommonUtil.GetObjTranNull<T>(null);
    }

    internal void SetDictVal(string key, Object val) {
      // Overwrites any earlier value for the key and accepts null.
      this.valueDict[key] = val;
    }

    public string Name {
      get { return GetDictVal<String>("Name"); }
      set { SetDictVal("Name", value); }
    }

    public string URL {
      get { return GetDictVal<String>("URL"); }
      set { SetDictVal("URL", value); }
    }

    public string MatchPattern {
      get { return GetDictVal<String>("MatchPattern"); }
      set { SetDictVal("MatchPattern", value); }
    }

    public string Description {
      get { return GetDictVal<String>("Description"); }
      set { SetDictVal("Description", value); }
    }

  }
}
