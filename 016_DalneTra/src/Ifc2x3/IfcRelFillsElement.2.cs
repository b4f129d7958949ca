using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelFillsElement entity.
  /// Is:   -> IfcRelConnects
  /// Att:  IfcId relatingOpeningElement 
  ///       IfcId relatedBuildingElement 
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelFillsElement : IfcRelConnects { // WA 3

    // Attributes known from IFC-File
    private IfcId relatingOpeningElement; // WA 5
    private IfcId relatedBuildingElement; // WA 6
    
    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Only the outermost call, back at nesting zero, ends the printed line.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // Opening first, then the filling element, in file order.
      DebugIfcId(relatingOpeningElement, ref ds.firstAttrib);
      DebugIfcId(relatedBuildingElement, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELFILLSELEMENT";
    }


    /* ===================================================== */
    // Schema-Attributes
    /// <summary>
    /// Schema-Attribute relatingOpeningElement from schema-version ifc2x3
    /// </summary>
    public IfcId RelatingOpeningElement { // WA 11 C
      get { return relatingOpeningElement; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatingOpeningElement 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcOpeningElement</returns>
    public IfcOpeningElement GetRelatingOpeningElement() {
      if (relatingOpeningElement != null) {
        return ifcDB.GetEntity(relatingOpeningElement.DbId) 
          as IfcOpeningElement;
      } else {
        return null;
      }
    }

    /// <summary>
    /// Schema-Attribute relatedBuildingElement from schema-version ifc2x3
    /// </summary>
    public IfcId RelatedBuildingElement { // WA 11 C
      get { return relatedBuildingElement; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatedBuildingElement 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcElement</returns>
    public IfcElement GetRelatedBuildingElement() {
      if (relatedBuildingElement != null) {
        return ifcDB.GetEntity(relatedBuildingElement.DbId) 
          as IfcElement;
      } else {
        return null;
      }
    }



    /* ===================================================== */
    /// <inheritdoc />
    public override void Prepare(IfcPrepareStruct ps) { // WA 8
      // RelatedBuildingElement in der AttachedFillings 
      if (relatingOpeningElement != null) {
        // Fillings are attached to the opening, so the opening must already be in the database
        // when Prepare runs.
        var openingElement 
          = ifcDB.GetEntity(relatingOpeningElement.DbId);
        // The building element is added even if its reference is null; only the opening reference
        // is checked.
        openingElement.AddToAttachedFillings(relatedBuildingElement);
      }
    }

    /// <inheritdoc />
    public override void ReadStep(IfcReadStruct rs) // WA 9
    {
      // Nesting is raised while the base reads so its last attribute is read with a plain comma.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // The opening comes first and always ends with a comma, since another attribute follows.
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 5
                    ref relatingOpeningElement);
      // The switch to the closing parenthesis is made only before the last attribute, and only at
      // the outer level.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 6
                    ref relatedBuildingElement);
    }

  } // EndClass
} // EndNamespace
