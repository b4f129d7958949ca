/*
 * Holds a tripping unit entity with an optional PredefinedType enum that follows the
 * IfcDistributionControlElement attributes. Each method first lets the base class handle the
 * inherited attributes at a raised nesting counter, so that only the outermost call finishes the
 * record. DebugEnum prints the enum's member name, ReadStep parses it, and TransferData writes it
 * between EntityBegin and EntityEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4 {
public class IfcProtectiveDeviceTrippingUnit : IfcDistributionControlElement {

    // see: IfcDistributionControlElement
    // ENTITY IfcProtectiveDeviceTrippingUnit;

    private IfcProtectiveDeviceTrippingUnitTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ++ds.nesting;
        // Raising nesting keeps the base from printing the closing ")" line.
        base.DoDebug(ref ds);
        --ds.nesting;

        IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting is 0) {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCPROTECTIVEDEVICETRIPPINGUNIT";
    }

    public IfcProtectiveDeviceTrippingUnitTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        ++rs.reader.nesting;
        base.ReadStep(rs);
        --rs.reader.nesting;

        RStepDelimiter delimiter = RStepDelimiter.Komma;
        // Only when nesting is back at 0 is this the last attribute of the whole record, read with
        // KommaParen.
        if (rs.reader.nesting is 0) {
            delimiter = RStepDelimiter.KommaParen;
        }

        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string? sbuf)) {
            // On a failed parse, TryParse stores the default 0, which TransferData may then skip.
            Enum.TryParse(sbuf, out predefinedType);
        }
    }

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting is 0) {
            if (!ts.EntityBegin(TypeString())) {
                return;
            }
        }

        ++ts.nesting;
        base.TransferData(ts);
        --ts.nesting;

        // Example: with IgnoreEnumsNotSet true and predefinedType at 0, nothing is added for
        // PredefinedType.
        if (!ts.IgnoreEnumsNotSet() || predefinedType is not 0) {
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        }

        // only for root object
        if (ts.nesting is 0) {
            // Attached data and EntityEnd belong to the root call only; nested calls return after
            // their attributes.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
    public IfcProtectiveDeviceTrippingUnit() { }
}}
