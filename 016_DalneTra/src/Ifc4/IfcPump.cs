/*
 * Holds a pump entity that adds an optional PredefinedType enum after the IfcFlowMovingDevice
 * attributes. Each method raises a nesting counter around its base call and then handles the enum.
 * The outermost call alone prints the closing parenthesis, uses KommaParen for the enum, and opens
 * the entity with EntityBegin and closes it with EntityEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4 {
public class IfcPump : IfcFlowMovingDevice {

    // see: IfcFlowMovingDevice
    // ENTITY IfcPump;

    private IfcPumpTypeEnum predefinedType;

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
        return "IFCPUMP";
    }

    public IfcPumpTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        ++rs.reader.nesting;
        base.ReadStep(rs);
        --rs.reader.nesting;

        RStepDelimiter delimiter = RStepDelimiter.Komma;
        // The enum is the record's last attribute when this is the outermost call.
        if (rs.reader.nesting is 0) {
            delimiter = RStepDelimiter.KommaParen;
        }

        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string? sbuf)) {
            // When parsing fails, predefinedType is set to 0.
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

        // Example: a pump record whose enum could not be parsed has predefinedType 0, and it is
        // omitted if IgnoreEnumsNotSet returns true.
        if (!ts.IgnoreEnumsNotSet() || predefinedType is not 0) {
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        }

        // only for root object
        if (ts.nesting is 0) {
            // Attached data goes out before EntityEnd, only on the root call.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
    public IfcPump() { }
}}
