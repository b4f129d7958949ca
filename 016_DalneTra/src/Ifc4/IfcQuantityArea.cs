/*
 * Holds an area quantity with a required area value and an optional formula label, following the
 * IfcPhysicalSimpleQuantity attributes. ReadStep and DoDebug let the base handle the inherited
 * attributes at a raised nesting counter, then handle areaValue and formula in record order.
 * TransferData uses the property path: it is gated by TransferProperty, and the root call brackets
 * the output with PropertyBegin, using the type string and Name.Val, and PropertyEnd.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4 {
public class IfcQuantityArea : IfcPhysicalSimpleQuantity {

    // see: IfcPhysicalSimpleQuantity
    // ENTITY IfcQuantityArea;

    private IfcAreaMeasure areaValue;
    /// <summary>
    /// Stays unset when the record omits the optional formula.
    /// </summary>
    private IfcLabel formula;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ++ds.nesting;
        base.DoDebug(ref ds);
        --ds.nesting;

        IfcType.DebugType(areaValue, ref ds.firstAttrib);
        IfcType.DebugType(formula, ref ds.firstAttrib);
        if (ds.nesting is 0) {
            Console.WriteLine(")");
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
        ++rs.reader.nesting;
        base.ReadStep(rs);
        --rs.reader.nesting;

        RStepDelimiter delimiter = RStepDelimiter.Komma;

        // The area is read as a raw attribute string and wrapped as IfcAreaMeasure.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string? id)) {
            areaValue = new IfcAreaMeasure(id);
        }

        // The switch comes after the area, so only formula, the final attribute, can get
        // KommaParen.
        if (rs.reader.nesting is 0) {
            delimiter = RStepDelimiter.KommaParen;
        }

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out id)) {
            formula = new IfcLabel(id);
        }
    }

    public override void TransferData(IfcTransfer ts)
    {
        // When TransferProperty returns false, the whole quantity, inherited attributes included,
        // is skipped.
        if (!ts.TransferProperty()) return;

        if (ts.nestingProperty is 0) {
            if (!ts.PropertyBegin(TypeString(), Name.Val)) {
                return;
            }
        }

        // The property counter nestingProperty is raised here, not ts.nesting, which the entity
        // classes use.
        ++ts.nestingProperty;
        base.TransferData(ts);
        --ts.nestingProperty;

        IfcBase.TypeTransferData(ts, areaValue, "AreaValue");
        IfcBase.TypeTransferData(ts, formula, "Formula");

        // only for root object
        if (ts.nestingProperty is 0) {
            // Only the root call closes the property it opened.
            ts.PropertyEnd();
        }
    }
    public IfcQuantityArea() { }
}}
