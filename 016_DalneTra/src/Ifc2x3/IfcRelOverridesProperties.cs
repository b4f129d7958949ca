/*
 * Adds a list of overriding property ids after the property definition id read by the base, and
 * prints them in that order. The list is the last attribute, so at nesting 0 its end may close the
 * record.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelOverridesProperties : IfcRelDefinesByProperties
  {
    SetOf_IfcProperty_1_n overridingProperties;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      bool firstItem = true;
      // firstItem separates the list's items, while ds.firstAttrib places the list after the
      // attributes the base already wrote.
      if (DebugListOpen(OverridingProperties, ref ds.firstAttrib))
      {
        foreach (IfcId id in OverridingProperties)
          DebugIfcId(id, ref firstItem);
        Console.Write(")");
      }
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCRELOVERRIDESPROPERTIES";
    }

    public SetOf_IfcProperty_1_n OverridingProperties
    {
      get
      {
        return overridingProperties;
      }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      // Items are collected until ReadIfcId sets last, and an item that yields no id is not added.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
      {
        overridingProperties = new SetOf_IfcProperty_1_n();
        bool last = false;
        while (!last)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId value, ref last))
            OverridingProperties.Add(value);
        }
        rs.reader.ReadListEnd(delim);
      }
    }

  }
}
