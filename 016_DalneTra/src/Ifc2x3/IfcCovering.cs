/*
 * Reads, prints and transfers a covering element that adds an optional predefined enum to
 * IfcBuildingElement. Each operation runs the base version first with the nesting counter raised,
 * then handles the enum. Only at nesting 0 does it close the STEP list, print the final
 * parenthesis, or begin and end the transferred entity.
 */
using System;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCovering
  public class IfcCovering : IfcBuildingElement
  {
    private Enums.IfcCoveringTypeEnum predefinedType;
    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      Core.IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCOVERING";
    }

    // --------------------------------
    // PROPERTIES  
    public Enums.IfcCoveringTypeEnum PredefinedType
    {
      get
      {
        return this.predefinedType;
      }
    }


    public override void ReadStep(Core.IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      // The enum is the only own attribute, so at nesting 0 it also closes the list.
      if (rs.reader.nesting == 0)
      {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      {
        // Optional here; when the reader returns false, predefinedType keeps 0, its value on
        // construction.
        if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, delimiter, out string label) == true)
        {
          Enum.TryParse(label, out this.predefinedType);
        }
      }
    }

    public override void TransferData(Core.IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        if (ts.EntityBegin(TypeString()) == false)
        {
          return;
        }
      }
      // base first
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // With IgnoreEnumsNotSet true, a value of 0, whether never read or unparsable, is left out
      // of the transfer.
      if (ts.IgnoreEnumsNotSet() == false || this.predefinedType != 0)
      {
        ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
      }

      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }

    public IfcCovering()
    {
    }
  } // CLASS
} // NAMESPACE
