using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelSpaceBoundary entity.
  /// Is:   -> IfcRelConnects
  /// Att:  IfcId relatingSpace 
  ///       IfcId relatedBuildingElement 
  ///       IfcId connectionGeometry 
  ///       IfcPhysicalOrVirtualEnum physicalOrVirtualBoundary 
  ///       IfcInternalOrExternalEnum internalOrExternalBoundary 
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelSpaceBoundary : IfcRelConnects { // WA 3

    // Attributes known from IFC-File
    private IfcId relatingSpace; // WA 5
    private IfcId relatedBuildingElement; // WA 6
    private IfcId connectionGeometry; // WA 7
    private IfcPhysicalOrVirtualEnum physicalOrVirtualBoundary; // WA 8
    private IfcInternalOrExternalEnum internalOrExternalBoundary; // WA 9
    
    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Only the outermost call, back at nesting zero, closes the line.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingSpace, ref ds.firstAttrib);
      DebugIfcId(relatedBuildingElement, ref ds.firstAttrib);
      DebugIfcId(connectionGeometry, ref ds.firstAttrib);
      // Both enums print under their member names in file order.
      DebugEnum(physicalOrVirtualBoundary.ToString("G"),
                ref ds.firstAttrib);
      DebugEnum(internalOrExternalBoundary.ToString("G"),
                ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELSPACEBOUNDARY";
    }


    /* ===================================================== */
    // Schema-Attributes
    /// <summary>
    /// Schema-Attribute relatingSpace from schema-version ifc2x3
    /// </summary>
    public IfcId RelatingSpace { // WA 11 C
      get { return relatingSpace; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatingSpace 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcSpace</returns>
    public IfcSpace GetRelatingSpace() {
      if (relatingSpace != null) {
        return ifcDB.GetEntity(relatingSpace.DbId) 
          as IfcSpace;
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

    /// <summary>
    /// Schema-Attribute connectionGeometry from schema-version ifc2x3
    /// </summary>
    public IfcId ConnectionGeometry { // WA 11 C
      get { return connectionGeometry; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute connectionGeometry 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcConnectionGeometry</returns>
    public IfcConnectionGeometry GetConnectionGeometry() {
      if (connectionGeometry != null) {
        return ifcDB.GetEntity(connectionGeometry.DbId) 
          as IfcConnectionGeometry;
      } else {
        return null;
      }
    }

    /// <summary>
    /// Schema-Attribute physicalOrVirtualBoundary from schema-version ifc2x3
    /// </summary>
    public IfcPhysicalOrVirtualEnum PhysicalOrVirtualBoundary { // WA 11 E
      get { return physicalOrVirtualBoundary; }
    }

    /// <summary>
    /// Schema-Attribute internalOrExternalBoundary from schema-version ifc2x3
    /// </summary>
    public IfcInternalOrExternalEnum InternalOrExternalBoundary { // WA 11 E
      get { return internalOrExternalBoundary; }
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
                    ref relatingSpace);
      // The building element and the connection geometry are optional and stay null when omitted.
      ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, 				// 6
                    ref relatedBuildingElement);
      ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, 				// 7
                    ref connectionGeometry);
      string tempString;
      // Both boundary enums are required; the second is the last attribute.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter,
                                 out tempString)) {
        // An unparsable value leaves the field at its default value without raising an error.
        Enum.TryParse(tempString, out physicalOrVirtualBoundary);
      }
      // Switch only before the final enum, so it alone closes the record at the outer level.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter,
                                 out tempString)) {
        Enum.TryParse(tempString, out internalOrExternalBoundary);
      }
    }

  } // EndClass
} // EndNamespace
