/*
 * Reads and prints a text literal: the text, its placement and its text path, after the base
 * geometric item attributes. The placement is a select, read either as a reference or as a typed
 * value and wrapped in IfcAxis2Placement.
 */
namespace DalneTra.Ifc2x3 {
  public class IfcTextLiteral : IfcGeometricRepresentationItem {
    private IfcPresentableText literal;
    private IfcAxis2Placement placement;
    private Enums.IfcTextPath path;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      Core.IfcType.DebugType(literal, ref ds.firstAttrib);
      // DebugSelect is used because placement is a select, not a plain type.
      DebugSelect(placement, ref ds.firstAttrib);
      DebugEnum(path.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
        System.Console.WriteLine(")");
    }

    public override string TypeString() {
      return "IFCTEXTLITERAL";
    }

    public IfcPresentableText Literal { get { return literal; } }
    public IfcAxis2Placement Placement { get { return placement; } }
    public Enums.IfcTextPath Path { get { return path; } }

    /// <summary>
    /// The literal is followed by placement and then path, and only path can close the record.
    /// IfcTextLiteralWithExtent raises nesting first, so in that case path is read with a comma.
    /// </summary>
    public override void ReadStep(Core.IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
      string str;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out str)) {
        literal = new IfcPresentableText(str);
      }
      Core.IfcBase select;
      if (ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Required, delim, out select)) {
        placement = new IfcAxis2Placement(select);
      }
      if (rs.reader.nesting == 0)
        delim = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delim, out str)) {
        // A name that matches no member leaves path at 0.
        System.Enum.TryParse(str, out path);
      }
    }
  }
}
