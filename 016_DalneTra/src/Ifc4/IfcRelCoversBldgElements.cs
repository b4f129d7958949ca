/*
 * Models a relation from one building element to a set of coverings. It is filled from a STEP
 * record and echoed to the console for debugging. ReadStep and DoDebug handle the inherited
 * attributes first and then this class's two, in the same order. A shared nesting counter tells
 * each level whether it owns the record's final delimiter.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelCoversBldgElements : IfcRelConnects
  {

    /// <summary>
    /// Nesting is raised around the base call so that the base does not close the record; only the
    /// call that started at nesting 0 writes the closing parenthesis and newline.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingBuildingElement, ref ds.firstAttrib);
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
      return "IFCRELCOVERSBLDGELEMENTS";
    }
    
    private IfcId relatingBuildingElement;
    public IfcId RelatingBuildingElement { get { return relatingBuildingElement; } }
    /// <summary>
    /// Returns null when no id was read, and also when the stored entity is not an IfcElement,
    /// because of the as-cast.
    /// </summary>
    public IfcElement GetRelatingBuildingElement() {
      if(relatingBuildingElement != null) 
        return ifcDB.GetEntity(relatingBuildingElement.DbId) as IfcElement;
      return null;
    }
    private SetOf_IfcCovering_1_n relatedCoverings;
    public SetOf_IfcCovering_1_n RelatedCoverings { get { return relatedCoverings; } }
    
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = Step.RStepDelimiter.Komma;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatingBuildingElement);
      // The covering list is the final attribute, so only the outermost level expects it to end
      // with the KommaParen delimiter; inside a subclass it stays Komma.
      if(rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
      if(rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
        relatedCoverings = new SetOf_IfcCovering_1_n();
        bool stop = false;
        // ReadIfcId sets stop at the list's end. An id is added only when the call returns true,
        // so an empty list still leaves a non-null set.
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
