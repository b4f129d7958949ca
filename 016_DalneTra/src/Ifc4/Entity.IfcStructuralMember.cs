namespace DalneTra.Ifc4
{
  /// <summary>
  /// Base for structural members; it adds no attributes.
  /// </summary>
  public class IfcStructuralMember : IfcStructuralItem
  {
    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      if (ds.nesting == 0) // end of top-level attributes
        System.Console.WriteLine(" ... "); // not debuggable
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALMEMBER";
    }

    // no attributes, nothing to read, TransferData not called
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      base.ReadStep( rs );
    }

    // declare TransferData (only, if it is a base class)
    public override void TransferData( Core.IfcTransfer ts )
    {
      // At top level nothing is written, since no entity is opened and attached data is not sent;
      // subclasses call this nested.
      if (ts.nesting == 0)
        return; // TransferAttached is required

      base.TransferData( ts );
    }
  }
}
