/*
 * Holds the sphere radius, which is read as a required attribute after the base primitive's
 * attributes and shown in the debug dump. The class has no TransferData override of its own.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcSphere : IfcCsgPrimitive3D
  {
    IfcPositiveLengthMeasure radius;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(radius, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSPHERE"; }
    public IfcPositiveLengthMeasure Radius { get { return radius; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      // The radius is the last attribute, so at top level it takes the closing delimiter.
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      string rStr;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out rStr)) radius = new IfcPositiveLengthMeasure(rStr);
    }
  }
}
