/*
 * Reads and debug-prints a swept surface whose two own attributes are entity references, a profile
 * and a 3D placement. Both are kept as ids and are looked up in ifcDB only when GetSweptCurve or
 * GetPosition is called. ReadStep and DoDebug first let the base class handle its attributes one
 * nesting level deeper, then handle sweptCurve and position in that order.
 */
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcSweptSurface : IfcSurface
  {
    private IfcId sweptCurve;
    private IfcId position;

    public override void  DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)  {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(sweptCurve, ref ds.firstAttrib);
      DebugIfcId(position, ref ds.firstAttrib);
      if (ds.nesting==0) Console.WriteLine(" ... ");
    }


    public override string TypeString()  {
      return "IFCSWEPTSURFACE";
    }


    public IfcId SweptCurve  { get { return sweptCurve; } }

    public IfcProfileDef GetSweptCurve()  {
      // The as cast gives null when the id resolves to an entity that is not an IfcProfileDef, as
      // well as when no id was read.
      if (sweptCurve!=null) return ifcDB.GetEntity(sweptCurve.DbId) as IfcProfileDef;
      return null;
    }


    public IfcId Position  { get { return position; } }

    public IfcAxis2Placement3D GetPosition()  {
      if (position!=null) return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D;
      return null;
    }


    public override void ReadStep(DalneTra.Core.IfcReadStruct rs)  {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
      ReadNextIfcId(rs, DalneTra.Step.RStepOccurrence.Required, delimiter, ref sweptCurve);
      // Only the last attribute may close the record. At nesting 0 this class is the one being
      // read, so a closing parenthesis follows position; when a subclass's ReadStep called this
      // one, more attributes follow and a comma is expected.
      if (rs.reader.nesting==0) delimiter = DalneTra.Step.RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, DalneTra.Step.RStepOccurrence.Required, delimiter, ref position);
    }

  }
}
