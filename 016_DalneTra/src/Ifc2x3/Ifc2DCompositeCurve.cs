/*
 * Adds only the IFC2DCOMPOSITECURVE name to the inherited curve. Reading defers to the base, and
 * debug output prints the closing parenthesis only at the outermost nesting level.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class Ifc2DCompositeCurve : IfcCompositeCurve
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if(ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFC2DCOMPOSITECURVE";
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
    }
  }
} 
