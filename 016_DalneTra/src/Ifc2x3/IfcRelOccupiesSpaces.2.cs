using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelOccupiesSpaces entity.
  /// Is:   -> IfcRelAssignsToActor
  /// Att:  
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelOccupiesSpaces : IfcRelAssignsToActor { // WA 3

    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // No attributes of its own; it only closes the line at the outer level.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELOCCUPIESSPACES";
    }


    /* ===================================================== */
    // Schema-Attributes


    /* ===================================================== */
    /// <inheritdoc />
    public override void ReadStep(IfcReadStruct rs) // WA 9
    {
      // Without a nesting raise, the base read ends the record.
      base.ReadStep(rs);
    }

  } // EndClass
} // EndNamespace
