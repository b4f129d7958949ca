/*
 * Represents the standard-case door. It adds no attributes to IfcDoor, but has its own type string
 * and opens and closes its own debug output and transfer entity around the inherited door data.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;


namespace DalneTra.Ifc4 {
// ENTITY IfcDoorStandardCase   SUBTYPE OF (IfcDoor);
// END_ENTITY;


public class IfcDoorStandardCase : IfcDoor
{


  public override void DoDebug( ref DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;

    if( ds.nesting == 0)
      Console.WriteLine( ")");
  }


  public override string TypeString()
  {
    return "IFCDOORSTANDARDCASE";
  }


  /// <summary>
  /// Nesting is not raised here, so IfcDoor sees the outermost level and reads its last attribute
  /// with KommaParen, closing this instance.
  /// </summary>
  public override void ReadStep( IfcReadStruct rs)
  {
    base.ReadStep(rs);
  }


  public override void TransferData( IfcTransfer ts)
  {
    // Opens the entity under this type's name; raising nesting then stops IfcDoor from opening a
    // second one.
    if( ts.nesting == 0 && !ts.EntityBegin( TypeString()))
      return;
    ts.nesting++;
    base.TransferData(ts);
    ts.nesting--;

    if( ts.nesting == 0) {
      TransferAttached( ts);
      ts.EntityEnd();
    }
  }


}
} // Ifc4
