using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelProjectsElement entity.
  /// Is:   -> IfcRelConnects
  /// Att:  IfcId relatingElement 
  ///       IfcId relatedFeatureElement 
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelProjectsElement : IfcRelConnects { // WA 3

    // Attributes known from IFC-File
    private IfcId relatingElement; // WA 5
    private IfcId relatedFeatureElement; // WA 6
    
    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Only the outermost call, back at nesting zero, closes the line.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingElement, ref ds.firstAttrib);
      DebugIfcId(relatedFeatureElement, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELPROJECTSELEMENT";
    }


    /* ===================================================== */
    // Schema-Attributes
    /// <summary>
    /// Schema-Attribute relatingElement from schema-version ifc2x3
    /// </summary>
    public IfcId RelatingElement { // WA 11 C
      get { return relatingElement; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatingElement 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcElement</returns>
    public IfcElement GetRelatingElement() {
      if (relatingElement != null) {
        return ifcDB.GetEntity(relatingElement.DbId) 
          as IfcElement;
      } else {
        return null;
      }
    }

    /// <summary>
    /// Schema-Attribute relatedFeatureElement from schema-version ifc2x3
    /// </summary>
    public IfcId RelatedFeatureElement { // WA 11 C
      get { return relatedFeatureElement; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatedFeatureElement 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcFeatureElementAddition</returns>
    public IfcFeatureElementAddition GetRelatedFeatureElement() {
      if (relatedFeatureElement != null) {
        return ifcDB.GetEntity(relatedFeatureElement.DbId) 
          as IfcFeatureElementAddition;
      } else {
        return null;
      }
    }



    /* ===================================================== */
    /// <inheritdoc />
    public override void ReadStep(IfcReadStruct rs) // WA 9
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // The relating element comes first and always ends with a comma.
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 5
                    ref relatingElement);
      // Only the feature element, read last, may end the record at the outer level.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 6
                    ref relatedFeatureElement);
    }

  } // EndClass
} // EndNamespace
