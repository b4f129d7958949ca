/*
 * Holds a property with one value and an optional unit, reads it from a STEP record and passes it
 * to a transfer target as a property. DoDebug, ReadStep and TransferData each let the base class
 * handle the inherited attributes, such as Name, at a raised nesting counter. Each then handles
 * nominalValue and unit in that order, and does its opening or closing work only when the counter
 * is back at 0.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4 {
public class IfcPropertySingleValue : IfcSimpleProperty {

    // see: IfcSimpleProperty
    // ENTITY IfcPropertySingleValue;

    // see: IfcProperty
    // Name : IfcIdentifier;

    private IfcValue nominalValue;
    private IfcUnit unit;
    
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        // Raising nesting stops the base from printing the closing line, so only the outermost
        // call writes it, after this class's attributes.
        ++ds.nesting;
        base.DoDebug(ref ds);
        --ds.nesting;

        DebugSelect(nominalValue, ref ds.firstAttrib);
        DebugSelect(unit, ref ds.firstAttrib);

        if (ds.nesting is 0) {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCPROPERTYSINGLEVALUE";
    }

    public IfcValue NominalValue { get { return nominalValue; } }
    public IfcUnit Unit { get { return unit; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        ++rs.reader.nesting;
        base.ReadStep(rs);
        --rs.reader.nesting;

        RStepDelimiter delimiter = RStepDelimiter.Komma;

        // If the optional value is absent, nominalValue stays null and SelectTransferData later
        // receives null.
        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out var selection)) {
            nominalValue = new IfcValue(selection);
        }

        // Unit is the last attribute, so when this is the outermost call it is read with
        // KommaParen instead of Komma.
        if (rs.reader.nesting is 0) {
            delimiter = RStepDelimiter.KommaParen;
        }

        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out selection)) {
            unit = new IfcUnit(selection);
        }
    }

    public override void TransferData(IfcTransfer ts)
    {
        // When TransferProperty returns false, nothing is written, not even the inherited
        // attributes.
        if (!ts.TransferProperty()) return;

        if (ts.nestingProperty is 0) {
            if (!ts.PropertyBegin(TypeString(), Name.Val)) {
                return;
            }
        }

        ++ts.nestingProperty;
        base.TransferData(ts);
        --ts.nestingProperty;

        IfcBase.SelectTransferData(ts, nominalValue, "NominalValue");
        IfcBase.SelectTransferData(ts, unit, "Unit");

        // only for root object
        if (ts.nestingProperty is 0) {
            ts.PropertyEnd();
        }
    }
    public IfcPropertySingleValue() { }
}}
