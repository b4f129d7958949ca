/*
 * Holds a connection relationship with a set of realizing element ids and an optional label, read
 * from a STEP record after the attributes handled by the base class. ReadStep and DoDebug both
 * call the base first with nesting raised, so only the outermost class ends the record. The
 * attribute order must be the same in both methods.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelConnectsWithRealizingElements : IfcRelConnectsElements
  {
    SetOf_IfcElement_1_n realizingElements;
    IfcLabel connectionType;

    /// <summary>
    /// Writes the base attributes, then the element id list, then the label, in record order.
    /// firstItem separates the list items, while ds.firstAttrib separates attributes.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      bool firstItem = true;
      if (DebugListOpen(RealizingElements, ref ds.firstAttrib))
      {
        foreach (IfcId id in RealizingElements)
          DebugIfcId(id, ref firstItem);
        Console.Write(")");
      }
      IfcType.DebugType(connectionType, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCRELCONNECTSWITHREALIZINGELEMENTS";
    }

    public SetOf_IfcElement_1_n RealizingElements
    {
      get
      {
        return realizingElements;
      }
    }

    public IfcLabel ConnectionType
    {
      get
      {
        return connectionType;
      }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
      {
        realizingElements = new SetOf_IfcElement_1_n();
        bool last = false;
        while (!last)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId value, ref last))
            RealizingElements.Add(value);
        }
        rs.reader.ReadListEnd(delim);
      }

      // The label is this record's last attribute, so at nesting 0 it may be followed by the
      // closing paren. Inside a subclass, the plain comma keeps the record open.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string strContent))
        connectionType = new IfcLabel(strContent);
    }
  }
}
