/*
 * Reads and debug-prints a named table whose rows are kept as ids of row records rather than as
 * resolved objects. ReadStep calls no base ReadStep, so name is the record's first attribute and
 * the row list its last.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
  public class IfcTable : IfcEntity
  {
    private IfcLabel name;
    private ListOf_IfcTableRow_1_n rows = null;

    public override void  DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)  {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugType(name, ref ds.firstAttrib);
      // infirst handles separators inside the list, while ds.firstAttrib handles separators
      // between the table's own attributes.
      bool infirst = true;
      if (DebugListOpen(Rows, ref ds.firstAttrib)) {
        foreach(IfcId id in Rows)  {
          DebugIfcId(id, ref infirst);
        }
        Console.Write(")");
      }
      if (ds.nesting==0) Console.WriteLine(")");
    }


    public override string TypeString()  {
      return "IFCTABLE";
    }


    public IfcLabel Name  { get { return name; } }

    public ListOf_IfcTableRow_1_n Rows  { get { return rows; } }


    public override void ReadStep(DalneTra.Core.IfcReadStruct rs)  {
      DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
      if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Required, delimiter, out string stmp)) {
        name=new IfcLabel(stmp);
      }
      if (rs.reader.nesting==0) delimiter = DalneTra.Step.RStepDelimiter.KommaParen;
      // rows is created only when the list opens, so it stays null if the list cannot be read.
      if (rs.reader.ReadListBegin(DalneTra.Step.RStepOccurrence.Required, delimiter)) {
        rows = new ListOf_IfcTableRow_1_n();
        bool listEnds = false;
        while(!listEnds) {
          // Each element is read with a comma-or-parenthesis delimiter because any of them may be
          // the last; the reader sets listEnds when the list closes, and that ends the loop. An
          // element that yields no id is not added.
          if (ReadIfcId(rs, DalneTra.Step.RStepOccurrence.Optional, DalneTra.Step.RStepDelimiter.KommaParen, out IfcId rowId, ref listEnds)) {
            rows.Add(rowId);
          }
        }
        // The outer delimiter applies after the list's own parenthesis because the list is the
        // table's last attribute.
        rs.reader.ReadListEnd(delimiter);
      }
    }

  }
}
