// Stand-in for the maker's common library bms.Common, which no registry serves.
using System;
using System.Globalization;

namespace bms.Common.Util {
  public static class CommonUtil {
    /// <summary>
    /// Null gives default(T); any other value is converted to T, an enum from its name.
    /// </summary>
    public static T GetObjTranNull<T>(object value) {
      if (value == null) {
        return default(T);
      }
      if (value is T) {
        return (T)value;
      }
      if (typeof(T).IsEnum) {
        return (T)Enum.Parse(typeof(T), value.ToString());
      }
      return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
    }
  }
}
