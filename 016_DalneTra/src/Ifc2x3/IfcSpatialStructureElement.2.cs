/*
 * Holds the long name and composition type shared by spatial structure elements. These are handled
 * after the IfcProduct attributes when reading, printing and transferring. The class completes an
 * entity only when a subclass drives it.
 */
using System;
using DalneTra;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcSpatialStructureElement: IfcProduct
  {
    private IfcLabel longName = null;
    private IfcElementCompositionEnum compositionType = 0;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugType(longName, ref ds.firstAttrib);
      DebugEnum(compositionType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
      return "IFCSPATIALSTRUCTUREELEMENT";
    }

    public IfcLabel LongName
    {
      get { return longName; }
    }

    public IfcElementCompositionEnum CompositionType
    {
      get { return compositionType; }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var rsd = RStepDelimiter.Komma;
      string error;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out error))
        longName = new IfcLabel(error);
      // Only when this class is read as the outermost entity is compositionType the final
      // attribute, read up to the closing parenthesis.
      if (rs.reader.nesting == 0)
        rsd = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsd, out error))
        Enum.TryParse( error, out compositionType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // Returns at once at nesting 0, so nothing is written unless a subclass has already begun
      // the entity and raised the nesting; base and own attributes then go out in record order.
      if (ts.nesting == 0)
        return;
      base.TransferData(ts);
      TypeTransferData(ts, longName, "LongName");
      if (!ts.IgnoreEnumsNotSet() || (compositionType != 0))
        ts.AddEnum("CompositionType", compositionType.ToString("G"));
    }
  }
}
