namespace DalneTra.Ifc4
{
  // SUPERTYPE ONEOF
  public class IfcStructuralLoadStatic : IfcStructuralLoadOrResult
  {
    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      // Shows a placeholder when printed as the outermost entity.
      if (ds.nesting == 0) // end of top-level attributes
        System.Console.WriteLine(" ... "); // not debuggable
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALLOADSTATIC";
    }

    // no attributes, nothing to read, TransferData not called
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      base.ReadStep( rs );
    }
  }
}
