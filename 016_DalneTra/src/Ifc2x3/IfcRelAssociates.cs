/*
 * Reads and prints the association relation's set of related object references, which follow the
 * inherited relationship attributes. References are read until ReadIfcId signals the end of the
 * list, and any it does not report as read are skipped.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;
public class IfcRelAssociates : IfcRelationship
{
  private SetOf_IfcRoot_1_n relatedObjects;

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
    if(ds.nesting == 0) Console.WriteLine(")");
  }

  public override string TypeString() => "IFCRELASSOCIATES";

  public SetOf_IfcRoot_1_n RelatedObjects => relatedObjects;

  public override void ReadStep(IfcReadStruct rs)
  {
    rs.reader.nesting++;
    base.ReadStep(rs);
    rs.reader.nesting--;

    var dx = RStepDelimiter.Komma;
    // The list is the last attribute here, so at the outermost level its end is checked against
    // the record's closing parenthesis.
    if(rs.reader.nesting == 0) dx = RStepDelimiter.KommaParen;
    if(rs.reader.ReadListBegin(RStepOccurrence.Required, dx))
    {
      relatedObjects = [];

      var done = false;
      while(!done)
      {
        if(IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var objectId, ref done))
          relatedObjects.Add(objectId);
      }
      rs.reader.ReadListEnd(dx);
    }
  }
}
