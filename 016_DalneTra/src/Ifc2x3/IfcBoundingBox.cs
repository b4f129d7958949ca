/*
 * Holds an axis-aligned box made of a corner point reference and three positive extents, read from
 * a STEP entity record and printed for debugging. ReadStep fills the fields in record order after
 * the inherited attributes, DoDebug prints them in that same order, and GetCorner resolves the
 * stored id through the entity database.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
public class IfcBoundingBox : IfcGeometricRepresentationItem {

    private IfcId corner;
    private IfcPositiveLengthMeasure xDim;
    private IfcPositiveLengthMeasure yDim;
    private IfcPositiveLengthMeasure zDim;

    /// <summary>
    /// Raising nesting around the base call stops the inherited printers from closing the line, so
    /// only the outermost call prints the final parenthesis.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(corner, ref ds.firstAttrib);
        IfcType.DebugType(xDim, ref ds.firstAttrib);
        IfcType.DebugType(yDim, ref ds.firstAttrib);
        IfcType.DebugType(zDim, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    
    public override String TypeString() { return ("IFCBOUNDINGBOX"); }
    public IfcId Corner { get { return corner ; } }
    /// <summary>
    /// Returns null when no corner was read, or when the id resolves to something that is not an
    /// IfcCartesianPoint, because the as cast then yields null.
    /// </summary>
    public IfcCartesianPoint GetCorner() { 
        if(corner != null) {
            return ifcDB.GetEntity(corner.DbId) as IfcCartesianPoint;
        }
        return null;
    }

    public IfcPositiveLengthMeasure XDim { get { return xDim ; } }

    public IfcPositiveLengthMeasure YDim { get { return yDim ; } }

    public IfcPositiveLengthMeasure ZDim { get { return zDim ; } }

    public override void ReadStep(IfcReadStruct rs) {

        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref corner);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var token))
            xDim = new IfcPositiveLengthMeasure(token);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out token))
            yDim = new IfcPositiveLengthMeasure(token);
        // ZDim is the last attribute, so for a directly read box (nesting back at 0) it must also
        // consume the closing parenthesis.
        if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out token))
            zDim = new IfcPositiveLengthMeasure(token);
    }

}

}
