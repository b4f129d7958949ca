/*
 * Adds a time value and an optional formula label to the base physical quantity. ReadStep reads
 * them in record order after the base attributes, DoDebug prints them, and TransferData sends them
 * as a property. Sending needs a sink that accepts properties, and nestingProperty leaves the
 * property begin and end to the outermost class.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcQuantityTime : IfcPhysicalSimpleQuantity
  {
    private IfcTimeMeasure timeValue;
    private IfcLabel formula;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(timeValue, ref ds.firstAttrib);
      IfcType.DebugType(formula, ref ds.firstAttrib);
      if (ds.nesting == 0) {
        System.Console.WriteLine(")");
      }
    }


    public override string TypeString()
    {
      return "IFCQUANTITYTIME";
    }


    public IfcTimeMeasure TimeValue { get { return timeValue; } }
    public IfcLabel Formula { get { return formula; } }


    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // The formula comes after the time value, so Komma is used here.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string hstr)) {
        timeValue = new IfcTimeMeasure(hstr);
      }
      // As the last attribute, the formula is read with KommaParen at the outermost level.
      if (rs.reader.nesting == 0) {
        delimiter = RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out hstr)) {
        formula = new IfcLabel(hstr);
      }
    }


    public override void TransferData(IfcTransfer ts)
    {
      // Without property transfer enabled on the sink, nothing is sent.
      if (!ts.TransferProperty())
        return;
      // The property opens under the type string and Name.Val; a refused begin ends the transfer.
      if ((ts.nestingProperty == 0) && (!ts.PropertyBegin(TypeString(), Name.Val)))
        return;
      ts.nestingProperty++;
      base.TransferData(ts);
      ts.nestingProperty--;
      TypeTransferData(ts, timeValue, "TimeValue");
      TypeTransferData(ts, formula, "Formula");
      // Only the call that opened the property closes it.
      if (ts.nestingProperty == 0) {
        ts.PropertyEnd();
      }
    }
  }
}
