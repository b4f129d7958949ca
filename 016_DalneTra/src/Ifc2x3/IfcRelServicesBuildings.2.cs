using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelServicesBuildings entity.
  /// Is:   -> IfcRelConnects
  /// Att:  IfcId relatingSystem 
  ///       SET [1:?] OF IfcId relatedBuildings 
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelServicesBuildings : IfcRelConnects { // WA 3

    // Attributes known from IFC-File
    private IfcId relatingSystem; // WA 5
    private SetOf_IfcSpatialStructureElement_1_n relatedBuildings; // WA 6
    
    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // The system prints before the building list, in file order.
      DebugIfcId(relatingSystem, ref ds.firstAttrib);
      // List items use their own separator flag.
      bool firstDebug = true;
      if (DebugListOpen(RelatedBuildings, ref ds.firstAttrib)) {
        foreach (IfcId relatedBuildings in RelatedBuildings) {
          DebugIfcId(relatedBuildings, ref firstDebug);
        }
        Console.Write(")");
      }
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELSERVICESBUILDINGS";
    }


    /* ===================================================== */
    // Schema-Attributes
    /// <summary>
    /// Schema-Attribute relatingSystem from schema-version ifc2x3
    /// </summary>
    public IfcId RelatingSystem { // WA 11 C
      get { return relatingSystem; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatingSystem 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcSystem</returns>
    public IfcSystem GetRelatingSystem() {
      if (relatingSystem != null) {
        return ifcDB.GetEntity(relatingSystem.DbId) 
          as IfcSystem;
      } else {
        return null;
      }
    }

    /// <summary>
    /// Schema-Attribute relatedBuildings from schema-version ifc2x3
    /// </summary>
    public SetOf_IfcSpatialStructureElement_1_n RelatedBuildings { // WA 11 C
      get { return relatedBuildings; }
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
                    ref relatingSystem);
      // The building list is last, so at the outer level its end closes the record.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) {
        relatedBuildings = new SetOf_IfcSpatialStructureElement_1_n();
        var listIsClosed = false;
        // Items are read until the reader reports the list closed; a read that yields nothing adds
        // nothing.
        while (!listIsClosed) {
          IfcId tempIfcId;
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, 	
                        out tempIfcId, ref listIsClosed)) {
            relatedBuildings.Add(tempIfcId);
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
    }

  } // EndClass
} // EndNamespace
