/*
 * Reads and debug-prints one table row: a required list of cell values followed by a required
 * heading flag. A cell may arrive as an entity reference or an inline typed value; either way it
 * is wrapped in an IfcValue select. No base attributes are read, so the cell list opens the
 * record.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcTableRow : IfcEntity
  {
    private ListOf_IfcValue_1_n rowCells = null;
    private IfcBoolean isHeading;

    public override void  DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)  {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // A separate element flag keeps list separators apart from the attribute separator, so
      // isHeading still gets its own comma after the list.
      bool infirst = true;
      if (DebugListOpen(RowCells, ref ds.firstAttrib)) {
        foreach(IfcValue id in RowCells)  {
          DebugSelect(id, ref infirst);
        }
        Console.Write(")");
      }
      DebugType(isHeading, ref ds.firstAttrib);
      if (ds.nesting==0) Console.WriteLine(")");
    }


    public override string TypeString()  {
      return "IFCTABLEROW";
    }


    public ListOf_IfcValue_1_n RowCells  { get { return rowCells; } }

    public IfcBoolean IsHeading  { get { return isHeading; } }


    public override void ReadStep(DalneTra.Core.IfcReadStruct rs)  {
      DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
      // The cell list is the first of two attributes, so a comma ends it at every nesting level.
      if (rs.reader.ReadListBegin(DalneTra.Step.RStepOccurrence.Required, delimiter)) {
        rowCells = new ListOf_IfcValue_1_n();
        bool listEnds = false;
        while(!listEnds) {
          // A cell that yields no value is skipped, so rowCells can hold fewer entries than the
          // record lists.
          if (ReadIfcIdOrNamedType(rs, DalneTra.Step.RStepOccurrence.Optional, DalneTra.Step.RStepDelimiter.KommaParen, out IfcBase cellValue, ref listEnds)) {
            rowCells.Add(new IfcValue(cellValue));
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
      // isHeading is the last attribute and takes the closing parenthesis when this row is read at
      // nesting 0.
      if (rs.reader.nesting==0) delimiter = DalneTra.Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Required, delimiter, out string stmp)) {
        isHeading=new IfcBoolean(stmp);
      }
    }

  }
}
