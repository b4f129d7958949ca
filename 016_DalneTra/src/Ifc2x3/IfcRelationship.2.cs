using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelationship entity.
  /// Is:   -> IfcRoot
  /// Att:  
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelationship : IfcRoot { // WA 3

    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Abstract level: at the outer level it prints " ... " instead of a closing parenthesis.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0) Console.WriteLine(" ... ");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELATIONSHIP";
    }


    /* ===================================================== */
    // Schema-Attributes


    /* ===================================================== */
    /// <inheritdoc />
    public override void ReadStep(IfcReadStruct rs) // WA 9
    {
      // No own attributes; reading is left entirely to the base class.
      base.ReadStep(rs);
    }

  } // EndClass
} // EndNamespace
