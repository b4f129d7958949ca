/*
 * Models a relation from a set of distribution control elements to one distribution flow element.
 * After the base attributes, ReadStep reads the control list and then the flow element id. DoDebug
 * prints them in the same order. Both methods raise the nesting counter around the base call, so
 * that only the outermost level writes or expects the record's closing parenthesis.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelFlowControlElements : IfcRelConnects
  {

    public override void DoDebug(ref DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      bool first = true;
      // The list is printed only when DebugListOpen returns true; its items use a local first
      // flag.
      if (DebugListOpen(RelatedControlElements, ref ds.firstAttrib)) {
        foreach (IfcId v in RelatedControlElements) 
          DebugIfcId(v, ref first);
        System.Console.Write(')');
      }
      // Follows the list to keep the debug order identical to ReadStep.
      DebugIfcId(relatingFlowElement, ref ds.firstAttrib);
      if (ds.nesting == 0) 
        System.Console.WriteLine(')');
    }

    public override string TypeString() {
      return "IFCRELFLOWCONTROLELEMENTS";
    }
    private SetOf_IfcDistributionControlElement_1_n relatedControlElements;
    public SetOf_IfcDistributionControlElement_1_n RelatedControlElements { get { return relatedControlElements; } }
    
    private IfcId relatingFlowElement;
    public IfcId RelatingFlowElement { get { return relatingFlowElement; } }
    /// <summary>
    /// Null when no id was read or the entity is not an IfcDistributionFlowElement.
    /// </summary>
    public IfcDistributionFlowElement GetRelatingFlowElement() {
      if(relatingFlowElement != null) 
        return ifcDB.GetEntity(relatingFlowElement.DbId) as IfcDistributionFlowElement;
      return null;
    }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = Step.RStepDelimiter.Komma;
      // Since the list is not last, it always ends with Komma.
      if(rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
        relatedControlElements = new SetOf_IfcDistributionControlElement_1_n();
        bool stop = false;
        while(!stop) {
          if(ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var lst_0, ref stop)) {
            relatedControlElements.Add(lst_0);
          }
        }
        rs.reader.ReadListEnd(delim);
      }
      if(rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
      // The flow element id closes the record at nesting 0, hence KommaParen there.
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatingFlowElement);
    }
  }
}
