/*
 * Models a quantity entity that adds a required mass measure and an optional formula label to its
 * base attributes. The STEP reader, debug printer and transfer target are shared with the base
 * class through nesting counters. These ensure the last attribute, the closing parenthesis and the
 * property begin/end are handled once, by the most derived call.
 */
using DalneTra.Core;
using Step = DalneTra.Step;
using Ifc4 = DalneTra.Ifc4;

namespace DalneTra.Ifc4 {
  public class IfcQuantityWeight : IfcPhysicalSimpleQuantity {
    private IfcMassMeasure weightValue;
    private IfcLabel formula; // optional

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(weightValue, ref ds.firstAttrib);
      IfcType.DebugType(formula, ref ds.firstAttrib);

      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }
    public override string TypeString() { return "IFCQUANTITYWEIGHT"; }

    public IfcMassMeasure WeightValue { get { return weightValue; } }
    public IfcLabel Formula { get { return formula; } }

    public override void ReadStep(IfcReadStruct rs) {
      // Raising the reader's nesting makes the base class read its final attribute with Komma,
      // since this class's two attributes still follow.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      string? inp;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out inp)) {
        weightValue = new IfcMassMeasure(inp);
      }
      // The optional formula closes the record only when this is the outermost class being read.
      if (rs.reader.nesting == 0) {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out inp)) {
        formula = new IfcLabel(inp);
      }
    }

    public override void TransferData(IfcTransfer ts) {
      // Nothing is sent when TransferProperty() returns false.
      if (!ts.TransferProperty())
        return;
      if (ts.nestingProperty == 0)
        if (!ts.PropertyBegin(TypeString(), Name.Val))
          return;
      ts.nestingProperty++;
      base.TransferData(ts);
      ts.nestingProperty--;
      IfcBase.TypeTransferData(ts, weightValue, "WeightValue");
      IfcBase.TypeTransferData(ts, formula, "Formula");
      if (ts.nestingProperty == 0)
        ts.PropertyEnd();
    }
  }
}
