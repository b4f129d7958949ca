/*
 * Models a relation from one object definition to an ordered list of nested object definitions.
 * After the base attributes it reads the relating id and then the list. DoDebug mirrors that
 * order. The shared nesting counter tells only the outermost level to handle the closing
 * parenthesis.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelNests : IfcRelDecomposes
  {

    public override void DoDebug(ref DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // Printed before the list, matching the read order.
      DebugIfcId(relatingObject, ref ds.firstAttrib);
      bool first = true;
      if (DebugListOpen(RelatedObjects, ref ds.firstAttrib)) {
        foreach (IfcId v in RelatedObjects) 
          DebugIfcId(v, ref first);
        System.Console.Write(')');
      }
      if (ds.nesting == 0) 
        System.Console.WriteLine(')');
    }

    public override string TypeString() {
      return "IFCRELNESTS";
    }
    
    private IfcId relatingObject;
    public IfcId RelatingObject { get { return relatingObject; } }
    /// <summary>
    /// Null results when no id was read or the entity is not an IfcObjectDefinition.
    /// </summary>
    public IfcObjectDefinition GetRelatingObject() {
      if(relatingObject != null) 
        return ifcDB.GetEntity(relatingObject.DbId) as IfcObjectDefinition;
      return null;
    }
    private ListOf_IfcObjectDefinition_1_n relatedObjects;
    public ListOf_IfcObjectDefinition_1_n RelatedObjects { get { return relatedObjects; } }
    
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = Step.RStepDelimiter.Komma;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatingObject);
      // The list is the final attribute, so at nesting 0 its end is read with KommaParen.
      if(rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
      if(rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
        // Stored as a ListOf type instead of a SetOf; ids are added in the order they are read.
        relatedObjects = new ListOf_IfcObjectDefinition_1_n();
        bool stop = false;
        while(!stop) {
          if(ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var lst_0, ref stop)) {
            relatedObjects.Add(lst_0);
          }
        }
        rs.reader.ReadListEnd(delim);
      }
    }
  }
}
