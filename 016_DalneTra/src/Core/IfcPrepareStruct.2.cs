/*
 * Carries a single nesting counter, which starts at 0 as an int field.
 */
namespace DalneTra.Core {

  public class IfcPrepareStruct {

    public int nesting;

  }
}
