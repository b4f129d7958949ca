/*
 * Adds an area value and an optional formula label to the base physical quantity. ReadStep reads
 * them in record order after the base attributes, DoDebug prints them, and TransferData sends them
 * as a property. The transfer goes through the property path: nothing is sent unless the sink
 * accepts properties, and nestingProperty lets only the outermost class begin and end the
 * property.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcQuantityArea : IfcPhysicalSimpleQuantity
  {
    private IfcAreaMeasure areaValue;
    private IfcLabel formula;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(areaValue, ref ds.firstAttrib);
      IfcType.DebugType(formula, ref ds.firstAttrib);
      if (ds.nesting == 0) {
        System.Console.WriteLine(")");
      }
    }


    public override string TypeString()
    {
      return "IFCQUANTITYAREA";
    }


    public IfcAreaMeasure AreaValue { get { return areaValue; } }
    public IfcLabel Formula { get { return formula; } }


    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // The formula always follows, so the area value is read with Komma.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string hstr)) {
        areaValue = new IfcAreaMeasure(hstr);
      }
      // Formula is the last attribute, so only the outermost read switches to KommaParen.
      if (rs.reader.nesting == 0) {
        delimiter = RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out hstr)) {
        formula = new IfcLabel(hstr);
      }
    }


    public override void TransferData(IfcTransfer ts)
    {
      // Skips the whole quantity when the sink does not accept properties.
      if (!ts.TransferProperty())
        return;
      // The property is opened under the type string and Name.Val; a refusal stops the transfer.
      if ((ts.nestingProperty == 0) && (!ts.PropertyBegin(TypeString(), Name.Val)))
        return;
      ts.nestingProperty++;
      base.TransferData(ts);
      ts.nestingProperty--;
      TypeTransferData(ts, areaValue, "AreaValue");
      TypeTransferData(ts, formula, "Formula");
      // Ends the property only in the call that began it.
      if (ts.nestingProperty == 0) {
        ts.PropertyEnd();
      }
    }
  }
}
