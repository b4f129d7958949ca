using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  // ENTITY IfcTendonConduit
  public class IfcTendonConduit : IfcReinforcingElement
  {
    // Attributes
    private IfcTendonConduitTypeEnum predefinedType;


    // print all entity details
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Raising nesting while the base prints makes it skip its closing parenthesis, so only the
      // outermost class ends the line.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

      // Nesting is back to zero only in the most-derived class, so the closing parenthesis is
      // printed once per entity.
      if (ds.nesting == 0) { Console.WriteLine(")"); }; // last entry
    }

    // level in entity hierarchy
    public override string TypeString()
    {
      return "IFCTENDONCONDUIT";
    }

    // Attribute getters
    public IfcTendonConduitTypeEnum PredefinedType { get { return predefinedType; } }


    // read all attributes from step file
    public override void ReadStep(IfcReadStruct rs)
    {
      // The base reads with nesting above zero, so it leaves the closing parenthesis to this
      // class.
      rs.reader.nesting++;
      base.ReadStep(rs); // read attributes of base entity
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      // This is the last attribute, so at the outermost level it must also consume the closing
      // parenthesis.
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }

      // The attribute is optional here; if it is absent or not a known name, predefinedType keeps
      // its default.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out var ePredefinedType)) { Enum.TryParse(ePredefinedType, out predefinedType); }
    }

    // for export only, used for Pset import
    public override void TransferData(IfcTransfer ts)
    {
      // Only the outermost call opens the entity; if EntityBegin refuses, nothing is transferred.
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) { return; }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // If the transfer ignores unset enums, a default value is taken as unset and skipped.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != default) { ts.AddEnum("PredefinedType", predefinedType.ToString("G")); }
      // Attached data and EntityEnd belong to the outermost call only, so the entity is closed
      // exactly once.
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }

  }
}
