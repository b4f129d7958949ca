/*
 * Adds one required reference, to the annotated curve, on top of an annotation symbol occurrence.
 * The reference is stored as an id and resolved to an entity on demand.
 */
namespace DalneTra.Ifc2x3 {
  public class IfcTerminatorSymbol : IfcAnnotationSymbolOccurrence {
    private IfcId annotatedCurve;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(annotatedCurve, ref ds.firstAttrib);
      if (ds.nesting == 0)
        System.Console.WriteLine(")");
    }

    public override string TypeString() {
      return "IFCTERMINATORSYMBOL";
    }

    public IfcId AnnotatedCurve { get { return annotatedCurve; } }

    /// <summary>
    /// Looks the id up in ifcDB. The as-cast gives null when the entity is not an
    /// IfcAnnotationCurveOccurrence or the lookup returns null, and a missing id also gives null.
    /// </summary>
    public IfcAnnotationCurveOccurrence GetAnnotatedCurve() {
      if (annotatedCurve != null)
        return ifcDB.GetEntity(annotatedCurve.DbId) as IfcAnnotationCurveOccurrence;
      return null;
    }

    public override void ReadStep(Core.IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delim = Step.RStepDelimiter.KommaParen;
      // The single attribute is also the last, so the delimiter is settled before it is read.
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref annotatedCurve);
    }
  }
}
