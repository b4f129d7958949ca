/*
 * Adds two attributes to a spatial element: a required interior-or-exterior enum and an optional
 * elevation with flooring. ReadStep reads them after the base's attributes, and the elevation,
 * being last, may close the list at nesting zero. DoDebug prints both after the base's attributes,
 * and TransferData adds both inside the entity block that only the outermost call opens and
 * closes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcSpace : IfcSpatialStructureElement {
    DalneTra.Ifc2x3.Enums.IfcInternalOrExternalEnum interiorOrExteriorSpace;
    IfcLengthMeasure elevationWithFlooring;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(interiorOrExteriorSpace.ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(elevationWithFlooring, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSPACE"; }
    public DalneTra.Ifc2x3.Enums.IfcInternalOrExternalEnum InteriorOrExteriorSpace { get { return interiorOrExteriorSpace; }  }
    public IfcLengthMeasure ElevationWithFlooring { get { return elevationWithFlooring; }  }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      string s;
      // The TryParse result is ignored; a name that matches no member leaves the field at zero.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out s)) {
        Enum.TryParse<DalneTra.Ifc2x3.Enums.IfcInternalOrExternalEnum>(s, out interiorOrExteriorSpace);
      }
      // The enum always ends with a comma because the elevation follows it.
      if (rs.reader.nesting == 0)
        delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s)) {
        elevationWithFlooring = new IfcLengthMeasure(s);
      }
    }
    public override void TransferData(IfcTransfer ts) {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Zero means unset: it is skipped when IgnoreEnumsNotSet is on, and otherwise the member
      // name is added.
      if (!ts.IgnoreEnumsNotSet() || (int)interiorOrExteriorSpace != 0) 
        ts.AddEnum("InteriorOrExteriorSpace", interiorOrExteriorSpace.ToString("G"));
      TypeTransferData(ts, elevationWithFlooring, "ElevationWithFlooring");
      if (ts.nesting == 0) {
        // Only the outermost call adds attached data and ends the block, after every level has
        // contributed its attributes.
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
