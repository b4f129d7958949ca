using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelInteractionRequirements entity.
  /// Is:   -> IfcRelConnects
  /// Att:  IfcCountMeasure dailyInteraction 
  ///       IfcNormalisedRatioMeasure importanceRating 
  ///       IfcId locationOfInteraction 
  ///       IfcId relatedSpaceProgram 
  ///       IfcId relatingSpaceProgram 
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelInteractionRequirements : IfcRelConnects { // WA 3

    // Attributes known from IFC-File
    private IfcCountMeasure dailyInteraction; // WA 5
    private IfcNormalisedRatioMeasure importanceRating; // WA 6
    private IfcId locationOfInteraction; // WA 7
    private IfcId relatedSpaceProgram; // WA 8
    private IfcId relatingSpaceProgram; // WA 9
    
    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Only the outermost call, back at nesting zero, closes the printed record.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // Measures print through IfcType, references through DebugIfcId, in the order they are read.
      IfcType.DebugType(dailyInteraction, ref ds.firstAttrib);
      IfcType.DebugType(importanceRating, ref ds.firstAttrib);
      DebugIfcId(locationOfInteraction, ref ds.firstAttrib);
      DebugIfcId(relatedSpaceProgram, ref ds.firstAttrib);
      DebugIfcId(relatingSpaceProgram, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELINTERACTIONREQUIREMENTS";
    }


    /* ===================================================== */
    // Schema-Attributes
    /// <summary>
    /// Schema-Attribute dailyInteraction from schema-version ifc2x3
    /// </summary>
    public IfcCountMeasure DailyInteraction { // WA 11 B
      get { return dailyInteraction; }
    }

    /// <summary>
    /// Schema-Attribute importanceRating from schema-version ifc2x3
    /// </summary>
    public IfcNormalisedRatioMeasure ImportanceRating { // WA 11 B
      get { return importanceRating; }
    }

    /// <summary>
    /// Schema-Attribute locationOfInteraction from schema-version ifc2x3
    /// </summary>
    public IfcId LocationOfInteraction { // WA 11 C
      get { return locationOfInteraction; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute locationOfInteraction 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcSpatialStructureElement</returns>
    public IfcSpatialStructureElement GetLocationOfInteraction() {
      if (locationOfInteraction != null) {
        return ifcDB.GetEntity(locationOfInteraction.DbId) 
          as IfcSpatialStructureElement;
      } else {
        return null;
      }
    }

    /// <summary>
    /// Schema-Attribute relatedSpaceProgram from schema-version ifc2x3
    /// </summary>
    public IfcId RelatedSpaceProgram { // WA 11 C
      get { return relatedSpaceProgram; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatedSpaceProgram 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcSpaceProgram</returns>
    public IfcSpaceProgram GetRelatedSpaceProgram() {
      if (relatedSpaceProgram != null) {
        return ifcDB.GetEntity(relatedSpaceProgram.DbId) 
          as IfcSpaceProgram;
      } else {
        return null;
      }
    }

    /// <summary>
    /// Schema-Attribute relatingSpaceProgram from schema-version ifc2x3
    /// </summary>
    public IfcId RelatingSpaceProgram { // WA 11 C
      get { return relatingSpaceProgram; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatingSpaceProgram 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcSpaceProgram</returns>
    public IfcSpaceProgram GetRelatingSpaceProgram() {
      if (relatingSpaceProgram != null) {
        return ifcDB.GetEntity(relatingSpaceProgram.DbId) 
          as IfcSpaceProgram;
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
      string tempString;
      // Optional measure; when absent the field stays null.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, 	// 5
                                   out tempString)) {
        // The raw attribute text is handed to the measure type unchanged.
        dailyInteraction = new IfcCountMeasure(tempString);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, 	// 6
                                   out tempString)) {
        importanceRating = new IfcNormalisedRatioMeasure(tempString);
      }
      // The location is optional and is left unset when the file omits it.
      ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, 				// 7
                    ref locationOfInteraction);
      // Both space program references are required; the relating one comes last.
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 8
                    ref relatedSpaceProgram);
      // Set just before the last attribute, so the earlier ones always end with a comma.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 9
                    ref relatingSpaceProgram);
    }

  } // EndClass
} // EndNamespace
