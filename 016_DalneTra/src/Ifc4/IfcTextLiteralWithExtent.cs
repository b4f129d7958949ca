/*
 * Extends the text literal with a reference to a planar extent and a box alignment. ReadStep lets
 * IfcTextLiteral read its three attributes with nesting raised, so the literal's path ends with a
 * plain comma. It then reads the extent id and finally the alignment, which gets KommaParen when
 * this is the outermost class.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  // ENTITY IfcTextLiteralWithExtent
  public class IfcTextLiteralWithExtent : IfcTextLiteral
  {
    // Attributes
    private IfcId extent;
    private IfcBoxAlignment boxAlignment;


    // print all entity details
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugIfcId(extent, ref ds.firstAttrib);
      IfcType.DebugType(boxAlignment, ref ds.firstAttrib);

      if (ds.nesting == 0) { Console.WriteLine(")"); }; // last entry
    }

    // level in entity hierarchy
    public override string TypeString()
    {
      return "IFCTEXTLITERALWITHEXTENT";
    }

    // Attribute getters
    public IfcId Extent { get { return extent; } }
    public IfcPlanarExtent GetExtent()
    {
      // Resolves the stored id through the database; the as cast yields null when the entity found
      // is not an IfcPlanarExtent, and a null id skips the lookup entirely.
      if (extent != null) { return ifcDB.GetEntity(extent.DbId) as IfcPlanarExtent; }
      else { return null; }
    }
    public IfcBoxAlignment BoxAlignment { get { return boxAlignment; } }


    // read all attributes from step file
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs); // read attributes of base entity
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      // IfcId
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref extent);
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var eBoxAlignment)) { boxAlignment = new IfcBoxAlignment(eBoxAlignment); }
    }
  }
}
