/*
 * Holds the type object for a protective device; its PredefinedType enum is read as Required after
 * the IfcFlowControllerType attributes. Each method raises a nesting counter around its base call,
 * so that only the outermost call prints the closing parenthesis, picks KommaParen for the last
 * attribute, or brackets the transfer with EntityBegin and EntityEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4 {
public class IfcProtectiveDeviceType : IfcFlowControllerType {

    // see: IfcFlowControllerType
    // ENTITY IfcProtectiveDeviceType;

    // see: IfcPredefinedType
    // PredefinedType : NOT OPTIONAL IfcProtectiveDeviceTypeEnum;

    private IfcProtectiveDeviceTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ++ds.nesting;
        // The base prints the inherited attributes; raising nesting keeps it from closing the
        // output line.
        base.DoDebug(ref ds);
        --ds.nesting;

        IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting is 0) {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCPROTECTIVEDEVICETYPE";
    }

    public IfcProtectiveDeviceTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        ++rs.reader.nesting;
        base.ReadStep(rs);
        --rs.reader.nesting;

        RStepDelimiter delimiter = RStepDelimiter.Komma;
        // The enum is the record's final attribute only when this is the outermost call, which is
        // then read with KommaParen.
        if (rs.reader.nesting is 0) {
            delimiter = RStepDelimiter.KommaParen;
        }

        // Required here, while IfcProtectiveDevice reads the same enum as Optional.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string? sbuf)) {
            // A name that parses to no member leaves the default 0.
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

        // Example: with predefinedType at 0 and IgnoreEnumsNotSet true, the attribute is omitted.
        if (!ts.IgnoreEnumsNotSet() || predefinedType is not 0) {
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        }

        // only for root object
        if (ts.nesting is 0) {
            // Attached data is written before EntityEnd, and only on the root call.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
    public IfcProtectiveDeviceType() { }
}}
