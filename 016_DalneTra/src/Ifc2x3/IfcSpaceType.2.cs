/*
 * Reads, prints and transfers a space type entity that adds one predefined type enum to the
 * inherited spatial structure element type attributes; each operation handles the base class first
 * at a raised nesting level, then the enum.
 */
using System;
using DalneTra;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcSpaceType : IfcSpatialStructureElementType
  {
    private IfcSpaceTypeEnum predefinedType = 0;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCSPACETYPE";
    }

    public IfcSpaceTypeEnum PredefinedType
    {
      get { return predefinedType; }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var rsd = RStepDelimiter.Komma;
      // The enum is this class's only own attribute, so at nesting 0 it is the last one in the
      // record and is read up to the closing parenthesis.
      if (rs.reader.nesting == 0)
        rsd = RStepDelimiter.KommaParen;
      string error;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsd, out error))
        Enum.TryParse( error, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      // Attached data is transferred and the entity closed only by the outermost call, after all
      // own and inherited attributes.
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
