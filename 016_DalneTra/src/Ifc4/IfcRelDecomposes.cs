/*
 * Adds no attributes of its own. ReadStep simply delegates, and an outermost DoDebug ends its line
 * with " ... " rather than a parenthesis.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelDecomposes : IfcRelationship
  {

    public override void DoDebug(ref DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0) 
        System.Console.WriteLine(" ... ");
    }

    public override string TypeString() {
      return "IFCRELDECOMPOSES";
    }
    
    public override void ReadStep(IfcReadStruct rs) => base.ReadStep(rs);

  }
}
