using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelReferencedInSpatialStructure entity.
  /// Is:   -> IfcRelConnects
  /// Att:  SET [1:?] OF IfcId relatedElements 
  ///       IfcId relatingStructure 
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelReferencedInSpatialStructure : IfcRelConnects { // WA 3

    // Attributes known from IFC-File
    private SetOf_IfcProduct_1_n relatedElements; // WA 5
    private IfcId relatingStructure; // WA 6
    
    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Only the outermost call, back at nesting zero, closes the line.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // List items use their own separator flag, independent of the attribute flag.
      bool firstDebug = true;
      if (DebugListOpen(RelatedElements, ref ds.firstAttrib)) {
        foreach (IfcId relatedElements in RelatedElements) {
          DebugIfcId(relatedElements, ref firstDebug);
        }
        Console.Write(")");
      }
      DebugIfcId(relatingStructure, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELREFERENCEDINSPATIALSTRUCTURE";
    }


    /* ===================================================== */
    // Schema-Attributes
    /// <summary>
    /// Schema-Attribute relatedElements from schema-version ifc2x3
    /// </summary>
    public SetOf_IfcProduct_1_n RelatedElements { // WA 11 C
      get { return relatedElements; }
    }

    /// <summary>
    /// Schema-Attribute relatingStructure from schema-version ifc2x3
    /// </summary>
    public IfcId RelatingStructure { // WA 11 C
      get { return relatingStructure; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatingStructure 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcSpatialStructureElement</returns>
    public IfcSpatialStructureElement GetRelatingStructure() {
      if (relatingStructure != null) {
        return ifcDB.GetEntity(relatingStructure.DbId) 
          as IfcSpatialStructureElement;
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
      // The element list is followed by the structure reference, so its end is read with a comma.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) {
        relatedElements = new SetOf_IfcProduct_1_n();
        var listIsClosed = false;
        // Read items until the list closes; a read that yields nothing adds nothing.
        while (!listIsClosed) {
          IfcId tempIfcId;
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, 	
                        out tempIfcId, ref listIsClosed)) {
            relatedElements.Add(tempIfcId);
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
      // The structure reference is last and ends the record at the outer level.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 6
                    ref relatingStructure);
    }

  } // EndClass
} // EndNamespace
