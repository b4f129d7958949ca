/*
 * Models a relation from one context to a set of definitions, where each definition is a select
 * value rather than a bare id. ReadStep consumes the base attributes, then the context id, then
 * the list. DoDebug prints them back in that order, and the nesting counter decides which level
 * ends the record.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelDeclares : IfcRelationship
  {

    public override void DoDebug(ref DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingContext, ref ds.firstAttrib);
      bool first = true;
      if (DebugListOpen(RelatedDefinitions, ref ds.firstAttrib)) {
        // List items are select wrappers, so they are printed with DebugSelect instead of
        // DebugIfcId.
        foreach (IfcDefinitionSelect v in RelatedDefinitions) 
          DebugSelect(v, ref first);
        System.Console.Write(')');
      }
      if (ds.nesting == 0) 
        System.Console.WriteLine(')');
    }

    public override string TypeString() {
      return "IFCRELDECLARES";
    }
    
    private IfcId relatingContext;
    public IfcId RelatingContext { get { return relatingContext; } }
    /// <summary>
    /// Gives null if no context id was read or the entity found is not an IfcContext.
    /// </summary>
    public IfcContext GetRelatingContext() {
      if(relatingContext != null) 
        return ifcDB.GetEntity(relatingContext.DbId) as IfcContext;
      return null;
    }
    private SetOf_IfcDefinitionSelect_1_n relatedDefinitions;
    public SetOf_IfcDefinitionSelect_1_n RelatedDefinitions { get { return relatedDefinitions; } }
    
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = Step.RStepDelimiter.Komma;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatingContext);
      // The definition list is the last attribute, so at nesting 0 its end is read with
      // KommaParen.
      if(rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
      if(rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
        relatedDefinitions = new SetOf_IfcDefinitionSelect_1_n();
        bool stop = false;
        while(!stop) {
          // Each element may be an entity id or a named type value. Whatever ReadIfcIdOrNamedType
          // returns is wrapped in an IfcDefinitionSelect before it is stored.
          if(ReadIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var lst_0, ref stop)) {
            relatedDefinitions.Add(new IfcDefinitionSelect(lst_0));
          }
        }
        rs.reader.ReadListEnd(delim);
      }
    }
  }
}
