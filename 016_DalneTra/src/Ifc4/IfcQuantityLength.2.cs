/*
 * Adds a length value and an optional formula label to the base physical quantity. ReadStep reads
 * the two in record order after the base attributes, DoDebug prints them, and TransferData sends
 * them as a property. The transfer only runs when the sink accepts properties, and nestingProperty
 * makes sure only the outermost class begins and ends the property.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcQuantityLength : IfcPhysicalSimpleQuantity
  {
    private IfcLengthMeasure lengthValue;
    private IfcLabel formula;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(lengthValue, ref ds.firstAttrib);
      IfcType.DebugType(formula, ref ds.firstAttrib);
      if (ds.nesting == 0) {
        System.Console.WriteLine(")");
      }
    }


    public override string TypeString()
    {
      return "IFCQUANTITYLENGTH";
    }


    public IfcLengthMeasure LengthValue { get { return lengthValue; } }
    public IfcLabel Formula { get { return formula; } }


    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // The length is followed by the formula, so its read uses Komma.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string hstr)) {
        lengthValue = new IfcLengthMeasure(hstr);
      }
      // Formula is last; at the outermost level its read uses KommaParen.
      if (rs.reader.nesting == 0) {
        delimiter = RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out hstr)) {
        formula = new IfcLabel(hstr);
      }
    }


    public override void TransferData(IfcTransfer ts)
    {
      // Stops when the sink does not accept properties.
      if (!ts.TransferProperty())
        return;
      // At the outermost level the property opens with the type string and Name.Val; if the sink
      // refuses, the quantity is not sent.
      if ((ts.nestingProperty == 0) && (!ts.PropertyBegin(TypeString(), Name.Val)))
        return;
      ts.nestingProperty++;
      base.TransferData(ts);
      ts.nestingProperty--;
      TypeTransferData(ts, lengthValue, "LengthValue");
      TypeTransferData(ts, formula, "Formula");
      // Property end comes from the outermost call only.
      if (ts.nestingProperty == 0) {
        ts.PropertyEnd();
      }
    }
  }
}
