using System;
using System.Linq;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
  /// <remarks>
  ///    The aggregation relationship allows for connecting an instance of the general IfcObject to a
  ///    collection of instances of IfcObjects. This collection establishes an assembly or part explosion
  ///    of an object as a whole, referred to as the relating object, into its parts, referred to as the related
  ///    objects.
  ///  
  ///    Note that when the related object is of type IfcObjectDefinition, then its placement relative
  ///    to that of the relating object is determined by the objects local placement. When the related object is not
  ///    of type IfcObjectDefinition, it inherits its placement from the relating object.
  ///
  ///    HISTORY : IfcRelAggregates is new in IFC2x Edition 2.
  ///
  ///    Relationship :
  ///    --------------
  ///     A whole system consists of a combination of the system's parts.
  /// </remarks>
  public class IfcRelAggregates : IfcRelDecomposes
  {

    // Instance variables (order equals exchange structure)
    // (EXPLICIT attributes)




    /// <summary>
    ///    DEBUG support: Write contents (instance variables) to stdout.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // This class adds no attributes; the relating and related objects are printed by the base
      // class.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      //  End debug output
      if (ds.nesting == 0) { Console.WriteLine(")"); }      // end of last attribute
    }

    /// <summary>
    ///    DEBUG support: Get entity type as string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCRELAGGREGATES";
    }





    // Operations

    /// <summary>
    ///    Read from STEP exchange structure.
    ///    The tokenizer is on entity entry i.e. the next token is the first attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // Nesting is not raised here, so the base class reads the whole record, including its
      // closing parenthesis.
      base.ReadStep(rs);
    }

  }
}
