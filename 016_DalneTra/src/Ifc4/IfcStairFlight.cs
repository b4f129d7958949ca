/*
 * Handles a stair flight occurrence with four optional values, two IfcInteger and two
 * IfcPositiveLengthMeasure, followed by an optional enum. ReadStep, DoDebug and TransferData all
 * handle them in one fixed order after the built element attributes, matching their position in
 * the STEP record.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcStairFlight : IfcBuiltElement
  {
    IfcInteger? numberOfRisers;
    IfcInteger? numberOfTreads;
    IfcPositiveLengthMeasure? riserHeight;
    IfcPositiveLengthMeasure? treadLength;
    IfcStairFlightTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
      // Nesting is raised while the base prints, so that only this outermost call ends the line.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(numberOfRisers, ref ds.firstAttrib);
      IfcType.DebugType(numberOfTreads, ref ds.firstAttrib);
      IfcType.DebugType(riserHeight, ref ds.firstAttrib);
      IfcType.DebugType(treadLength, ref ds.firstAttrib);
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSTAIRFLIGHT"; }
    public IfcInteger? NumberOfRisers { get { return numberOfRisers; } }
    public IfcInteger? NumberOfTreads { get { return numberOfTreads; } }
    public IfcPositiveLengthMeasure? RiserHeight { get { return riserHeight; } }
    public IfcPositiveLengthMeasure? TreadLength { get { return treadLength; } }
    public IfcStairFlightTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      string rStr;
      // None of the four values is ever last, so each is read with a plain comma, and a missing
      // one leaves its field null.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out rStr)) numberOfRisers = new IfcInteger(rStr);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out rStr)) numberOfTreads = new IfcInteger(rStr);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out rStr)) riserHeight = new IfcPositiveLengthMeasure(rStr);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out rStr)) treadLength = new IfcPositiveLengthMeasure(rStr);

      // The enum closes the record at top level, so the delimiter changes only after the four
      // values.
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      // The enum is optional: absence leaves it unchanged, and a failed parse sets it to 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out rStr)) Enum.TryParse(rStr, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The order here mirrors ReadStep: the four values first, then the enum.
      IfcBase.TypeTransferData(ts, numberOfRisers, "NumberOfRisers");
      IfcBase.TypeTransferData(ts, numberOfTreads, "NumberOfTreads");
      IfcBase.TypeTransferData(ts, riserHeight, "RiserHeight");
      IfcBase.TypeTransferData(ts, treadLength, "TreadLength");
      // A 0 enum is dropped when the transfer ignores unset enums.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }
}
