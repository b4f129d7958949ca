using System;
using System.Linq;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  /// <remarks>
  ///    The IfcReinforcementDefinitionProperties can be applied to the various instances of IfcReinforcingElement.
  ///    Typically the application would be 1. for a list of specific instances of the IfcReinforcingBar when the
  ///    IfcPropertySet is actually referring to a list of specific IfcReinforcingBar entities and would
  ///    2. for a list of generically described IfcReinforcingBar entities when  the IfcPropertySet would be
  ///    attached to a define type of IfcReinforcingBar.
  ///
  ///    For all different types of reinforcement sections that are provided for a two dimensional spanning
  ///    reinforcement structures, a list of reinforcement default sections, which are used in a way,
  ///    called layer by layer. That means a base section is set over a bunch of spanning reinforcements
  ///    first, the next set on top of the first, and so on. Starting layers might be defined
  ///    either for the base part, head part or both.
  /// </remarks>
  public class IfcReinforcementDefinitionProperties : IfcPropertySetDefinition
  {

    // Instance variables (order equals exchange structure)
    // (EXPLICIT attributes)


    /// <summary>
    ///    Defines the custom name of the definition, for example slab_top_layer_x.
    /// </summary>
    private IfcLabel definitionType;


    /// <summary>
    ///    The section definitions defining the layering (one section each layer).
    ///    In exchange structure.
    /// </summary>
    private ListOf_IfcSectionReinforcementProperties_1_n reinforcementSectionDefinitions;




    /// <summary>
    ///    DEBUG support: Write contents (instance variables) to stdout.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Base output comes first at a raised nesting level so the closing parenthesis is printed
      // only once, at the end.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugType(definitionType, ref ds.firstAttrib);
      bool first = true;
      if (DebugListOpen(reinforcementSectionDefinitions, ref ds.firstAttrib))
      {
        // Section definitions are printed as ids of separate records, in list order, one per
        // layer.
        foreach (IfcId rsdID in reinforcementSectionDefinitions) { DebugIfcId(rsdID, ref first); }
        Console.Write(")");
      }

      //  End debug output
      if (ds.nesting == 0) { Console.WriteLine(")"); }      // end of last attribute
    }

    /// <summary>
    ///    DEBUG support: Get entity type as string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCREINFORCEMENTDEFINITIONPROPERTIES";
    }




    /// <summary>
    ///    Defines the custom name of the definition, for example slab_top_layer_x.
    /// </summary>
    public IfcLabel DefinitionType
    {
      get { return definitionType; }
    }

    /// <summary>
    ///    The section definitions defining the layering (one section each layer).
    /// </summary>
    public ListOf_IfcSectionReinforcementProperties_1_n ReinforcementSectionDefinitions
    {
      get { return reinforcementSectionDefinitions; }
    }



    // Operations

    /// <summary>
    ///    Read from STEP exchange structure.
    ///    The tokenizer is on entity entry i.e. the next token is the first attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // Inherited property set attributes come before DefinitionType in the record.
      rs.reader.nesting++;
      base.ReadStep(rs);                // Read and apply superclass attributes
      rs.reader.nesting--;

      RStepDelimiter del = RStepDelimiter.Komma;
      string next;

      // Defines the custom name of the definition, for example slab_top_layer_x.
      // Data type : IfcLabel
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out next))
      {
        definitionType = new IfcLabel(next);
      }

      // The section list is the last attribute; the delimiter changes before the list so its
      // ReadListEnd can take the record's closing parenthesis.
      if (rs.reader.nesting == 0) { del = RStepDelimiter.KommaParen; }

      // The section definitions defining the layering (one section each layer).
      // In exchange structure.
      // Data type : 1..n.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
      {
        // Allocate containers
        this.reinforcementSectionDefinitions = new ListOf_IfcSectionReinforcementProperties_1_n();

        // Read elements / attributes of set / list
        bool empty = false;
        // The loop stops when ReadIfcId sets empty; elements use KommaParen so the last element
        // may be followed by the list's closing parenthesis.
        while (!empty)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ID, ref empty))
          {
            this.reinforcementSectionDefinitions.Add(ID);
          }
        }
        rs.reader.ReadListEnd(del);
      }

    }


    /// <summary>
    ///    TransferData (hook in your output format here)
    ///    Used for export in different formats.
    /// </summary>
    public override void TransferData(IfcTransfer ts)
    {
      // The transfer options can turn off all property definitions; when they do, this entity and
      // its base part are skipped.
      if (!ts.TransferPropertyDefinition()) { return; }        // ignore this entity via options
      // Only the outermost call opens the definition, using Name; this is where Name.Val is read.
      if ((ts.nesting == 0) && !ts.PropertyDefinitionBegin(this.TypeString(), this.Name.Val)) { return; }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;

      this.TypeTransferData(ts, definitionType, "DefinitionType");

      if (reinforcementSectionDefinitions != null)
      {
        // While nestingProperty is 0, each referenced section is transferred as a property of this
        // definition. Setting it back to -1 afterwards ends that state.
        ts.nestingProperty = 0;
        // Ids that do not resolve to an entity are skipped through the null-conditional call and
        // do not stop the export.
        foreach (IfcId ID in this.ReinforcementSectionDefinitions) { this.ifcDB.GetEntity(ID.DbId)?.TransferData(ts); }
        ts.nestingProperty = -1;
      }

      if (ts.nesting == 0)
      {
        // The definition is closed only at the outermost level, to match PropertyDefinitionBegin.
        ts.PropertyDefinitionEnd();
      }
    }
  }
}
