/*
 * Adds a count value and an optional formula label to the base physical quantity. ReadStep reads
 * them in record order, DoDebug writes them, and TransferData sends them as a property through the
 * sink. Sending requires that the sink accepts properties, and nestingProperty keeps the property
 * begin and end at the outermost class.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcQuantityCount : IfcPhysicalSimpleQuantity
  {
    private IfcCountMeasure countValue;
    private IfcLabel formula;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(countValue, ref ds.firstAttrib);
      IfcType.DebugType(formula, ref ds.firstAttrib);
      if (ds.nesting == 0) {
        System.Console.WriteLine(")");
      }
    }


    public override string TypeString()
    {
      return "IFCQUANTITYCOUNT";
    }


    public IfcCountMeasure CountValue { get { return countValue; } }
    public IfcLabel Formula { get { return formula; } }


    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // A formula follows, so the count is read with Komma.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string hstr)) {
        countValue = new IfcCountMeasure(hstr);
      }
      // At the outermost level the formula closes the record and is read with KommaParen.
      if (rs.reader.nesting == 0) {
        delimiter = RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out hstr)) {
        formula = new IfcLabel(hstr);
      }
    }


    public override void TransferData(IfcTransfer ts)
    {
      // Nothing is transferred when the sink does not accept properties.
      if (!ts.TransferProperty())
        return;
      // Opens the property with the type string and Name.Val at the outermost level; if that
      // fails, nothing is sent.
      if ((ts.nestingProperty == 0) && (!ts.PropertyBegin(TypeString(), Name.Val)))
        return;
      ts.nestingProperty++;
      base.TransferData(ts);
      ts.nestingProperty--;
      TypeTransferData(ts, countValue, "CountValue");
      TypeTransferData(ts, formula, "Formula");
      // The property is closed only by the outermost call.
      if (ts.nestingProperty == 0) {
        ts.PropertyEnd();
      }
    }
  }
}
