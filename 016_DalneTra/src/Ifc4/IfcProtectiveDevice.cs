/*
 * Holds a protective device entity that adds one optional PredefinedType enum after the attributes
 * inherited from IfcFlowController. ReadStep and DoDebug let the base handle the inherited
 * attributes at a raised nesting counter and then handle the enum. TransferData calls EntityBegin
 * only at nesting 0, and on that root call it also writes attached data and then calls EntityEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4 {
public class IfcProtectiveDevice : IfcFlowController {

    // see: IfcFlowController
    // ENTITY IfcProtectiveDevice;

    private IfcProtectiveDeviceTypeEnum predefinedType;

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
        return "IFCPROTECTIVEDEVICE";
    }

    public IfcProtectiveDeviceTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        ++rs.reader.nesting;
        base.ReadStep(rs);
        --rs.reader.nesting;

        RStepDelimiter delimiter = RStepDelimiter.Komma;
        // The enum is the record's last attribute, so the outermost call reads it with KommaParen.
        if (rs.reader.nesting is 0) {
            delimiter = RStepDelimiter.KommaParen;
        }

        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string? sbuf)) {
            // A name that matches no member leaves predefinedType at the default 0.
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

        // A 0 value is skipped only when IgnoreEnumsNotSet returns true; otherwise the member name
        // is always written.
        if (!ts.IgnoreEnumsNotSet() || predefinedType is not 0) {
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        }

        // only for root object
        if (ts.nesting is 0) {
            // Attached data goes out after all attributes and before EntityEnd, and only on the
            // root call.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
    public IfcProtectiveDevice() { }
}}
