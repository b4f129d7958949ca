using System;
using System.Linq;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  /// <remarks>
  ///    IfcReinforcingElement represents a type of reinforcement that cannot be modeled and
  ///    recognized with traditional reinforcement bars. Reinforcing bars are modeled separately, and
  ///    are contained by a IfcReinforcingElement.
  /// </remarks>
  public class IfcReinforcingElement : IfcBuildingElementComponent
  {

    // Instance variables (order equals exchange structure)
    // (EXPLICIT attributes)


    /// <summary>
    ///    Steel grade string. This is a string to be free style, allowing arbitrary specification to define
    ///    the steel grade and the associated strength or material properties. In exchange structure.
    /// </summary>
    private IfcLabel steelGrade;




    /// <summary>
    ///    DEBUG support: Write contents (instance variables) to stdout.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // SteelGrade is the last attribute of this class and follows all superclass attributes.
      DebugType(steelGrade, ref ds.firstAttrib);

      //  End debug output
      if (ds.nesting == 0) { Console.WriteLine(" ... "); }      // end of last attribute
    }

    /// <summary>
    ///    DEBUG support: Get entity type as string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCREINFORCINGELEMENT";
    }




    /// <summary>
    ///    Steel grade string. This is a string to be free style, allowing arbitrary specification to define
    ///    the steel grade and the associated strength or material properties. In exchange structure.
    /// </summary>
    public IfcLabel SteelGrade
    {
      get { return steelGrade; }
    }



    // Operations

    /// <summary>
    ///    Read from STEP exchange structure.
    ///    The tokenizer is on entity entry i.e. the next token is the first attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // Superclass attributes come first in the record, so they are read before SteelGrade.
      rs.reader.nesting++;
      base.ReadStep(rs);                // Read and apply superclass attributes
      rs.reader.nesting--;

      RStepDelimiter del = RStepDelimiter.Komma;
      // The delimiter is set right away because SteelGrade is this class's only and last
      // attribute; subclasses call at a raised nesting level and so keep Komma.
      if (rs.reader.nesting == 0) { del = RStepDelimiter.KommaParen; }
      string next;

      // Steel grade string. This is a string to be free style, allowing arbitrary specification to define
      // the steel grade and the associated strength or material properties. In exchange structure.
      // Data type : IfcLabel
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out next))
      {
        steelGrade = new IfcLabel(next);
      }

    }


    /// <summary>
    ///    TransferData (hook in your output format here)
    ///    Used for export in different formats.
    /// </summary>
    public override void TransferData(IfcTransfer ts)
    {
      // Called at the outer level, this method does nothing, so the attributes are transferred
      // only through a subclass that has already opened the entity.
      if (ts.nesting == 0) { return; }        // ignore this entity via options
      base.TransferData(ts);

      // A subclass calls this base method at a raised nesting level, so SteelGrade is written
      // before the subclass's own attributes.
      this.TypeTransferData(ts, steelGrade, "SteelGrade");
    }
  }
}
