// Stand-in for the maker's common library bms.Common, which no registry serves.
namespace bms.Common.Model {
  /// <summary>
  /// An OS command of the service; the model calls no member of it.
  /// </summary>
  public class Command {
  }
}
