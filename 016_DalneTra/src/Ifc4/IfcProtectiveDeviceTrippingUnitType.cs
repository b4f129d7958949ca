/*
 * Holds the type object for a tripping unit; its PredefinedType enum is read as Required after the
 * IfcDistributionControlElementType attributes. DoDebug, ReadStep and TransferData each raise a
 * nesting counter around the base call, so only the outermost call prints the closing parenthesis,
 * switches to KommaParen, or opens and closes the entity with EntityBegin and EntityEnd. The value
 * is kept as a member of IfcProtectiveDeviceTrippingUnitTypeEnum.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4 {
public class IfcProtectiveDeviceTrippingUnitType : IfcDistributionControlElementType {

    // see: IfcDistributionControlElementType
    // ENTITY IfcProtectiveDeviceTrippingUnitType;

    // see: IfcPredefinedType
    // PredefinedType : NOT OPTIONAL IfcProtectiveDeviceTrippingUnitTypeEnum;

    private IfcProtectiveDeviceTrippingUnitTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ++ds.nesting;
        base.DoDebug(ref ds);
        --ds.nesting;

        IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting is 0) {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCPROTECTIVEDEVICETRIPPINGUNITTYPE";
    }

    public IfcProtectiveDeviceTrippingUnitTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        ++rs.reader.nesting;
        // The base reads every inherited attribute first, which keeps the reader positioned at
        // PredefinedType.
        base.ReadStep(rs);
        --rs.reader.nesting;

        RStepDelimiter delimiter = RStepDelimiter.Komma;
        if (rs.reader.nesting is 0) {
            delimiter = RStepDelimiter.KommaParen;
        }

        // Read as Required, unlike the Optional read of the same enum in
        // IfcProtectiveDeviceTrippingUnit.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string? sbuf)) {
            // If sbuf matches no member name, predefinedType becomes 0.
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

        // The enum is written unless IgnoreEnumsNotSet returns true while the value is still 0.
        if (!ts.IgnoreEnumsNotSet() || predefinedType is not 0) {
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        }

        // only for root object
        if (ts.nesting is 0) {
            // Only the root call writes attached data and closes the entity with EntityEnd.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
    public IfcProtectiveDeviceTrippingUnitType() { }
}}
