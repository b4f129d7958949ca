/*
 * Models a relation from a set of objects to one relating object. Unlike the covering relations,
 * the list comes before the single id, both in ReadStep and in DoDebug. The shared nesting counter
 * decides which level closes the record.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelDefinesByObject : IfcRelDefines
  {

    public override void DoDebug(ref DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      bool first = true;
      if (DebugListOpen(RelatedObjects, ref ds.firstAttrib)) {
        foreach (IfcId v in RelatedObjects) 
          DebugIfcId(v, ref first);
        System.Console.Write(')');
      }
      // The relating object is printed after the list to mirror the read order; the two must stay
      // in step.
      DebugIfcId(relatingObject, ref ds.firstAttrib);
      if (ds.nesting == 0) 
        System.Console.WriteLine(')');
    }

    public override string TypeString() {
      return "IFCRELDEFINESBYOBJECT";
    }
    private SetOf_IfcObject_1_n relatedObjects;
    public SetOf_IfcObject_1_n RelatedObjects { get { return relatedObjects; } }
    
    private IfcId relatingObject;
    public IfcId RelatingObject { get { return relatingObject; } }
    /// <summary>
    /// Null results from either a missing id or an entity that is not an IfcObject.
    /// </summary>
    public IfcObject GetRelatingObject() {
      if(relatingObject != null) 
        return ifcDB.GetEntity(relatingObject.DbId) as IfcObject;
      return null;
    }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = Step.RStepDelimiter.Komma;
      // The list is not last here, so it always ends with the plain Komma delimiter.
      if(rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
        relatedObjects = new SetOf_IfcObject_1_n();
        bool stop = false;
        while(!stop) {
          if(ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var lst_0, ref stop)) {
            relatedObjects.Add(lst_0);
          }
        }
        rs.reader.ReadListEnd(delim);
      }
      // The single id is the final attribute. It switches to KommaParen only at the outermost
      // level.
      if(rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatingObject);
    }
  }
}
