using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelNests entity.
  /// Is:   -> IfcRelDecomposes
  /// Att:  
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelNests : IfcRelDecomposes { // WA 3

    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Adds no attributes; it only closes the printed line when it is the outermost class.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELNESTS";
    }


    /* ===================================================== */
    // Schema-Attributes


    /* ===================================================== */
    /// <inheritdoc />
    public override void ReadStep(IfcReadStruct rs) // WA 9
    {
      // No attributes of its own, so nesting is not raised and the base reads up to the closing
      // parenthesis.
      base.ReadStep(rs);
    }

  } // EndClass
} // EndNamespace
