/*
 * String type that hands its text straight to the IfcStringType constructor.
 */
namespace DalneTra.Core {

  public class IfcGloballyUniqueId : IfcStringType {

    public IfcGloballyUniqueId(string s) : base(s) { }
  }
}
