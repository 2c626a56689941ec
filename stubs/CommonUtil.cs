// Stand-in for the maker's common library bms.Common, which no registry serves.
using System;
using System.Globalization;

namespace bms.Common.Util {
  public static class CommonUtil {
    /// <summary>
    /// Null gives default(T); any other value is converted to T, an enum from its name or number.
    /// </summary>
    public static T GetObjTranNull<T>(object value) {
      if (value == null) {
        return default(T);
      }
      if (value is T) {
        return (T)value;
      }
      if (typeof(T).IsEnum) {
        return value is string ? (T)Enum.Parse(typeof(T), (string)value) : (T)Enum.ToObject(typeof(T), value);
      }
      return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
    }
  }
}
