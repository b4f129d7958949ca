/*
 * Holds the type object for a pump; its PredefinedType enum is read as Required after the
 * IfcFlowMovingDeviceType attributes. DoDebug, ReadStep and TransferData raise a nesting counter
 * around their base calls, so only the outermost call closes the debug line, reads the enum with
 * KommaParen, or brackets the transfer with EntityBegin and EntityEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4 {
public class IfcPumpType : IfcFlowMovingDeviceType {

    // see: IfcFlowMovingDeviceType
    // ENTITY IfcPumpType;

    // see: IfcPredefinedType
    // PredefinedType : NOT OPTIONAL IfcPumpTypeEnum;

    private IfcPumpTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ++ds.nesting;
        // Raising nesting lets the base print its attributes without printing the final ")".
        base.DoDebug(ref ds);
        --ds.nesting;

        IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting is 0) {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCPUMPTYPE";
    }

    public IfcPumpTypeEnum PredefinedType { get { return predefinedType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        ++rs.reader.nesting;
        base.ReadStep(rs);
        --rs.reader.nesting;

        RStepDelimiter delimiter = RStepDelimiter.Komma;
        // KommaParen is used only when this class is the outermost reader of the record.
        if (rs.reader.nesting is 0) {
            delimiter = RStepDelimiter.KommaParen;
        }

        // Required here, whereas IfcPump reads the same enum as Optional.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string? sbuf)) {
            // A member name that fails to parse leaves predefinedType at 0.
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

        // The enum is emitted unless IgnoreEnumsNotSet returns true while it is 0.
        if (!ts.IgnoreEnumsNotSet() || predefinedType is not 0) {
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        }

        // only for root object
        if (ts.nesting is 0) {
            // Attached data and EntityEnd come only from the root call.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
    public IfcPumpType() { }
}}
