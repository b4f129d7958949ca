using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelDefinesByProperties entity.
  /// Is:   -> IfcRelDefines
  /// Att:  IfcId relatingPropertyDefinition 
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelDefinesByProperties : IfcRelDefines { // WA 3

    // Attributes known from IFC-File
    private IfcId relatingPropertyDefinition; // WA 5
    
    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Raise nesting so the base prints its attributes without closing the line; only the
      // outermost call, back at zero, writes the closing parenthesis.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // Printed after the inherited attributes, matching the attribute order in the file.
      DebugIfcId(relatingPropertyDefinition, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELDEFINESBYPROPERTIES";
    }


    /* ===================================================== */
    // Schema-Attributes
    /// <summary>
    /// Schema-Attribute relatingPropertyDefinition from schema-version ifc2x3
    /// </summary>
    public IfcId RelatingPropertyDefinition { // WA 11 C
      get { return relatingPropertyDefinition; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatingPropertyDefinition 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcPropertySetDefinition</returns>
    public IfcPropertySetDefinition GetRelatingPropertyDefinition() {
      // An unset reference yields null rather than a lookup.
      if (relatingPropertyDefinition != null) {
        // Returns null when the referenced entity is not a property set definition.
        return ifcDB.GetEntity(relatingPropertyDefinition.DbId)
          as IfcPropertySetDefinition;
      } else {
        return null;
      }
    }



    /* ===================================================== */
    /// <inheritdoc />
    public override void Prepare(IfcPrepareStruct ps) { // WA 8
      // PropertySetDef in der AttachedList der PropertySets ablegen
      if (RelatedObjects != null && relatingPropertyDefinition != null) {
        // Ein RelatedObject in die Liste der Properties eintragen
        foreach (IfcId relatedObject in RelatedObjects) {
          // Each related object is looked up by its database id and gets the same property set
          // definition attached; a list with several objects attaches it to every one.
          var prodObj = ifcDB.GetEntity(relatedObject.DbId);
          prodObj.AddToAttachedPropertySetDefinitions(relatingPropertyDefinition);
        }
      }
    }

    /// <inheritdoc />
    public override void ReadStep(IfcReadStruct rs) // WA 9
    {
      // Raising nesting tells the base reader that more attributes follow, so it leaves the
      // closing parenthesis for this class.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // Only the outermost class reads the last attribute with the closing parenthesis; a subclass
      // calling in here keeps nesting above zero and reads a plain comma.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 5
                    ref relatingPropertyDefinition);
    }

  } // EndClass
} // EndNamespace
