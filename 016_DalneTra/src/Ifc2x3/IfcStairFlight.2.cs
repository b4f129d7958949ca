/*
 * Holds four optional stair flight measurements read after the building element attributes. They
 * are written in the same order when printing or transferring. Each operation runs the base class
 * first at a raised nesting level.
 */
using System;
using DalneTra;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcStairFlight: IfcBuildingElement
  {
    /// <summary>
    /// Each field stays null when its optional attribute is absent from the record.
    /// </summary>
    private IfcInteger numberOfRiser = null;
    private IfcInteger numberOfTreads = null;
    private IfcPositiveLengthMeasure riserHeight = null;
    private IfcPositiveLengthMeasure treadLength = null;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugType(numberOfRiser, ref ds.firstAttrib);
      DebugType(numberOfTreads, ref ds.firstAttrib);
      DebugType(riserHeight, ref ds.firstAttrib);
      DebugType(treadLength, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCSTAIRFLIGHT";
    }

    public IfcInteger NumberOfRiser
    {
      get { return numberOfRiser; }
    }

    public IfcInteger NumberOfTreads
    {
      get { return numberOfTreads; }
    }

    public IfcPositiveLengthMeasure RiserHeight
    {
      get { return riserHeight; }
    }

    public IfcPositiveLengthMeasure TreadLength
    {
      get { return treadLength; }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      // The first three measurements are always followed by another attribute, so they are read up
      // to a comma.
      var rsd = RStepDelimiter.Komma;
      string error;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out error))
        numberOfRiser = new IfcInteger(error);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out error))
        numberOfTreads = new IfcInteger(error);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out error))
        riserHeight = new IfcPositiveLengthMeasure(error);
      // treadLength is the final attribute, so at nesting 0 it is read with the closing
      // parenthesis; a subclass reading at nesting 1 keeps the comma and continues with its own
      // attributes.
      if (rs.reader.nesting == 0)
        rsd = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out error))
        treadLength = new IfcPositiveLengthMeasure(error);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // These calls follow record order; each field is passed even when null, and how that case is
      // written is left to TypeTransferData.
      TypeTransferData(ts, numberOfRiser, "NumberOfRiser");
      TypeTransferData(ts, numberOfTreads, "NumberOfTreads");
      TypeTransferData(ts, riserHeight, "RiserHeight");
      TypeTransferData(ts, treadLength, "TreadLength");
      // Only the outermost call transfers attached data and ends the entity begun above.
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
