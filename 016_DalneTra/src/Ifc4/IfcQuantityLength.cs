/*
 * Holds a length quantity with a required length value and an optional formula label after the
 * IfcPhysicalSimpleQuantity attributes. ReadStep and DoDebug let the base class handle the
 * inherited attributes at a raised nesting counter, then handle lengthValue and formula in record
 * order. TransferData is gated by TransferProperty, and the root call opens the property with
 * PropertyBegin and Name.Val and closes it with PropertyEnd.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4 {
public class IfcQuantityLength : IfcPhysicalSimpleQuantity {

    // see: IfcPhysicalSimpleQuantity
    // ENTITY IfcQuantityLength;

    private IfcLengthMeasure lengthValue;
    /// <summary>
    /// Keeps its default when the formula is absent.
    /// </summary>
    private IfcLabel formula;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ++ds.nesting;
        base.DoDebug(ref ds);
        --ds.nesting;

        IfcType.DebugType(lengthValue, ref ds.firstAttrib);
        IfcType.DebugType(formula, ref ds.firstAttrib);
        if (ds.nesting is 0) {
            Console.WriteLine(")");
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
        ++rs.reader.nesting;
        // Reading the base first keeps the reader positioned at the length value.
        base.ReadStep(rs);
        --rs.reader.nesting;

        RStepDelimiter delimiter = RStepDelimiter.Komma;

        // Required and read with Komma because the formula still follows.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string? id)) {
            // The raw attribute string goes to IfcLengthMeasure unchanged.
            lengthValue = new IfcLengthMeasure(id);
        }

        // Only the outermost call reads formula, the last attribute, with KommaParen.
        if (rs.reader.nesting is 0) {
            delimiter = RStepDelimiter.KommaParen;
        }

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out id)) {
            formula = new IfcLabel(id);
        }
    }

    public override void TransferData(IfcTransfer ts)
    {
        // A false TransferProperty skips every attribute, inherited ones included.
        if (!ts.TransferProperty()) return;

        if (ts.nestingProperty is 0) {
            if (!ts.PropertyBegin(TypeString(), Name.Val)) {
                return;
            }
        }

        // nestingProperty is raised so that the base does not begin or end the property again.
        ++ts.nestingProperty;
        base.TransferData(ts);
        --ts.nestingProperty;

        IfcBase.TypeTransferData(ts, lengthValue, "LengthValue");
        IfcBase.TypeTransferData(ts, formula, "Formula");

        // only for root object
        if (ts.nestingProperty is 0) {
            // Only the root call closes the property it opened.
            ts.PropertyEnd();
        }
    }
    public IfcQuantityLength() { }
}}
