/*
 * Models a relation from a set of property-set definitions to one property-set template. ReadStep
 * consumes the inherited attributes, then the property-set list, then the template id. DoDebug
 * prints them in the same sequence. The nesting counter, raised around each base call, makes only
 * the outermost level write or expect the record's closing parenthesis.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelDefinesByTemplate : IfcRelDefines
  {

    public override void DoDebug(ref DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // A local first flag keeps separator handling inside the list apart from ds.firstAttrib.
      bool first = true;
      if (DebugListOpen(RelatedPropertySets, ref ds.firstAttrib)) {
        foreach (IfcId v in RelatedPropertySets) 
          DebugIfcId(v, ref first);
        System.Console.Write(')');
      }
      DebugIfcId(relatingTemplate, ref ds.firstAttrib);
      if (ds.nesting == 0) 
        System.Console.WriteLine(')');
    }

    public override string TypeString() {
      return "IFCRELDEFINESBYTEMPLATE";
    }
    private SetOf_IfcPropertySetDefinition_1_n relatedPropertySets;
    public SetOf_IfcPropertySetDefinition_1_n RelatedPropertySets { get { return relatedPropertySets; } }
    
    private IfcId relatingTemplate;
    public IfcId RelatingTemplate { get { return relatingTemplate; } }
    /// <summary>
    /// Resolves through ifcDB.GetEntity. Null is returned when no id was read or the entity is not
    /// an IfcPropertySetTemplate.
    /// </summary>
    public IfcPropertySetTemplate GetRelatingTemplate() {
      if(relatingTemplate != null) 
        return ifcDB.GetEntity(relatingTemplate.DbId) as IfcPropertySetTemplate;
      return null;
    }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = Step.RStepDelimiter.Komma;
      // The list is the first own attribute, so it always ends with Komma.
      if(rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
        relatedPropertySets = new SetOf_IfcPropertySetDefinition_1_n();
        bool stop = false;
        while(!stop) {
          if(ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var lst_0, ref stop)) {
            relatedPropertySets.Add(lst_0);
          }
        }
        rs.reader.ReadListEnd(delim);
      }
      // Only the template id, read last, may close the record, and only at nesting 0.
      if(rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatingTemplate);
    }
  }
}
