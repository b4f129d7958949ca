/*
 * Reads and dumps the placement of a spiral curve, a select value read as either an entity id or a
 * named type. The class defines no TransferData override.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcSpiral : IfcCurve
  {
    IfcAxis2Placement position;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugSelect(position, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(" ... ");
    }
    public override string TypeString() { return "IFCSPIRAL"; }
    public IfcAxis2Placement Position { get { return position; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      IfcBase? idxBase;
      // The placement is required. Whatever id or named type is read gets wrapped as the
      // placement, and when the read fails, position is not assigned.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out idxBase))
        position = new IfcAxis2Placement(idxBase);
    }
  }
}
