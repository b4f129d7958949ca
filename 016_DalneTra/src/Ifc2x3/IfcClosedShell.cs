using System;

using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcClosedShell (IsA IfcConnectedFaceSet)
  public class IfcClosedShell : IfcConnectedFaceSet
  {
    // Standard debug fuction
    public override void DoDebug(ref DebugStruct ds)
    {
      // Adds no attributes; the base prints the face set and only the top level writes ")".
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      if(ds.nesting == 0) Console.WriteLine(")");
    }


    // Returns the name in big letters as defined in the IFC-Standard
    public override  string  TypeString()  {return "IFCCLOSEDSHELL";}


    // Load this entity from actual STEP file
    public override  void  ReadStep(IfcReadStruct rs)
    {
      // Nesting is not raised, so the base closes the record itself.
      base.ReadStep(rs);
    }

  } // class IfcClosedShell
}
