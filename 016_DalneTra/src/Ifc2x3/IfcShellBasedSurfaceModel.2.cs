/*
 * Reads and prints the one attribute this geometric item adds: a required list of shell
 * references, each wrapped in IfcShell. ReadStep lets the base consume its attributes with nesting
 * raised, then reads the list. The list is the final attribute, so at nesting zero the list ends
 * with the closing delimiter.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcShellBasedSurfaceModel : IfcGeometricRepresentationItem {
    SetOf_IfcShell_1_n sbsmBoundary;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      bool first = true;
      // The items are printed only when DebugListOpen reports the list as open; the inner closing
      // parenthesis ends the list and not the entity.
      if (DebugListOpen(SbsmBoundary, ref ds.firstAttrib)) {
        foreach (IfcShell item in SbsmBoundary)
          DebugSelect(item, ref first);
        Console.Write(")");
      }
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSHELLBASEDSURFACEMODEL"; }
    public SetOf_IfcShell_1_n SbsmBoundary { get { return sbsmBoundary; }  }
    public override void ReadStep(IfcReadStruct rs) {
      // Raising nesting makes the base end its last attribute with a comma, because this list
      // still follows it.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) {
        sbsmBoundary = new SetOf_IfcShell_1_n();
        bool endRead = false;
        while (!endRead) {
          IfcBase item;
          // Each item stops at a comma or the closing parenthesis; the loop ends once the reader
          // sets endRead, and any value that is read is wrapped before it is stored.
          if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref endRead)) {
            sbsmBoundary.Add(new IfcShell(item));
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
    }
  }
}
