using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcClosedShell : IfcConnectedFaceSet
  {
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCLOSEDSHELL";
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      base.ReadStep(rs);
    }
  } // class
} // namespace
