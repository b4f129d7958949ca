/*
 * Reads an IFC4 texture coordinate holding one required list of surface texture references, kept
 * as ids rather than as resolved entities. Because the list is the only attribute, the delimiter
 * is chosen before the list begins. A subclass calling this with nesting raised gets a plain comma
 * after the list, while the outermost reader gets KommaParen.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  // ENTITY IfcTextureCoordinate
  public class IfcTextureCoordinate : IfcPresentationItem
  {
    // Attributes
    private ListOf_IfcSurfaceTexture_1_n maps;


    // print all entity details
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      bool printComma = true;
      if (IfcEntity.DebugListOpen(Maps, ref ds.firstAttrib))
      {
        foreach (IfcId item in Maps) { DebugIfcId(item, ref printComma); }
        Console.Write(")");
      }

      if (ds.nesting == 0) { Console.WriteLine(" ... "); }; // last entry
    }

    // level in entity hierarchy
    public override string TypeString()
    {
      return "IFCTEXTURECOORDINATE";
    }

    // Attribute getters
    public ListOf_IfcSurfaceTexture_1_n Maps { get { return maps; } }


    // read all attributes from step file
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs); // read attributes of base entity
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
      {
        maps = new ListOf_IfcSurfaceTexture_1_n();
        bool done = false;
        while (!done)
        {
          // Each id is read with KommaParen because any element may precede the list's closing
          // parenthesis; ReadIfcId sets done to end the loop.
          if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId eMap, ref done))
          {
            maps.Add(eMap);
          }
        }
        rs.reader.ReadListEnd(delim);
      }
    }
  }
}
