/*
 * Reads and prints an IFC4 text literal: its text, a placement read as a select through
 * ReadNextIfcIdOrNamedType, and a text path enum. ReadStep reads the base representation item
 * attributes first, then these three in order. It closes with KommaParen on the path only when
 * this class is the outermost one in the nesting chain.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  // ENTITY IfcTextLiteral
  public class IfcTextLiteral : IfcGeometricRepresentationItem
  {
    // Attributes
    private IfcPresentableText literal;
    private IfcAxis2Placement placement; // select
    private IfcTextPath path;


    // print all entity details
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      IfcType.DebugType(literal, ref ds.firstAttrib);
      DebugSelect(placement, ref ds.firstAttrib);
      IfcEntity.DebugEnum(path.ToString("G"), ref ds.firstAttrib);

      if (ds.nesting == 0) { Console.WriteLine(")"); }; // last entry
    }

    // level in entity hierarchy
    public override string TypeString()
    {
      return "IFCTEXTLITERAL";
    }

    // Attribute getters
    public IfcPresentableText Literal { get { return literal; } }
    public IfcAxis2Placement Placement { get { return placement; } }
    public IfcTextPath Path { get { return path; } }


    // read all attributes from step file
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs); // read attributes of base entity
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var eLiteral)) { literal = new IfcPresentableText(eLiteral); }
      // select
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out var ePlacement)) { placement = new IfcAxis2Placement(ePlacement); }
      // Enum
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
      // Parsing into a local and then assigning means a name Enum.TryParse cannot match still
      // overwrites path, with the enum's default value.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out var ePath)) { Enum.TryParse(ePath, out IfcTextPath xPath); path = xPath; }
    }
  }
}
