/*
 * Base factory whose CreateEntity returns null for any name; an override can build real entities.
 */
namespace DalneTra.Core {
  public class IfcEntityFactory {
    public virtual IfcEntity CreateEntity(string name, long fileId) { return null; }
  }
}
