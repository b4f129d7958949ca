/*
 * Models a relation from one space to a set of coverings, read from a STEP record and printed back
 * for debugging. The inherited attributes are read and printed first, then the space id, then the
 * covering list. The nesting counter lets only the outermost call close the record.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelCoversSpaces : IfcRelConnects
  {

    public override void DoDebug(ref DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingSpace, ref ds.firstAttrib);
      // Items get their own first flag, so separators inside the list restart independently of
      // ds.firstAttrib.
      bool first = true;
      if (DebugListOpen(RelatedCoverings, ref ds.firstAttrib)) {
        foreach (IfcId v in RelatedCoverings) 
          DebugIfcId(v, ref first);
        System.Console.Write(')');
      }
      if (ds.nesting == 0) 
        System.Console.WriteLine(')');
    }

    public override string TypeString() {
      return "IFCRELCOVERSSPACES";
    }
    
    private IfcId relatingSpace;
    public IfcId RelatingSpace { get { return relatingSpace; } }
    /// <summary>
    /// Looks the id up in the database; null id or a non-IfcSpace entity both give null.
    /// </summary>
    public IfcSpace GetRelatingSpace() {
      if(relatingSpace != null) 
        return ifcDB.GetEntity(relatingSpace.DbId) as IfcSpace;
      return null;
    }
    private SetOf_IfcCovering_1_n relatedCoverings;
    public SetOf_IfcCovering_1_n RelatedCoverings { get { return relatedCoverings; } }
    
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = Step.RStepDelimiter.Komma;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatingSpace);
      // Because the list comes last, its closing delimiter becomes KommaParen only at nesting 0.
      if(rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
      if(rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
        relatedCoverings = new SetOf_IfcCovering_1_n();
        bool stop = false;
        // The loop runs until ReadIfcId sets stop, adding each id it reports as read.
        while(!stop) {
          if(ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var lst_0, ref stop)) {
            relatedCoverings.Add(lst_0);
          }
        }
        rs.reader.ReadListEnd(delim);
      }
    }
  }
}
