/*
 * Reads, prints and transfers a stair, which adds a shape type enum after the building element
 * attributes. Each operation handles the base part first at a raised nesting level. Only the
 * outermost call closes the record or entity.
 */
using System;
using DalneTra;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcStair: IfcBuildingElement
  {
    private IfcStairTypeEnum shapeType = 0;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(shapeType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCSTAIR";
    }

    public IfcStairTypeEnum ShapeType
    {
      get { return shapeType; }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var rsd = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        rsd = RStepDelimiter.KommaParen;
      string error;
      // Enum.TryParse sets shapeType to 0 when the text cannot be parsed, and its result is not
      // checked.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsd, out error))
        Enum.TryParse( error, out shapeType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || (shapeType != 0))
        ts.AddEnum("ShapeType", shapeType.ToString("G"));
      // Attached data goes out before the entity is ended, and only at the outermost level.
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
