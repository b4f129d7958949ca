/*
 * Adds a required destabilizing-load flag and an optional reference to a structural reaction after
 * the structural activity attributes. The reference is resolved on demand. Data is written only
 * when a subclass drives TransferData.
 */
using System;
using DalneTra;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcStructuralAction: IfcStructuralActivity
  {
    private IfcBoolean destabilizingLoad = null;
    private IfcId causedBy = null;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugType(destabilizingLoad, ref ds.firstAttrib);
      DebugIfcId(causedBy, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
      return "IFCSTRUCTURALACTION";
    }

    public IfcBoolean DestabilizingLoad
    {
      get { return destabilizingLoad; }
    }

    public IfcId CausedBy
    {
      get { return causedBy; }
    }

    /// <summary>
    /// Resolves the stored id through ifcDB and casts with as, so the result is null when no id was
    /// read or the entity is not an IfcStructuralReaction.
    /// </summary>
    public IfcStructuralReaction GetCausedBy()
    {
      if (causedBy != null)
        return ifcDB.GetEntity(causedBy.DbId) as IfcStructuralReaction;
      return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var rsd = RStepDelimiter.Komma;
      string error;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out error))
        destabilizingLoad = new IfcBoolean(error);
      // causedBy is the final attribute, so it takes the closing parenthesis when this is the
      // outermost entity.
      if (rs.reader.nesting == 0)
        rsd = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Optional, rsd, ref causedBy);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // At nesting 0 nothing is written; a subclass must already have begun the entity.
      if (ts.nesting == 0)
        return;
      base.TransferData(ts);
      TypeTransferData(ts, destabilizingLoad, "DestabilizingLoad");
    }
  }
}
