/*
 * Adds a required applied-load reference and a required global-or-local enum after the IfcProduct
 * attributes, reading the base part first at raised nesting. The load is resolved from ifcDB on
 * demand. TransferData acts only under a subclass and passes on the enum after the base
 * attributes.
 */
using System;
using DalneTra;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcStructuralActivity: IfcProduct
  {
    private IfcId appliedLoad = null;
    private IfcGlobalOrLocalEnum globalOrLocal = 0;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(appliedLoad, ref ds.firstAttrib);
      DebugEnum(globalOrLocal.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
      return "IFCSTRUCTURALACTIVITY";
    }

    public IfcId AppliedLoad
    {
      get { return appliedLoad; }
    }

    /// <summary>
    /// Returns null when no id was read or when the referenced entity is not an IfcStructuralLoad.
    /// </summary>
    public IfcStructuralLoad GetAppliedLoad()
    {
      if (appliedLoad != null)
        return ifcDB.GetEntity(appliedLoad.DbId) as IfcStructuralLoad;
      return null;
    }

    public IfcGlobalOrLocalEnum GlobalOrLocal
    {
      get { return globalOrLocal; }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var rsd = RStepDelimiter.Komma;
      // The reference is read up to a comma because the enum always follows it.
      ReadNextIfcId(rs, RStepOccurrence.Required, rsd, ref appliedLoad);
      if (rs.reader.nesting == 0)
        rsd = RStepDelimiter.KommaParen;
      string error;
      // Text that cannot be parsed leaves globalOrLocal at 0, since the result of Enum.TryParse is
      // ignored.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsd, out error))
        Enum.TryParse( error, out globalOrLocal);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
        return;
      base.TransferData(ts);
      // The enum is skipped only when the sink ignores unset enums and the value is 0.
      if (!ts.IgnoreEnumsNotSet() || (globalOrLocal != 0))
        ts.AddEnum("GlobalOrLocal", globalOrLocal.ToString("G"));
    }
  }
}
