namespace DalneTra.Ifc4
{
  /// <summary>
  /// Abstract-style base for loads and results; it adds no attributes of its own.
  /// </summary>
  public class IfcStructuralLoadOrResult : IfcStructuralLoad
  {
    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      // Printed as a placeholder when it is itself the top-level entity, as it has nothing to
      // show.
      if (ds.nesting == 0) // end of top-level attributes
        System.Console.WriteLine(" ... "); // not debuggable
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALLOADORRESULT";
    }

    // no attributes, nothing to read, TransferData not called
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      base.ReadStep( rs );
    }
  }
}
