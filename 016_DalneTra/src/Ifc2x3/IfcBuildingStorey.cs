/*
 * Extends a spatial structure element with one optional elevation. ReadStep reads it after the
 * inherited attributes, DoDebug prints it, and TransferData writes it inside the entity opened at
 * the top level.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
public class IfcBuildingStorey : IfcSpatialStructureElement {

    private IfcLengthMeasure elevation;

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(elevation, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    
    public override String TypeString() { return ("IFCBUILDINGSTOREY"); }
    public IfcLengthMeasure Elevation { get { return elevation ; } }

    public override void ReadStep(IfcReadStruct rs) {

        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        // Elevation is this record's only own attribute, so for a direct read it ends at the
        // closing parenthesis. If it is absent, the field stays null.
        if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var token))
            elevation = new IfcLengthMeasure(token);
    }

    public override void TransferData(IfcTransfer ts) {
        if (ts.nesting == 0 && ts.EntityBegin(TypeString()) == false) return;

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        IfcBase.TypeTransferData(ts, elevation, "Elevation");
        if (ts.nesting == 0) {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}

}
