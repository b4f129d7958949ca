/*
 * Adds a required radius to the elementary surface attributes for STEP reading and debug output.
 * TransferData is not overridden here.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcSphericalSurface : IfcElementarySurface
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
    public override string TypeString() { return "IFCSPHERICALSURFACE"; }
    public IfcPositiveLengthMeasure Radius { get { return radius; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      // Raising nesting tells the base reader it is not the outermost object, so its last
      // attribute ends with a comma instead of closing the record.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      string rStr;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out rStr)) radius = new IfcPositiveLengthMeasure(rStr);
    }
  }
}
