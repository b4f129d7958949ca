/*
 * Base type factory whose CreateType returns null for any name and content unless overridden.
 */
namespace DalneTra.Core {
  public class IfcTypeFactory {
    public virtual IfcType CreateType(string name, string content) { return null; }
  }
}
