/*
 * Holds a single displacement load as three optional length displacements followed by three
 * optional rotational displacements, read after the attributes of the static load base. ReadStep
 * and DoDebug walk the six values in the same X, Y, Z order, which has to match the STEP record.
 * IfcStructuralLoadSingleDisplacementDistortion derives from this class and appends one attribute,
 * so this reader must also work below top level, where its last value is followed by a comma
 * rather than the record end.
 */
namespace DalneTra.Ifc4
{
  public class IfcStructuralLoadSingleDisplacement : IfcStructuralLoadStatic
  {
    private IfcLengthMeasure displacementX;
    private IfcLengthMeasure displacementY;
    private IfcLengthMeasure displacementZ;
    private IfcPlaneAngleMeasure rotationalDisplacementRX;
    private IfcPlaneAngleMeasure rotationalDisplacementRY;
    private IfcPlaneAngleMeasure rotationalDisplacementRZ;

    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      Core.IfcType.DebugType(displacementX, ref ds.firstAttrib);
      Core.IfcType.DebugType(displacementY, ref ds.firstAttrib);
      Core.IfcType.DebugType(displacementZ, ref ds.firstAttrib);
      Core.IfcType.DebugType(rotationalDisplacementRX, ref ds.firstAttrib);
      Core.IfcType.DebugType(rotationalDisplacementRY, ref ds.firstAttrib);
      Core.IfcType.DebugType(rotationalDisplacementRZ, ref ds.firstAttrib);
      // end of attributes
      if (ds.nesting == 0) System.Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALLOADSINGLEDISPLACEMENT";
    }

    public IfcLengthMeasure DisplacementX
    {
      get { return displacementX; }
    }

    public IfcLengthMeasure DisplacementY
    {
      get { return displacementY; }
    }

    public IfcLengthMeasure DisplacementZ
    {
      get { return displacementZ; }
    }

    public IfcPlaneAngleMeasure RotationalDisplacementRX
    {
      get { return rotationalDisplacementRX; }
    }

    public IfcPlaneAngleMeasure RotationalDisplacementRY
    {
      get { return rotationalDisplacementRY; }
    }

    public IfcPlaneAngleMeasure RotationalDisplacementRZ
    {
      get { return rotationalDisplacementRZ; }
    }

    // read in-attributes, if any
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      // Raising nesting makes the inherited reader treat its last attribute as followed by a
      // comma, because this class's attributes come after it.
      rs.reader.nesting++;
      base.ReadStep( rs );
      rs.reader.nesting--;
      // The first five values are always followed by a comma, whatever the nesting level.
      Step.RStepDelimiter closingDelimiter = Step.RStepDelimiter.Komma;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out string value))
      {
        // An omitted value leaves the field unchanged instead of constructing a measure.
        displacementX = new IfcLengthMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        displacementY = new IfcLengthMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        displacementZ = new IfcLengthMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        rotationalDisplacementRX = new IfcPlaneAngleMeasure(value);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        rotationalDisplacementRY = new IfcPlaneAngleMeasure(value);
      }
      // When the distortion subclass reads, nesting here is 1, so RotationalDisplacementRZ ends
      // with a comma and the subclass then reads Distortion; at top level it is 0 and RZ closes
      // the record.
      if (rs.reader.nesting == 0)
        closingDelimiter = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        rotationalDisplacementRZ = new IfcPlaneAngleMeasure(value);
      }
    }
  }
}
