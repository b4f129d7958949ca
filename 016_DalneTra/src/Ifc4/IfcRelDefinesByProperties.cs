/*
 * Models a relation from a set of object definitions to one property-set definition select.
 * ReadStep reads the object list and then the select, and DoDebug prints them in the same order.
 * Prepare, called after reading, pushes the property definitions onto every related entity. The
 * entities are looked up through ifcDB, so the database must already hold them.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelDefinesByProperties : IfcRelDefines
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
      // The relating definition is a select, not a bare id, so DebugSelect prints it.
      DebugSelect(relatingPropertyDefinition, ref ds.firstAttrib);
      if (ds.nesting == 0) 
        System.Console.WriteLine(')');
    }

    public override string TypeString() {
      return "IFCRELDEFINESBYPROPERTIES";
    }
    private SetOf_IfcObjectDefinition_1_n relatedObjects;
    public SetOf_IfcObjectDefinition_1_n RelatedObjects { get { return relatedObjects; } }
    
    private IfcPropertySetDefinitionSelect relatingPropertyDefinition;
    public IfcPropertySetDefinitionSelect RelatingPropertyDefinition { get { return relatingPropertyDefinition; } }

    /// <summary>
    /// The select holds either a single id or a set of ids, and the code attaches whichever it
    /// finds to every related object. For example, two related objects and a set of three ids make
    /// six AddToAttachedPropertySetDefinitions calls.
    /// </summary>
    public override void Prepare(IfcPrepareStruct ps) {
      Core.IfcId psdid = null;
      IfcPropertySetDefinitionSet psdset = null;
      if(relatingPropertyDefinition != null) {
        var rpd = relatingPropertyDefinition.Ifcb;
        // When Ifcb is neither an IfcId nor an IfcPropertySetDefinitionSet, both locals stay null
        // and nothing is attached.
        if(rpd is Core.IfcId rid) psdid = rid; else psdset = rpd as IfcPropertySetDefinitionSet;
      }
      // A record whose object list was never read leaves relatedObjects null; that case is
      // skipped.
      if(relatedObjects != null) {
        foreach(IfcId relatedid in RelatedObjects) {
          var ent = ifcDB.GetEntity(relatedid.DbId);
          if(psdid != null) ent.AddToAttachedPropertySetDefinitions(psdid);
          if(psdset != null) {
            foreach(IfcId rpsd in psdset.Liste) ent.AddToAttachedPropertySetDefinitions(rpsd);
          }
        }
      }
    }

    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = Step.RStepDelimiter.Komma;
      if(rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
        relatedObjects = new SetOf_IfcObjectDefinition_1_n();
        bool stop = false;
        while(!stop) {
          if(ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var lst_0, ref stop)) {
            relatedObjects.Add(lst_0);
          }
        }
        rs.reader.ReadListEnd(delim);
      }
      if(rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
      // The select is stored only when the read reports success; otherwise the field keeps its
      // previous value, null on a fresh object.
      if(ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Required, delim, out var lst_1)) {
        relatingPropertyDefinition = new IfcPropertySetDefinitionSelect(lst_1);
      }
    }
  }
}
