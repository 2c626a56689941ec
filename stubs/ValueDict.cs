// Stand-in for the maker's common library bms.Common, which no registry serves.
using System;
using System.Globalization;
using bms.Common.Util;

namespace bms.Common.Model {
  /// <summary>
  /// Settings by key, held as the text the file carries and converted on read.
  /// </summary>
  public class ValueDict : SerializableDictionary<string, string> {
    /// <summary>
    /// A missing key reads as default(T).
    /// </summary>
    public T GetDictVal<T>(string key) {
      string value;
      TryGetValue(key, out value);
      return CommonUtil.GetObjTranNull<T>(value);
    }

    public void SetDictVal(string key, object value) {
      this[key] = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
  }
}
