/*
 * Holds a property given as a table: a list of defining values, a list of defined values, a text
 * expression, two units and a curve interpolation enum, all optional. ReadStep reads them in
 * exactly this order after the base attributes, and DoDebug and TransferData emit them in the same
 * order. A list that is absent from the record stays null, and any other absent attribute keeps
 * its default. TransferData follows the property path: TransferProperty gates it, PropertyBegin
 * opens it and PropertyEnd closes it, and only the root call opens and closes.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4 {
public class IfcPropertyTableValue : IfcSimpleProperty {

    // see: IfcSimpleProperty
    // ENTITY IfcPropertyTableValue;

    // see: IfcProperty
    // Name : IfcIdentifier;

    private ListOf_IfcValue_1_n definingValues;
    /// <summary>
    /// Like definingValues, this stays null when the record omits the list, so TransferData checks
    /// for null before it iterates.
    /// </summary>
    private ListOf_IfcValue_1_n definedValues;
    private IfcText expression;
    private IfcUnit definingUnit;
    private IfcUnit definedUnit;
    /// <summary>
    /// Stays at the enum's 0 value unless ReadStep parses a member name into it.
    /// </summary>
    private IfcCurveInterpolationEnum curveInterpolation;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ++ds.nesting;
        base.DoDebug(ref ds);
        --ds.nesting;

        // Each list gets its own fresh first flag for its items, separate from ds.firstAttrib,
        // which is shared by all attributes of the entity.
        bool first = true;
        if (IfcEntity.DebugListOpen(DefiningValues, ref ds.firstAttrib)) {
            foreach (var v in DefiningValues) {
                DebugSelect(v, ref first);
            }
            // Closes the list only in the case where DebugListOpen opened it.
            Console.Write(")");
        }

        first = true;
        if (IfcEntity.DebugListOpen(DefinedValues, ref ds.firstAttrib)) {
            foreach (var v in DefinedValues) {
                DebugSelect(v, ref first);
            }
            Console.Write(")");
        }

        IfcType.DebugType(expression, ref ds.firstAttrib);
        DebugSelect(definingUnit, ref ds.firstAttrib);
        DebugSelect(definedUnit, ref ds.firstAttrib);

        IfcEntity.DebugEnum(curveInterpolation.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting is 0) {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCPROPERTYTABLEVALUE";
    }

    public ListOf_IfcValue_1_n DefiningValues { get { return definingValues; } }
    public ListOf_IfcValue_1_n DefinedValues { get { return definedValues; } }
    public IfcText Expression { get { return expression; } }
    public IfcUnit DefiningUnit { get { return definingUnit; } }
    public IfcUnit DefinedUnit { get { return definedUnit; } }
    public IfcCurveInterpolationEnum CurveInterpolation { get { return curveInterpolation; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        ++rs.reader.nesting;
        base.ReadStep(rs);
        --rs.reader.nesting;

        RStepDelimiter delimiter = RStepDelimiter.Komma;

        // When the optional list is present, a new list is created and items are read with
        // KommaParen until the reader sets last. ReadListEnd then consumes the list's outer
        // delimiter, which is Komma because more attributes follow.
        if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
            // contains at least one item
            definingValues = new ListOf_IfcValue_1_n();
            bool last = false;

            while (!last) {
                // An item for which ReadIfcIdOrNamedType returns false is not added, but the loop
                // keeps going until last is set.
                if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var selection, ref last)) {
                    definingValues.Add(new IfcValue(selection));
                }
            }

            rs.reader.ReadListEnd(delimiter);
        }

        if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
            // contains at least one item
            definedValues = new ListOf_IfcValue_1_n();
            bool last = false;

            while (!last) {
                if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var selection, ref last)) {
                    definedValues.Add(new IfcValue(selection));
                }
            }

            rs.reader.ReadListEnd(delimiter);
        }

        // The order of these reads must match the record's attribute order: expression, then
        // definingUnit, then definedUnit.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string? id)) {
            expression = new IfcText(id);
        }

        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out var unitValue)) {
            definingUnit = new IfcUnit(unitValue);
        }

        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out unitValue)) {
            definedUnit = new IfcUnit(unitValue);
        }

        // CurveInterpolation is the record's last attribute, so the outermost call reads it with
        // KommaParen.
        if (rs.reader.nesting is 0) {
            delimiter = RStepDelimiter.KommaParen;
        }

        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string? sbuf)) {
            // If sbuf names no member, TryParse sets curveInterpolation to its default 0.
            Enum.TryParse(sbuf, out curveInterpolation);
        }
    }

    public override void TransferData(IfcTransfer ts)
    {
        if (!ts.TransferProperty()) return;

        if (ts.nestingProperty is 0) {
            if (!ts.PropertyBegin(TypeString(), Name.Val)) {
                return;
            }
        }

        ++ts.nestingProperty;
        base.TransferData(ts);
        --ts.nestingProperty;

        // Each list item is written under the same attribute name, one SelectTransferData call per
        // item.
        if (definingValues is not null) {
            foreach (var v in DefiningValues) {
                IfcBase.SelectTransferData(ts, v, "DefiningValues");
            }
        }

        if (definedValues is not null) {
            foreach (var v in DefinedValues) {
                IfcBase.SelectTransferData(ts, v, "DefinedValues");
            }
        }

        IfcBase.TypeTransferData(ts, expression, "Expression");
        IfcBase.SelectTransferData(ts, definingUnit, "DefiningUnit");
        IfcBase.SelectTransferData(ts, definedUnit, "DefinedUnit");

        // Example: when IgnoreEnumsNotSet returns true and curveInterpolation is still 0, the
        // attribute is left out; a non-zero value, or a false IgnoreEnumsNotSet, writes the member
        // name.
        if (!ts.IgnoreEnumsNotSet() || curveInterpolation is not 0) {
            ts.AddEnum("CurveInterpolation", curveInterpolation.ToString("G"));
        }

        // only for root object
        if (ts.nestingProperty is 0) {
            ts.PropertyEnd();
        }
    }
    public IfcPropertyTableValue() { }
}}
