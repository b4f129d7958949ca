using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelVoidsElement entity.
  /// Is:   -> IfcRelConnects
  /// Att:  IfcId relatingBuildingElement 
  ///       IfcId relatedOpeningElement 
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelVoidsElement : IfcRelConnects { // WA 3

    // Attributes known from IFC-File
    private IfcId relatingBuildingElement; // WA 5
    private IfcId relatedOpeningElement; // WA 6
    
    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Only the outermost call, back at nesting zero, closes the line.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingBuildingElement, ref ds.firstAttrib);
      DebugIfcId(relatedOpeningElement, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELVOIDSELEMENT";
    }


    /* ===================================================== */
    // Schema-Attributes
    /// <summary>
    /// Schema-Attribute relatingBuildingElement from schema-version ifc2x3
    /// </summary>
    public IfcId RelatingBuildingElement { // WA 11 C
      get { return relatingBuildingElement; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatingBuildingElement 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcElement</returns>
    public IfcElement GetRelatingBuildingElement() {
      if (relatingBuildingElement != null) {
        return ifcDB.GetEntity(relatingBuildingElement.DbId) 
          as IfcElement;
      } else {
        return null;
      }
    }

    /// <summary>
    /// Schema-Attribute relatedOpeningElement from schema-version ifc2x3
    /// </summary>
    public IfcId RelatedOpeningElement { // WA 11 C
      get { return relatedOpeningElement; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatedOpeningElement 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcFeatureElementSubtraction</returns>
    public IfcFeatureElementSubtraction GetRelatedOpeningElement() {
      if (relatedOpeningElement != null) {
        return ifcDB.GetEntity(relatedOpeningElement.DbId) 
          as IfcFeatureElementSubtraction;
      } else {
        return null;
      }
    }



    /* ===================================================== */
    /// <inheritdoc />
    public override void Prepare(IfcPrepareStruct ps) { // WA 8
      // Element in der AttachedOpenings ablegen
      if (relatingBuildingElement != null) {
        var buildingElement 
          = ifcDB.GetEntity(relatingBuildingElement.DbId);
        // The opening is attached to the building element even when the opening reference is null;
        // only the element reference is checked.
        buildingElement.AddToAttachedOpenings(relatedOpeningElement);
      }
    }

    /// <inheritdoc />
    public override void ReadStep(IfcReadStruct rs) // WA 9
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // The building element comes first and always ends with a comma.
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 5
                    ref relatingBuildingElement);
      // The opening reference is last and ends the record at the outer level.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 6
                    ref relatedOpeningElement);
    }

  } // EndClass
} // EndNamespace
