using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelDefinesByType entity.
  /// Is:   -> IfcRelDefines
  /// Att:  IfcId relatingType 
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelDefinesByType : IfcRelDefines { // WA 3

    // Attributes known from IFC-File
    private IfcId relatingType; // WA 5
    
    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Nesting is raised so that only the outermost call prints the closing parenthesis.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingType, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELDEFINESBYTYPE";
    }


    /* ===================================================== */
    // Schema-Attributes
    /// <summary>
    /// Schema-Attribute relatingType from schema-version ifc2x3
    /// </summary>
    public IfcId RelatingType { // WA 11 C
      get { return relatingType; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatingType 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcTypeObject</returns>
    public IfcTypeObject GetRelatingType() {
      if (relatingType != null) {
        // Yields null when the entity found is not a type object.
        return ifcDB.GetEntity(relatingType.DbId) as IfcTypeObject;
      } else {
        return null;
      }
    }



    /* ===================================================== */
    /// <inheritdoc />
    public override void ReadStep(IfcReadStruct rs) // WA 9
    {
      // Keep nesting raised while the base reads, so the base expects a comma after its last
      // attribute.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // The type reference is the final attribute here, so at the outer level it ends with the
      // closing parenthesis.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 5
                    ref relatingType);
    }

  } // EndClass
} // EndNamespace
