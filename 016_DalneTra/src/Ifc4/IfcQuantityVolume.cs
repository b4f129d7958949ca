/*
 * Models a quantity entity that adds a required volume measure and an optional formula label to
 * its base attributes. Reading, debug printing and property transfer each delegate to the base
 * first under a raised counter. The class's own two attributes come after the base data, and the
 * enclosing record is opened or closed only at nesting level zero.
 */
using DalneTra.Core;
using Step = DalneTra.Step;
using Ifc4 = DalneTra.Ifc4;

namespace DalneTra.Ifc4 {
  public class IfcQuantityVolume : IfcPhysicalSimpleQuantity {
    private IfcVolumeMeasure volumeValue;
    private IfcLabel formula; // optional

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
      // The counter stays raised only for the base call, so it is back at its entry value before
      // this class decides whether to print ")".
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(volumeValue, ref ds.firstAttrib);
      IfcType.DebugType(formula, ref ds.firstAttrib);

      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }
    public override string TypeString() { return "IFCQUANTITYVOLUME"; }

    public IfcVolumeMeasure VolumeValue { get { return volumeValue; } }
    public IfcLabel Formula { get { return formula; } }

    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      string? inp;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out inp)) {
        volumeValue = new IfcVolumeMeasure(inp);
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
      // A nested call, made from a subclass, adds its values to the property that the outer call
      // has already opened.
      if (ts.nestingProperty == 0)
        if (!ts.PropertyBegin(TypeString(), Name.Val))
          return;
      ts.nestingProperty++;
      base.TransferData(ts);
      ts.nestingProperty--;
      IfcBase.TypeTransferData(ts, volumeValue, "VolumeValue");
      IfcBase.TypeTransferData(ts, formula, "Formula");
      // PropertyEnd pairs with the PropertyBegin above and is reached only when that call
      // succeeded.
      if (ts.nestingProperty == 0)
        ts.PropertyEnd();
    }
  }
}
