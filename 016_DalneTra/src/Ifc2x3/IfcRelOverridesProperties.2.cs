/*
 * Reads and prints a property-defining relationship that adds a set of overriding property
 * references after the attributes inherited from IfcRelDefinesByProperties. ReadStep and DoDebug
 * both let the base class handle the inherited attributes first, with nesting raised so the base
 * ends with a comma rather than closing the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelOverridesProperties entity.
  /// Is:   -> IfcRelDefinesByProperties
  /// Att:  SET [1:?] OF IfcId overridingProperties 
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelOverridesProperties : IfcRelDefinesByProperties { // WA 3

    // Attributes known from IFC-File
    private SetOf_IfcProperty_1_n overridingProperties; // WA 5
    
    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Raising nesting around the base call stops the base from printing the closing parenthesis;
      // only the outermost call prints it.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // List items use their own first-flag, so separators restart inside the parentheses.
      bool firstDebug = true;
      if (DebugListOpen(OverridingProperties, ref ds.firstAttrib)) {
        foreach (IfcId overridingProperties in OverridingProperties) {
          DebugIfcId(overridingProperties, ref firstDebug);
        }
        Console.Write(")");
      }
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELOVERRIDESPROPERTIES";
    }


    /* ===================================================== */
    // Schema-Attributes
    /// <summary>
    /// Schema-Attribute overridingProperties from schema-version ifc2x3
    /// </summary>
    public SetOf_IfcProperty_1_n OverridingProperties { // WA 11 C
      get { return overridingProperties; }
    }



    /* ===================================================== */
    /// <inheritdoc />
    public override void ReadStep(IfcReadStruct rs) // WA 9
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // The set is the last attribute, so at the outermost level it must end with a comma or
      // closing parenthesis rather than a plain comma.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) {
        overridingProperties = new SetOf_IfcProperty_1_n();
        var listIsClosed = false;
        // Each item may end with a comma or parenthesis, and only successfully read ids are added.
        while (!listIsClosed) {
          IfcId tempIfcId;
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, 	
                        out tempIfcId, ref listIsClosed)) {
            overridingProperties.Add(tempIfcId);
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
    }

  } // EndClass
} // EndNamespace
