/*
 * Adds a cost-type label and an optional condition text to IfcAppliedValue. They are read after
 * the base attributes, with the nesting counter raised around the base call, and printed after the
 * base debug output, which ends the line only at nesting 0.
 */
using System;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCostValue
  public class IfcCostValue : IfcAppliedValue
  {
    private IfcLabel costType;

    private IfcText condition;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      Core.IfcType.DebugType(costType, ref ds.firstAttrib);
      Core.IfcType.DebugType(condition, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCOSTVALUE";
    }

    // --------------------------------
    // PROPERTIES  
    public IfcLabel CostType
    {
      get
      {
        return this.costType;
      }
    }

    public IfcText Condition
    {
      get
      {
        return this.condition;
      }
    }
    
    public override void ReadStep(Core.IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.costType = new IfcLabel(label);
        }
      }
      // condition is last, so when this class is read directly (nesting 0) it takes KommaParen,
      // while the required costType before it always uses Komma.
      if (rs.reader.nesting == 0)
      {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      {
        // When the reader returns false, condition is left unassigned.
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out string label) == true)
        {
          this.condition = new IfcText(label);
        }
      }
    }

    public IfcCostValue()
    {
    }
  } // CLASS
} // NAMESPACE
