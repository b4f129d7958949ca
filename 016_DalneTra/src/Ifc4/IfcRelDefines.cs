/*
 * Carries no attributes of its own. Reading is passed straight to the base, and at the outermost
 * debug level the line ends with " ... ".
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelDefines : IfcRelationship
  {

    public override void DoDebug(ref DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0) 
        System.Console.WriteLine(" ... ");
    }

    public override string TypeString() {
      return "IFCRELDEFINES";
    }
    
    public override void ReadStep(IfcReadStruct rs) => base.ReadStep(rs);

  }
}
