using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelSchedulesCostItems entity.
  /// Is:   -> IfcRelAssignsToControl
  /// Att:  
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelSchedulesCostItems : IfcRelAssignsToControl { // WA 3

    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Adds no attributes; it only closes the printed line at the outer level.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELSCHEDULESCOSTITEMS";
    }


    /* ===================================================== */
    // Schema-Attributes


    /* ===================================================== */
    /// <inheritdoc />
    public override void ReadStep(IfcReadStruct rs) // WA 9
    {
      // No own attributes, so the base reads the whole record, closing parenthesis included.
      base.ReadStep(rs);
    }

  } // EndClass
} // EndNamespace
