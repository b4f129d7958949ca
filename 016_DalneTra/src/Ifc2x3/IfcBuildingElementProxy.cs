/*
 * Adds an optional composition type enum to a building element. The enum is parsed from the last
 * attribute of the STEP record, printed by name in debug output and written by name during
 * transfer.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
public class IfcBuildingElementProxy : IfcBuildingElement {

    private IfcElementCompositionEnum compositionType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(compositionType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    
    public override String TypeString() { return ("IFCBUILDINGELEMENTPROXY"); }
    public IfcElementCompositionEnum CompositionType { get { return compositionType ; } }
    public override void ReadStep(IfcReadStruct rs) {

        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        // If the token does not parse, TryParse stores the enum's zero value. If no token is read,
        // the field keeps its prior value, which is zero on a fresh object.
        if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out var token))
            Enum.TryParse(token, out compositionType);
    }

    public override void TransferData(IfcTransfer ts) {
        if (ts.nesting == 0 && ts.EntityBegin(TypeString()) == false) return;

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        // The zero value is still written unless the transfer is set to ignore enums that are not
        // set; any nonzero value is always written.
        if(ts.IgnoreEnumsNotSet() == false || compositionType != 0) {
            ts.AddEnum("CompositionType", compositionType.ToString("G"));
        }
        if (ts.nesting == 0) {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}

}
