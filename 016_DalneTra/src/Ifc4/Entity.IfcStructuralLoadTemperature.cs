/*
 * Holds a temperature load as three optional thermodynamic temperature measures, a constant
 * difference followed by Y and Z differences, read after the attributes of the static load base
 * and printed in the same order. A nesting counter around the base calls lets only the outermost
 * call close the STEP record or the debug line.
 */
namespace DalneTra.Ifc4
{
  public class IfcStructuralLoadTemperature : IfcStructuralLoadStatic
  {
    private IfcThermodynamicTemperatureMeasure deltaTConstant;
    private IfcThermodynamicTemperatureMeasure deltaTY;
    private IfcThermodynamicTemperatureMeasure deltaTZ;

    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      Core.IfcType.DebugType(deltaTConstant, ref ds.firstAttrib);
      Core.IfcType.DebugType(deltaTY, ref ds.firstAttrib);
      Core.IfcType.DebugType(deltaTZ, ref ds.firstAttrib);
      // end of attributes
      if (ds.nesting == 0) System.Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALLOADTEMPERATURE";
    }

    public IfcThermodynamicTemperatureMeasure DeltaTConstant
    {
      get { return deltaTConstant; }
    }

    public IfcThermodynamicTemperatureMeasure DeltaTY
    {
      get { return deltaTY; }
    }

    public IfcThermodynamicTemperatureMeasure DeltaTZ
    {
      get { return deltaTZ; }
    }

    // read in-attributes, if any
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      rs.reader.nesting++;
      base.ReadStep( rs );
      rs.reader.nesting--;
      // DeltaTConstant and DeltaTY are always followed by a comma in the record.
      Step.RStepDelimiter closingDelimiter = Step.RStepDelimiter.Komma;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out string value))
      {
        deltaTConstant = new IfcThermodynamicTemperatureMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        deltaTY = new IfcThermodynamicTemperatureMeasure(value);
      }
      // DeltaTZ is last, so at top level it is followed by the closing parenthesis instead of a
      // comma.
      if (rs.reader.nesting == 0)
        closingDelimiter = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        deltaTZ = new IfcThermodynamicTemperatureMeasure(value);
      }
    }
  }
}
