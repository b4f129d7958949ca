/*
 * Models a relation between one element and a feature element added to it, both stored as ids.
 * After the base attributes, ReadStep reads the relating element and then the feature element, and
 * DoDebug prints them in the same order. The nesting counter lets only the outermost call handle
 * the closing parenthesis.
 */
using DalneTra.Core;

namespace DalneTra.Ifc4
{
  public class IfcRelProjectsElement : IfcRelDecomposes
  {

    public override void DoDebug(ref DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingElement, ref ds.firstAttrib);
      // Printed second to follow the order used by ReadStep.
      DebugIfcId(relatedFeatureElement, ref ds.firstAttrib);
      if (ds.nesting == 0) 
        System.Console.WriteLine(')');
    }

    public override string TypeString() {
      return "IFCRELPROJECTSELEMENT";
    }
    
    private IfcId relatingElement;
    public IfcId RelatingElement { get { return relatingElement; } }
    public IfcElement GetRelatingElement() {
      if(relatingElement != null) 
        return ifcDB.GetEntity(relatingElement.DbId) as IfcElement;
      return null;
    }
    private IfcId relatedFeatureElement;
    public IfcId RelatedFeatureElement { get { return relatedFeatureElement; } }
    /// <summary>
    /// Null when no id was read or the entity is not an IfcFeatureElementAddition.
    /// </summary>
    public IfcFeatureElementAddition GetRelatedFeatureElement() {
      if(relatedFeatureElement != null) 
        return ifcDB.GetEntity(relatedFeatureElement.DbId) as IfcFeatureElementAddition;
      return null;
    }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = Step.RStepDelimiter.Komma;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatingElement);
      // The feature element id is the final attribute, so at nesting 0 it is read with KommaParen.
      if(rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, Step.RStepOccurrence.Required, delim, ref relatedFeatureElement);
    }
  }
}
