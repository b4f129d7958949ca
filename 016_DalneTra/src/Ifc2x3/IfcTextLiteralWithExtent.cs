/*
 * Extends a text literal with a referenced planar extent and a box alignment label, both read and
 * printed after the literal's three attributes.
 */
namespace DalneTra.Ifc2x3 {
  public class IfcTextLiteralWithExtent : IfcTextLiteral {
    private IfcId extent;
    private IfcBoxAlignment boxAlignment;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(extent, ref ds.firstAttrib);
      Core.IfcType.DebugType(boxAlignment, ref ds.firstAttrib);
      if (ds.nesting == 0)
        System.Console.WriteLine(")");
    }

    public override string TypeString() {
      return "IFCTEXTLITERALWITHEXTENT";
    }

    public IfcId Extent { get { return extent; } }

    /// <summary>
    /// Resolves the extent id through ifcDB. Returns null when no id was read or when the entity is
    /// not an IfcPlanarExtent.
    /// </summary>
    public IfcPlanarExtent GetExtent() {
      if (extent != null)
        return ifcDB.GetEntity(extent.DbId) as IfcPlanarExtent;
      return null;
    }

    public IfcBoxAlignment BoxAlignment { get { return boxAlignment; } }

    public override void ReadStep(Core.IfcReadStruct rs) {
      // Raising nesting makes the base read its path with a comma, since extent and boxAlignment
      // still follow.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref extent);
      // boxAlignment is last and takes the closing delimiter at nesting 0.
      if (rs.reader.nesting == 0)
        delim = Step.RStepDelimiter.KommaParen;
      string str;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out str)) {
        boxAlignment = new IfcBoxAlignment(str);
      }
    }
  }
}
