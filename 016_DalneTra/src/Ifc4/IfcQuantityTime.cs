/*
 * Models a quantity entity that adds a required time measure and an optional formula label to its
 * base attributes. ReadStep, DoDebug and TransferData each call the base class first, under a
 * raised nesting counter. The outermost level alone picks the closing delimiter, prints the final
 * ")" or opens and ends the property.
 */
using DalneTra.Core;
using Step = DalneTra.Step;
using Ifc4 = DalneTra.Ifc4;

namespace DalneTra.Ifc4 {
  public class IfcQuantityTime : IfcPhysicalSimpleQuantity {
    private IfcTimeMeasure timeValue;
    private IfcLabel formula; // optional

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(timeValue, ref ds.firstAttrib);
      IfcType.DebugType(formula, ref ds.firstAttrib);

      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }
    public override string TypeString() { return "IFCQUANTITYTIME"; }

    public IfcTimeMeasure TimeValue { get { return timeValue; } }
    public IfcLabel Formula { get { return formula; } }

    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      string? inp;
      // If this read returns false, timeValue keeps whatever value it held before the call.
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out inp)) {
        timeValue = new IfcTimeMeasure(inp);
      }
      if (rs.reader.nesting == 0) {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out inp)) {
        formula = new IfcLabel(inp);
      }
    }

    public override void TransferData(IfcTransfer ts) {
      if (!ts.TransferProperty())
        return;
      // Only the top-level call opens the property, using the type string and the base Name. If
      // PropertyBegin refuses, the whole transfer is skipped.
      if (ts.nestingProperty == 0)
        if (!ts.PropertyBegin(TypeString(), Name.Val))
          return;
      // Raising nestingProperty makes the base call skip its own PropertyBegin and PropertyEnd.
      ts.nestingProperty++;
      base.TransferData(ts);
      ts.nestingProperty--;
      IfcBase.TypeTransferData(ts, timeValue, "TimeValue");
      IfcBase.TypeTransferData(ts, formula, "Formula");
      if (ts.nestingProperty == 0)
        ts.PropertyEnd();
    }
  }
}
