/*
 * Holds a count quantity with a required count value and an optional formula label, following the
 * IfcPhysicalSimpleQuantity attributes. Each method handles the inherited attributes through the
 * base at a raised nesting counter, then countValue and formula in record order. TransferData goes
 * through TransferProperty, and only the root call opens the property with PropertyBegin, passing
 * the type string and Name.Val, and closes it with PropertyEnd.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4 {
public class IfcQuantityCount : IfcPhysicalSimpleQuantity {

    // see: IfcPhysicalSimpleQuantity
    // ENTITY IfcQuantityCount;

    private IfcCountMeasure countValue;
    /// <summary>
    /// Left unset if the record has no formula.
    /// </summary>
    private IfcLabel formula;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ++ds.nesting;
        // The base prints the inherited attributes; raising nesting keeps it from writing the
        // closing line.
        base.DoDebug(ref ds);
        --ds.nesting;

        IfcType.DebugType(countValue, ref ds.firstAttrib);
        IfcType.DebugType(formula, ref ds.firstAttrib);
        if (ds.nesting is 0) {
            Console.WriteLine(")");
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
        ++rs.reader.nesting;
        base.ReadStep(rs);
        --rs.reader.nesting;

        RStepDelimiter delimiter = RStepDelimiter.Komma;

        // The count is read as Required with Komma, since formula follows it in the record.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string? id)) {
            // The raw attribute string goes to IfcCountMeasure unchanged.
            countValue = new IfcCountMeasure(id);
        }

        // The last attribute, formula, is read with KommaParen only by the outermost call.
        if (rs.reader.nesting is 0) {
            delimiter = RStepDelimiter.KommaParen;
        }

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out id)) {
            formula = new IfcLabel(id);
        }
    }

    public override void TransferData(IfcTransfer ts)
    {
        if (!ts.TransferProperty()) return;

        if (ts.nestingProperty is 0) {
            // If PropertyBegin returns false, the method returns before writing any attribute.
            if (!ts.PropertyBegin(TypeString(), Name.Val)) {
                return;
            }
        }

        ++ts.nestingProperty;
        base.TransferData(ts);
        --ts.nestingProperty;

        IfcBase.TypeTransferData(ts, countValue, "CountValue");
        IfcBase.TypeTransferData(ts, formula, "Formula");

        // only for root object
        if (ts.nestingProperty is 0) {
            // PropertyEnd pairs with the PropertyBegin above and runs only for the root.
            ts.PropertyEnd();
        }
    }
    public IfcQuantityCount() { }
}}
