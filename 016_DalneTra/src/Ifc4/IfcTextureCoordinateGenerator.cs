/*
 * Reads an IFC4 texture coordinate generator: the inherited maps list, then a required mode label
 * and an optional list of real parameters. For example, reading a generator starts at nesting 0
 * and raises it to 1 for IfcTextureCoordinate, which therefore closes maps with a comma. Back at
 * 0, this class reads the mode with a comma and the parameter list with KommaParen.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  // ENTITY IfcTextureCoordinateGenerator
  public class IfcTextureCoordinateGenerator : IfcTextureCoordinate
  {
    // Attributes
    private IfcLabel mode;
    private ListOf_IfcReal_1_n parameter; // optional


    // print all entity details
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      IfcType.DebugType(mode, ref ds.firstAttrib);
      bool printComma = true;
      if (IfcEntity.DebugListOpen(Parameter, ref ds.firstAttrib))
      {
        foreach (IfcReal item in Parameter) { IfcType.DebugType(item, ref printComma); }
        Console.Write(")");
      }

      if (ds.nesting == 0) { Console.WriteLine(")"); }; // last entry
    }

    // level in entity hierarchy
    public override string TypeString()
    {
      return "IFCTEXTURECOORDINATEGENERATOR";
    }

    // Attribute getters
    public IfcLabel Mode { get { return mode; } }
    public ListOf_IfcReal_1_n Parameter { get { return parameter; } }


    // read all attributes from step file
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs); // read attributes of base entity
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var eMode)) { mode = new IfcLabel(eMode); }
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
      // An absent optional list leaves parameter null, and DoDebug passes that same property to
      // DebugListOpen.
      if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
      {
        parameter = new ListOf_IfcReal_1_n();
        bool done = false;
        while (!done)
        {
          // Elements use KommaParen so the last real can be followed by the list's closing
          // parenthesis; ReadAttrib sets done to finish the loop.
          if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var eParameter, ref done))
          {
            parameter.Add(new IfcReal(eParameter));
          }
        }
        rs.reader.ReadListEnd(delim);
      }
    }
  }
}
