/*
 * Extends a spatial structure element with two optional elevations and an optional postal address
 * reference. ReadStep reads the three after the inherited attributes and DoDebug prints all three.
 * TransferData writes the two elevations, wrapping its output in EntityBegin and EntityEnd only at
 * the outermost level.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
public class IfcBuilding : IfcSpatialStructureElement {

    private IfcLengthMeasure elevationOfRefHeight;
    private IfcLengthMeasure elevationOfTerrain;
    private IfcId buildingAddress;

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(elevationOfRefHeight, ref ds.firstAttrib);
        IfcType.DebugType(elevationOfTerrain, ref ds.firstAttrib);
        DebugIfcId(buildingAddress, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    
    public override String TypeString() { return ("IFCBUILDING"); }
    public IfcLengthMeasure ElevationOfRefHeight { get { return elevationOfRefHeight ; } }

    public IfcLengthMeasure ElevationOfTerrain { get { return elevationOfTerrain ; } }

    public IfcId BuildingAddress { get { return buildingAddress ; } }
    public IfcPostalAddress GetBuildingAddress() { 
        if(buildingAddress != null) {
            return ifcDB.GetEntity(buildingAddress.DbId) as IfcPostalAddress;
        }
        return null;
    }

    public override void ReadStep(IfcReadStruct rs) {

        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        // Both elevations are optional, so a field is left untouched, null on a fresh object, when
        // ReadNextAttrib reports no value.
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var token))
            elevationOfRefHeight = new IfcLengthMeasure(token);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out token))
            elevationOfTerrain = new IfcLengthMeasure(token);
        if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref buildingAddress);
    }

    public override void TransferData(IfcTransfer ts) {
        // At the top level the whole entity is skipped when EntityBegin returns false. Nested
        // calls coming from subclasses bypass this check and only add attributes to the entity
        // already begun.
        if (ts.nesting == 0 && ts.EntityBegin(TypeString()) == false) return;

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        IfcBase.TypeTransferData(ts, elevationOfRefHeight, "ElevationOfRefHeight");
        IfcBase.TypeTransferData(ts, elevationOfTerrain, "ElevationOfTerrain");
        // Attached data and the closing EntityEnd run once, in the outermost override, after every
        // level of the chain has added its attributes.
        if (ts.nesting == 0) {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}

}
