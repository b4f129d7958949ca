/*
 * Adds a required predefined type enum to a building element type. The enum is read as the
 * record's last attribute, shown by name in debug output and emitted by name during transfer.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
public class IfcBuildingElementProxyType : IfcBuildingElementType {

    private IfcBuildingElementProxyTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    
    public override String TypeString() { return ("IFCBUILDINGELEMENTPROXYTYPE"); }
    public IfcBuildingElementProxyTypeEnum PredefinedType { get { return predefinedType ; } }
    public override void ReadStep(IfcReadStruct rs) {

        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        // Example: read directly, nesting is 1 while the base reads and back to 0 here, so the
        // enum takes KommaParen. Read on behalf of a subclass, it would keep Komma.
        if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        // A token that fails to parse leaves predefinedType at zero, because TryParse writes the
        // default on failure.
        if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out var token))
            Enum.TryParse(token, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts) {
        if (ts.nesting == 0 && ts.EntityBegin(TypeString()) == false) return;

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        // The AddEnum call is skipped only when unset enums are ignored and the value is zero.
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
