/*
 * Holds an IFC4 tendon type read from a STEP entity: one enumerated kind plus three optional
 * measures, added after the reinforcing element type attributes that the base class reads.
 * ReadStep, DoDebug and TransferData each raise a shared nesting counter before calling the base,
 * so the base knows a subclass is still to come and leaves the entity-closing work to it. All
 * three methods keep the same attribute order: kind, nominal diameter, cross-section area, sheath
 * diameter.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  // ENTITY IfcTendonType
  public class IfcTendonType : IfcReinforcingElementType
  {
    // Attributes
    private IfcTendonTypeEnum predefinedType;
    private IfcPositiveLengthMeasure nominalDiameter; // optional
    private IfcAreaMeasure crossSectionArea; // optional
    private IfcPositiveLengthMeasure sheathDiameter; // optional


    // print all entity details
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Raising nesting before the base call tells the base that a subclass will print the closing
      // parenthesis; only the call that sees zero after decrementing ends the line.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
      IfcType.DebugType(crossSectionArea, ref ds.firstAttrib);
      IfcType.DebugType(sheathDiameter, ref ds.firstAttrib);

      if (ds.nesting == 0) { Console.WriteLine(")"); }; // last entry
    }

    // level in entity hierarchy
    public override string TypeString()
    {
      return "IFCTENDONTYPE";
    }

    // Attribute getters
    public IfcTendonTypeEnum PredefinedType { get { return predefinedType; } }
    public IfcPositiveLengthMeasure NominalDiameter { get { return nominalDiameter; } }
    public IfcAreaMeasure CrossSectionArea { get { return crossSectionArea; } }
    public IfcPositiveLengthMeasure SheathDiameter { get { return sheathDiameter; } }


    // read all attributes from step file
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs); // read attributes of base entity
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out var ePredefinedType)) { Enum.TryParse(ePredefinedType, out predefinedType); }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var eNominalDiameter)) { nominalDiameter = new IfcPositiveLengthMeasure(eNominalDiameter); }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var eCrossSectionArea)) { crossSectionArea = new IfcAreaMeasure(eCrossSectionArea); }
      // Only the last attribute switches to KommaParen, and only when this class is the outermost
      // reader; a subclass would still expect more comma-separated attributes after the sheath
      // diameter.
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var eSheathDiameter)) { sheathDiameter = new IfcPositiveLengthMeasure(eSheathDiameter); }
    }

    // for export only, used for Pset import
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) { return; }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The enum is written unless the transfer asks to skip unset enums and the value is still
      // its default.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != default) { ts.AddEnum("PredefinedType", predefinedType.ToString("G")); }
      TypeTransferData(ts, nominalDiameter, "NominalDiameter");
      TypeTransferData(ts, crossSectionArea, "CrossSectionArea");
      TypeTransferData(ts, sheathDiameter, "SheathDiameter");
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }
}
