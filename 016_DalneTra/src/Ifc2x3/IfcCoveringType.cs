/*
 * Reads, prints and transfers a covering type that adds a required predefined enum to
 * IfcBuildingElementType. Every operation calls the base version first while the nesting counter
 * is raised. The closing work, namely the list delimiter, the debug parenthesis, TransferAttached
 * and EntityEnd, happens only when the counter is back at 0.
 */
using System;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCoveringType
  public class IfcCoveringType : IfcBuildingElementType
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
      return "IFCCOVERINGTYPE";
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
      // Read directly, the counter is 0 here and the enum ends the list; a subclass calling in
      // leaves it at 1, so Komma is kept.
      if (rs.reader.nesting == 0)
      {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      {
        if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          // A label that names no enum member sets predefinedType to 0.
          Enum.TryParse(label, out this.predefinedType);
        }
      }
    }

    public override void TransferData(Core.IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        // When EntityBegin returns false, nothing is written, not even the base attributes.
        if (ts.EntityBegin(TypeString()) == false)
        {
          return;
        }
      }
      // base first
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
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

    public IfcCoveringType()
    {
    }
  } // CLASS
} // NAMESPACE
