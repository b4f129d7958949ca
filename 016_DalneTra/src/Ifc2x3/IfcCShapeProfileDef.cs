/*
 * Describes a C-shaped profile by six positive length values: four required dimensions followed by
 * an optional fillet radius and an optional centre of gravity offset. ReadStep reads them in that
 * order after the inherited profile attributes, and DoDebug prints them in the same order.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
public class IfcCShapeProfileDef : IfcParameterizedProfileDef {

    private IfcPositiveLengthMeasure depth;
    private IfcPositiveLengthMeasure width;
    private IfcPositiveLengthMeasure wallThickness;
    private IfcPositiveLengthMeasure girth;
    private IfcPositiveLengthMeasure internalFilletRadius;
    private IfcPositiveLengthMeasure centreOfGravityInX;

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        // The order of these calls mirrors the STEP attribute order, so the printed list lines up
        // with the source record.
        IfcType.DebugType(depth, ref ds.firstAttrib);
        IfcType.DebugType(width, ref ds.firstAttrib);
        IfcType.DebugType(wallThickness, ref ds.firstAttrib);
        IfcType.DebugType(girth, ref ds.firstAttrib);
        IfcType.DebugType(internalFilletRadius, ref ds.firstAttrib);
        IfcType.DebugType(centreOfGravityInX, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    
    public override String TypeString() { return ("IFCCSHAPEPROFILEDEF"); }
    public IfcPositiveLengthMeasure Depth { get { return depth ; } }

    public IfcPositiveLengthMeasure Width { get { return width ; } }

    public IfcPositiveLengthMeasure WallThickness { get { return wallThickness ; } }

    public IfcPositiveLengthMeasure Girth { get { return girth ; } }

    public IfcPositiveLengthMeasure InternalFilletRadius { get { return internalFilletRadius ; } }

    public IfcPositiveLengthMeasure CentreOfGravityInX { get { return centreOfGravityInX ; } }

    public override void ReadStep(IfcReadStruct rs) {

        // Raising nesting while the base reads keeps the inherited reader on the plain comma
        // delimiter, because more attributes follow in this record.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var token))
            depth = new IfcPositiveLengthMeasure(token);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out token))
            width = new IfcPositiveLengthMeasure(token);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out token))
            wallThickness = new IfcPositiveLengthMeasure(token);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out token))
            girth = new IfcPositiveLengthMeasure(token);
        // The fillet radius is optional. When ReadNextAttrib yields no value, the field is left
        // untouched, which is null on a fresh object.
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out token))
            internalFilletRadius = new IfcPositiveLengthMeasure(token);
        // Only the sixth value can close the record. For a directly read profile, nesting is back
        // to 0 here and KommaParen is used; a subclass reading through this method keeps Komma.
        if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out token))
            centreOfGravityInX = new IfcPositiveLengthMeasure(token);
    }

}

}
