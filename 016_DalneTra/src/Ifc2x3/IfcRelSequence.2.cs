using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelSequence entity.
  /// Is:   -> IfcRelConnects
  /// Att:  IfcId relatingProcess 
  ///       IfcId relatedProcess 
  ///       IfcTimeMeasure timeLag 
  ///       IfcSequenceEnum sequenceType 
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelSequence : IfcRelConnects { // WA 3

    // Attributes known from IFC-File
    private IfcId relatingProcess; // WA 5
    private IfcId relatedProcess; // WA 6
    private IfcTimeMeasure timeLag; // WA 7
    private IfcSequenceEnum sequenceType; // WA 8
    
    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Only the outermost call, back at nesting zero, writes the closing parenthesis.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingProcess, ref ds.firstAttrib);
      DebugIfcId(relatedProcess, ref ds.firstAttrib);
      IfcType.DebugType(timeLag, ref ds.firstAttrib);
      // The enum prints under its member name ("G" format).
      DebugEnum(sequenceType.ToString("G"),
                ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELSEQUENCE";
    }


    /* ===================================================== */
    // Schema-Attributes
    /// <summary>
    /// Schema-Attribute relatingProcess from schema-version ifc2x3
    /// </summary>
    public IfcId RelatingProcess { // WA 11 C
      get { return relatingProcess; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatingProcess 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcProcess</returns>
    public IfcProcess GetRelatingProcess() {
      if (relatingProcess != null) {
        return ifcDB.GetEntity(relatingProcess.DbId) 
          as IfcProcess;
      } else {
        return null;
      }
    }

    /// <summary>
    /// Schema-Attribute relatedProcess from schema-version ifc2x3
    /// </summary>
    public IfcId RelatedProcess { // WA 11 C
      get { return relatedProcess; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatedProcess 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcProcess</returns>
    public IfcProcess GetRelatedProcess() {
      if (relatedProcess != null) {
        return ifcDB.GetEntity(relatedProcess.DbId) 
          as IfcProcess;
      } else {
        return null;
      }
    }

    /// <summary>
    /// Schema-Attribute timeLag from schema-version ifc2x3
    /// </summary>
    public IfcTimeMeasure TimeLag { // WA 11 B
      get { return timeLag; }
    }

    /// <summary>
    /// Schema-Attribute sequenceType from schema-version ifc2x3
    /// </summary>
    public IfcSequenceEnum SequenceType { // WA 11 E
      get { return sequenceType; }
    }



    /* ===================================================== */
    /// <inheritdoc />
    public override void ReadStep(IfcReadStruct rs) // WA 9
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 5
                    ref relatingProcess);
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 6
                    ref relatedProcess);
      string tempString;
      // Time lag is required; if the reader returns nothing, the field stays unset.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, 	// 7
                                   out tempString)) {
        timeLag = new IfcTimeMeasure(tempString);
      }
      // The enum is the last attribute, so at the outer level it ends with the closing
      // parenthesis.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter,
                                 out tempString)) {
        // An unparsable enum text leaves sequenceType at the enum's default value without raising
        // an error.
        Enum.TryParse(tempString, out sequenceType);
      }
    }

  } // EndClass
} // EndNamespace
