/*
 * Reads and prints a named table whose rows are stored as references by id. ReadStep reads the
 * label and then a required list of row ids; DoDebug prints the label followed by the row ids in
 * parentheses.
 */
namespace DalneTra.Ifc2x3 {
  public class IfcTable : IfcEntity {
    private IfcLabel name;
    private ListOf_IfcTableRow_1_n rows;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      Core.IfcType.DebugType(name, ref ds.firstAttrib);
      // tfa tracks the first element inside the row list, separately from the record-level
      // ds.firstAttrib.
      bool tfa = true;
      if (DebugListOpen(Rows, ref ds.firstAttrib)) {
        foreach (IfcId idAgg in Rows) {
          DebugIfcId(idAgg, ref tfa);
        }
        System.Console.Write(")");
      }
      if (ds.nesting == 0)
        System.Console.WriteLine(")");
    }

    public override string TypeString() {
      return "IFCTABLE";
    }

    public IfcLabel Name { get { return name; } }
    public ListOf_IfcTableRow_1_n Rows { get { return rows; } }

    /// <summary>
    /// Reads only this class's two attributes, with no base call, so Rows is the last attribute and
    /// takes the closing delimiter at nesting 0.
    /// </summary>
    public override void ReadStep(Core.IfcReadStruct rs) {
      Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
      string str;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out str)) {
        name = new IfcLabel(str);
      }
      if (rs.reader.nesting == 0)
        delim = Step.RStepDelimiter.KommaParen;
      // Each element is read with KommaParen because it can be followed by a comma or by the
      // list's ')'. The reader sets aggEnd at the end of the list, and ReadListEnd then consumes
      // the record-level delim.
      if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
        rows = new ListOf_IfcTableRow_1_n();
        bool aggEnd = false;
        while (!aggEnd) {
          IfcId id;
          if (ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out id, ref aggEnd)) {
            rows.Add(id);
          }
        }
        rs.reader.ReadListEnd(delim);
      }
    }
  }
}
