/*
 * Adds no attributes to its structural action base: reading and printing only delegate, and
 * TransferData sends the inherited attributes inside an entity named by this type, opened and
 * closed only by the outermost call.
 */
namespace DalneTra.Ifc4
{
  public class IfcStructuralPointAction : IfcStructuralAction
  {
    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      // base without content
      // end of attributes
      if (ds.nesting == 0) System.Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALPOINTACTION";
    }

    // no attributes, nothing to read
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      base.ReadStep( rs );
    }

    // declare TransferData
    public override void TransferData( Core.IfcTransfer ts )
    {
      // If EntityBegin declines the entity, the method returns before any inherited attribute is
      // sent.
      if (ts.nesting == 0)
        if (!ts.EntityBegin(TypeString()))
          return;
      ts.nesting++;
      base.TransferData( ts );
      ts.nesting--;
      // Attached data and the entity end are written only once, after the base has sent every
      // attribute.
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
