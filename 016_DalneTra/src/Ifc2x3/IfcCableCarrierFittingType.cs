/*
 * Adds a required predefined type enum to a flow fitting type. It is read as the final record
 * attribute, printed by name for debugging and added by name during transfer, inside an entity
 * that only the top-level call opens and closes.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
public class IfcCableCarrierFittingType : IfcFlowFittingType {

    private IfcCableCarrierFittingTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    
    public override String TypeString() { return ("IFCCABLECARRIERFITTINGTYPE"); }
    public IfcCableCarrierFittingTypeEnum PredefinedType { get { return predefinedType ; } }
    public override void ReadStep(IfcReadStruct rs) {

        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        // Example: reading this entity directly gives nesting 0 here, so KommaParen lets the enum
        // token end at the record's closing parenthesis.
        if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        // An unparseable token makes TryParse store zero in predefinedType.
        if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out var token))
            Enum.TryParse(token, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts) {
        if (ts.nesting == 0 && ts.EntityBegin(TypeString()) == false) return;

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        // A zero value is omitted only when the transfer ignores unset enums; any other value is
        // always written.
        if(ts.IgnoreEnumsNotSet() == false || predefinedType != 0) {
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        }
        if (ts.nesting == 0) {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}

}
