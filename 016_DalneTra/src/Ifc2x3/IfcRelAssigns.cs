/*
 * Reads and prints the assignment relation's list of related object references, followed by an
 * optional object-type enum, after the inherited relationship attributes. ReadStep fills the set
 * from a parenthesised STEP list, and DoDebug prints each reference in it.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;
public class IfcRelAssigns : IfcRelationship
{
  private SetOf_IfcObjectDefinition_1_n relatedObjects;
  private IfcObjectTypeEnum             relatedObjectsType;

  public override void DoDebug(ref IfcEntity.DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    var first = true;
    if(IfcEntity.DebugListOpen(RelatedObjects, ref ds.firstAttrib))
    {
      foreach(var o in RelatedObjects) DebugIfcId(o, ref first);

      Console.Write(")");
    }
    IfcEntity.DebugEnum(relatedObjectsType.ToString("G"), ref ds.firstAttrib);

    if(ds.nesting == 0) Console.WriteLine(" ... ");
  }

  public override string TypeString() => "IFCRELASSIGNS";

  public SetOf_IfcObjectDefinition_1_n RelatedObjects => relatedObjects;

  public IfcObjectTypeEnum RelatedObjectsType => relatedObjectsType;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    if(rs.reader.ReadListBegin(RStepOccurrence.Required, dx))
    {
      relatedObjects = [];

      var done = false;
      while(!done)
      {
        // Each item is read up to a comma or closing parenthesis. The loop runs until ReadIfcId
        // sets done at the end of the list, and only the items it reports as read are added.
        if(IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var objectId, ref done))
          relatedObjects.Add(objectId);
      }
      rs.reader.ReadListEnd(dx);
    }

    if(rs.reader.nesting == 0) dx = RStepDelimiter.KommaParen;
    if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, dx, out var s))
      Enum.TryParse(s, out relatedObjectsType);
  }
}
