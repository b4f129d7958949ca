/*
 * Reads and prints one table row: a required list of cell values followed by a heading flag. Each
 * cell is a select that may be an entity id or a typed value, and it is wrapped in IfcValue.
 */
namespace DalneTra.Ifc2x3 {
  public class IfcTableRow : IfcEntity {
    private ListOf_IfcValue_1_n rowCells;
    private IfcBoolean isHeading;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      bool tfa = true;
      if (DebugListOpen(RowCells, ref ds.firstAttrib)) {
        foreach (IfcValue idAgg in RowCells) {
          DebugSelect(idAgg, ref tfa);
        }
        System.Console.Write(")");
      }
      Core.IfcType.DebugType(isHeading, ref ds.firstAttrib);
      if (ds.nesting == 0)
        System.Console.WriteLine(")");
    }

    public override string TypeString() {
      return "IFCTABLEROW";
    }

    public ListOf_IfcValue_1_n RowCells { get { return rowCells; } }
    public IfcBoolean IsHeading { get { return isHeading; } }

    public override void ReadStep(Core.IfcReadStruct rs) {
      Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
      Core.IfcBase select;
      string str;
      // rowCells is created only when the list opening is found, so a failed read leaves it unset.
      // Items the reader does not return are skipped while the loop waits for aggEnd.
      if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
        rowCells = new ListOf_IfcValue_1_n();
        bool aggEnd = false;
        while (!aggEnd) {
          if (ReadIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out select, ref aggEnd)) {
            rowCells.Add(new IfcValue(select));
          }
        }
        rs.reader.ReadListEnd(delim);
      }
      // isHeading is the last attribute, so it alone takes the closing delimiter when nesting is
      // 0.
      if (rs.reader.nesting == 0)
        delim = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out str)) {
        isHeading = new IfcBoolean(str);
      }
    }
  }
}
