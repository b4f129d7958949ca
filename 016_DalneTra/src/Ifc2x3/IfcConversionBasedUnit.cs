/*
 * Holds a unit defined by a label and the id of a conversion-factor entity, both read after the
 * attributes of IfcNamedUnit. ReadStep and DoDebug handle the base first, with a shared nesting
 * counter raised around that call, so only the outermost class ends the attribute list or the
 * debug line. GetConversionFactor later turns the stored id into an entity through the database.
 */
using System;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcConversionBasedUnit
  public class IfcConversionBasedUnit : IfcNamedUnit
  {
    private IfcLabel name;

    private IfcId conversionFactor;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      Core.IfcType.DebugType(name, ref ds.firstAttrib);
      DebugIfcId(conversionFactor, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCONVERSIONBASEDUNIT";
    }

    // --------------------------------
    // PROPERTIES  
    public IfcLabel Name
    {
      get
      {
        return this.name;
      }
    }

    public IfcId ConversionFactor
    {
      get
      {
        return this.conversionFactor;
      }
    }

    // METHODS  
    public IfcMeasureWithUnit GetConversionFactor()
    {    // IfcMeasureWithUnit
      // Returns null when no id was read; the as-cast also gives null when the id resolves to an
      // entity that is not an IfcMeasureWithUnit.
      if (conversionFactor != null)
      {
        return ifcDB.GetEntity(conversionFactor.DbId) as IfcMeasureWithUnit;
      }
      else
      {
        return null;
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
          this.name = new IfcLabel(label);
        }
      }
      // conversionFactor is the last attribute, so at nesting 0, with no subclass reading, it
      // takes the delimiter that also closes the list.
      if (rs.reader.nesting == 0)
      {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      {
        IfcEntity.ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref this.conversionFactor);
      }
    }

    public IfcConversionBasedUnit()
    {
    }

  } // CLASS
} // NAMESPACE
