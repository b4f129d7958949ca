using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
  /// <summary>
  /// Implementation of the IfcRelFlowControlElements entity.
  /// Is:   -> IfcRelConnects
  /// Att:  SET [1:?] OF IfcId relatedControlElements 
  ///       IfcId relatingFlowElement 
  /// Inv:  
  /// Drv:  
  /// Set:  
  /// </summary>
  public class IfcRelFlowControlElements : IfcRelConnects { // WA 3

    // Attributes known from IFC-File
    private SetOf_IfcDistributionControlElement_1_n relatedControlElements; // WA 5
    private IfcId relatingFlowElement; // WA 6
    
    /// <inheritdoc />
    public override void DoDebug(ref IfcEntity.DebugStruct ds) // WA 6
    {
      // Only the outermost call, back at nesting zero, writes the closing parenthesis.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // List items track their own separator flag, apart from the attribute separator.
      bool firstDebug = true;
      // DebugListOpen decides whether the list is printed; a list opened here is closed by the
      // parenthesis after the loop.
      if (DebugListOpen(RelatedControlElements, ref ds.firstAttrib)) {
        foreach (IfcId relatedControlElements in RelatedControlElements) {
          DebugIfcId(relatedControlElements, ref firstDebug);
        }
        Console.Write(")");
      }
      DebugIfcId(relatingFlowElement, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    /// <inheritdoc />
    public override string TypeString() // WA 7
    {
      return "IFCRELFLOWCONTROLELEMENTS";
    }


    /* ===================================================== */
    // Schema-Attributes
    /// <summary>
    /// Schema-Attribute relatedControlElements from schema-version ifc2x3
    /// </summary>
    public SetOf_IfcDistributionControlElement_1_n RelatedControlElements { // WA 11 C
      get { return relatedControlElements; }
    }

    /// <summary>
    /// Schema-Attribute relatingFlowElement from schema-version ifc2x3
    /// </summary>
    public IfcId RelatingFlowElement { // WA 11 C
      get { return relatingFlowElement; }
    }

    /// <summary>
    /// Schema-GetInstanceFor-Attribute relatingFlowElement 
    /// of schema-version ifc2x3.
    /// </summary>
    /// <returns>instance of type IfcDistributionFlowElement</returns>
    public IfcDistributionFlowElement GetRelatingFlowElement() {
      if (relatingFlowElement != null) {
        return ifcDB.GetEntity(relatingFlowElement.DbId) 
          as IfcDistributionFlowElement;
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
      // The list is followed by another attribute, so its end is always read with a comma.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) {
        relatedControlElements = new SetOf_IfcDistributionControlElement_1_n();
        var listIsClosed = false;
        // Items are read until the reader reports the closing parenthesis; an item that reads
        // nothing is skipped and not added.
        while (!listIsClosed) {
          IfcId tempIfcId;
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, 	
                        out tempIfcId, ref listIsClosed)) {
            relatedControlElements.Add(tempIfcId);
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
      // Only the final flow element reference may end with the closing parenthesis at the outer
      // level.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 				// 6
                    ref relatingFlowElement);
    }

  } // EndClass
} // EndNamespace
