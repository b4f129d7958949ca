/*
 * Describes a point by a distance along a basis curve plus optional lateral, vertical and
 * longitudinal offsets. ReadStep parses these five attributes after the inherited ones, and
 * DoDebug prints them in the same order. GetBasisCurve resolves the stored curve reference through
 * the entity database.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPointByDistanceExpression : IfcPoint
{
    IfcCurveMeasureSelect distanceAlong;
    IfcLengthMeasure offsetLateral;
    IfcLengthMeasure offsetVertical;
    IfcLengthMeasure offsetLongitudinal;
    IfcId basisCurve;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        // Printed in the order ReadStep consumes them, so debug output follows the STEP attribute
        // order.
        DebugSelect(distanceAlong, ref ds.firstAttrib);
        IfcType.DebugType(offsetLateral, ref ds.firstAttrib);
        IfcType.DebugType(offsetVertical, ref ds.firstAttrib);
        IfcType.DebugType(offsetLongitudinal, ref ds.firstAttrib);
        DebugIfcId(basisCurve, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCPOINTBYDISTANCEEXPRESSION";
    }

    public IfcCurveMeasureSelect DistanceAlong => distanceAlong;
    public IfcLengthMeasure OffsetLateral => offsetLateral;
    public IfcLengthMeasure OffsetVertical => offsetVertical;
    public IfcLengthMeasure OffsetLongitudinal => offsetLongitudinal;
    public IfcId BasisCurve => basisCurve;

    public IfcCurve GetBasisCurve()
    {
        // Returns null when no curve reference was read, and also when the referenced entity is
        // not an IfcCurve, because of the as cast.
        if (basisCurve != null)
            return ifcDB.GetEntity(basisCurve.DbId) as IfcCurve;
        return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        var delim = RStepDelimiter.Komma;
        // The distance may come either as an entity reference or as a typed value, so both forms
        // are accepted and wrapped in the select type.
        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out var distanceAlongValue))
            distanceAlong = new IfcCurveMeasureSelect(distanceAlongValue);
        // The three offsets are optional; when one is omitted the reader returns false and that
        // field is left unassigned.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out var sbuf))
            offsetLateral = new IfcLengthMeasure(sbuf);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
            offsetVertical = new IfcLengthMeasure(sbuf);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
            offsetLongitudinal = new IfcLengthMeasure(sbuf);
        // The basis curve is the last attribute, so the closing parenthesis is expected after it
        // only by the outermost class, at nesting 0.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref basisCurve);
    }
};
