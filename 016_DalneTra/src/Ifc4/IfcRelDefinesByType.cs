/*
 * Models a relation from a set of objects to one type object. The object list is read and printed
 * before the type id, after the base class's attributes. Nesting on the reader and on the debug
 * struct lets only the outermost call handle the closing parenthesis.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelDefinesByType : IfcRelDefines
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
      // Printed after the list so the debug output follows the STEP attribute order used in
      // ReadStep.
      DebugIfcId(relatingType, ref ds.firstAttrib);
      if (ds.nesting == 0) 
        System.Console.WriteLine(')');
    }

    public override string TypeString() {
      return "IFCRELDEFINESBYTYPE";
    }
    private SetOf_IfcObject_1_n relatedObjects;
    public SetOf_IfcObject_1_n RelatedObjects { get { return relatedObjects; } }
    
    private IfcId relatingType;
    public IfcId RelatingType { get { return relatingType; } }
    /// <summary>
    /// Null means either no id was read or the entity is not an IfcTypeObject.
    /// </summary>
    public IfcTypeObject GetRelatingType() {
      if(relatingType != null) 
        return ifcDB.GetEntity(relatingType.DbId) as IfcTypeObject;
      return null;
    }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = Step.RStepDelimiter.Komma;
      if(rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
        relatedObjects = new SetOf_IfcObject_1_n();
        bool stop = false;
        // Loops until ReadIfcId sets stop, keeping only the ids it reports as read.
        while(!stop) {
          if(ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var lst_0, ref stop)) {
            relatedObjects.Add(lst_0);
          }
        }
        rs.reader.ReadListEnd(delim);
      }
      // The type id is last, so at nesting 0 it is read with KommaParen.
      if(rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatingType);
    }
  }
}
