/*
 * Adds no attributes to a reinforcing element. Its methods defer to the base for reading and
 * printing, and only the outermost call closes the printed record or the transferred entity.
 */
namespace DalneTra.Ifc2x3 {
  public class IfcTendonAnchor : IfcReinforcingElement {
    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
        System.Console.WriteLine(")");
    }

    public override string TypeString() {
      return "IFCTENDONANCHOR";
    }

    /// <summary>
    /// Without a nesting change the base reads at the caller's nesting, so it chooses the closing
    /// delimiter for its own last attribute.
    /// </summary>
    public override void ReadStep(Core.IfcReadStruct rs) {
      base.ReadStep(rs);
    }

    public override void TransferData(Core.IfcTransfer ts) {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
