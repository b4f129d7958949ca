/*
 * Adds a required radius after the inherited CSG primitive attributes; ReadStep reads the base
 * part first at raised nesting, and DoDebug prints the radius after the inherited values.
 */
using System;
using DalneTra;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcSphere: IfcCsgPrimitive3D
  {
    private IfcPositiveLengthMeasure radius = null;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugType(radius, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCSPHERE";
    }

    public IfcPositiveLengthMeasure Radius
    {
      get { return radius; }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var rsd = RStepDelimiter.Komma;
      // Radius is the only own attribute, so when this is the outermost entity it is read up to
      // the closing parenthesis.
      if (rs.reader.nesting == 0)
        rsd = RStepDelimiter.KommaParen;
      string error;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out error))
        radius = new IfcPositiveLengthMeasure(error);
    }
  }
}
