/*
 * Associates a list of distribution control element ids with one flow element id, read after the
 * base attributes in that order: the list, then the id. DoDebug prints them in the same order, and
 * GetRelatingFlowElement resolves the flow element id through ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  public class IfcRelFlowControlElements : IfcRelConnects
  {
    SetOf_IfcDistributionControlElement_1_n relatedControlElements;
    IfcId relatingFlowElement;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // firstExplicit separates the items inside the list, while ds.firstAttrib separates this
      // attribute from those the base has already written.
      bool firstExplicit = true;
      if (DebugListOpen(RelatedControlElements, ref ds.firstAttrib))
      {
        foreach (IfcId id in RelatedControlElements)
          DebugIfcId(id, ref firstExplicit);
        Console.Write(")");
      }
      DebugIfcId(relatingFlowElement, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCRELFLOWCONTROLELEMENTS";
    }

    public SetOf_IfcDistributionControlElement_1_n RelatedControlElements
    {
      get
      {
        return relatedControlElements;
      }
    }

    public IfcId RelatingFlowElement
    {
      get
      {
        return relatingFlowElement;
      }
    }

    public IfcDistributionFlowElement GetRelatingFlowElement()
    {
      if (relatingFlowElement != null)
        return (ifcDB.GetEntity(relatingFlowElement.DbId) as IfcDistributionFlowElement);
      return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      // The list is never the record's last attribute here, so its end uses the plain comma. If
      // ReadListBegin fails, relatedControlElements stays null.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
      {
        relatedControlElements = new SetOf_IfcDistributionControlElement_1_n();
        bool last = false;
        while (!last)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId value, ref last))
            RelatedControlElements.Add(value);
        }
        rs.reader.ReadListEnd(delim);
      }

      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      // At nesting 0 this id is the final attribute and may end on the closing paren.
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingFlowElement);
    }

  }
}
