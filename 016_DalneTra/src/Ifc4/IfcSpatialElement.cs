/*
 * Adds an optional long name after the inherited product attributes when reading STEP, dumping or
 * transferring.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcSpatialElement : IfcProduct
  {
    IfcLabel? longName;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(longName, ref ds.firstAttrib);
      // At top level the debug line ends with an ellipsis rather than the ')' that the classes
      // here with their own entity handling print.
      if (ds.nesting == 0) Console.WriteLine(" ... ");
    }
    public override string TypeString() { return "IFCSPATIALELEMENT"; }
    public IfcLabel? LongName { get { return longName; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

      string rStr;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out rStr)) longName = new IfcLabel(rStr);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // A top-level call writes nothing and never calls EntityBegin. The label is added only when
      // a subclass calls this method as its base step with nesting already raised, and that
      // subclass opens and closes the entity.
      if (ts.nesting == 0) return;
      base.TransferData(ts);
      IfcBase.TypeTransferData(ts, longName, "LongName");
    }
  }
}
