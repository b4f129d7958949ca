/*
 * Models a quantity entity that adds a required numeric measure and an optional formula label to
 * its base attributes. It reads the entity from STEP, prints it for debugging and hands it to a
 * transfer target as a property. Each of the three operations runs the base class first with a
 * nesting counter raised, so only the outermost call closes the record.
 */
using DalneTra.Core;
using Step = DalneTra.Step;
using Ifc4 = DalneTra.Ifc4;

namespace DalneTra.Ifc4 {
  public class IfcQuantityNumber : IfcPhysicalSimpleQuantity {
    private IfcNumericMeasure numberValue;
    private IfcLabel formula; // optional

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
      // Raising nesting stops the base call from printing ")". Only the top-level call writes it,
      // after both of this class's attributes.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(numberValue, ref ds.firstAttrib);
      IfcType.DebugType(formula, ref ds.firstAttrib);

      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }
    public override string TypeString() { return "IFCQUANTITYNUMBER"; }

    public IfcNumericMeasure NumberValue { get { return numberValue; } }
    public IfcLabel Formula { get { return formula; } }

    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      string? inp;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out inp)) {
        numberValue = new IfcNumericMeasure(inp);
      }
      // The formula is this entity's last attribute. At nesting zero it is read with KommaParen
      // instead of Komma, because nothing follows it.
      if (rs.reader.nesting == 0) {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out inp)) {
        formula = new IfcLabel(inp);
      }
    }

    public override void TransferData(IfcTransfer ts) {
      // If the target declines properties, nothing is sent, not even the base data.
      if (!ts.TransferProperty())
        return;
      if (ts.nestingProperty == 0)
        if (!ts.PropertyBegin(TypeString(), Name.Val))
          return;
      ts.nestingProperty++;
      base.TransferData(ts);
      ts.nestingProperty--;
      IfcBase.TypeTransferData(ts, numberValue, "NumberValue");
      IfcBase.TypeTransferData(ts, formula, "Formula");
      if (ts.nestingProperty == 0)
        ts.PropertyEnd();
    }
  }
}
