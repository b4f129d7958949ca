/*
 * Models a relation between one opening element and the element that fills it, both stored as ids.
 * ReadStep reads the opening and then the filling element after the base attributes. Prepare
 * records the filling on the opening entity, so it needs the database to hold the opening.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelFillsElement : IfcRelConnects
  {

    public override void DoDebug(ref DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingOpeningElement, ref ds.firstAttrib);
      // Printed after the opening id, matching the read order.
      DebugIfcId(relatedBuildingElement, ref ds.firstAttrib);
      if (ds.nesting == 0) 
        System.Console.WriteLine(')');
    }

    public override string TypeString() {
      return "IFCRELFILLSELEMENT";
    }
    
    private IfcId relatingOpeningElement;
    public IfcId RelatingOpeningElement { get { return relatingOpeningElement; } }
    public IfcOpeningElement GetRelatingOpeningElement() {
      if(relatingOpeningElement != null) 
        return ifcDB.GetEntity(relatingOpeningElement.DbId) as IfcOpeningElement;
      return null;
    }
    private IfcId relatedBuildingElement;
    public IfcId RelatedBuildingElement { get { return relatedBuildingElement; } }
    /// <summary>
    /// Gives null if no id was read or the entity is not an IfcElement.
    /// </summary>
    public IfcElement GetRelatedBuildingElement() {
      if(relatedBuildingElement != null) 
        return ifcDB.GetEntity(relatedBuildingElement.DbId) as IfcElement;
      return null;
    }

    /// <summary>
    /// The opening entity is fetched from ifcDB and told about its filling element. When no opening
    /// id was read, nothing is attached.
    /// </summary>
    public override void Prepare(IfcPrepareStruct ps) {
      if(relatingOpeningElement != null) {
        ifcDB.GetEntity(relatingOpeningElement.DbId).AddToAttachedFillings(relatedBuildingElement);
      }
    }

    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = Step.RStepDelimiter.Komma;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatingOpeningElement);
      // The filling element is the last attribute, so only at nesting 0 does its read switch to
      // KommaParen.
      if(rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatedBuildingElement);
    }
  }
}
