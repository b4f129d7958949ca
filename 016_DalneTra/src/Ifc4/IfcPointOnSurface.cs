/*
 * Stores a point on a referenced surface at parameters U and V. ReadStep reads the surface
 * reference and both parameters in that order after the base attributes, and DoDebug prints them
 * in the same order. GetBasisSurface looks the surface up in the entity database.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPointOnSurface : IfcPoint
{
    IfcId basisSurface;
    IfcParameterValue pointParameterU;
    IfcParameterValue pointParameterV;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(basisSurface, ref ds.firstAttrib);
        IfcType.DebugType(pointParameterU, ref ds.firstAttrib);
        IfcType.DebugType(pointParameterV, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCPOINTONSURFACE";
    }

    public IfcId BasisSurface => basisSurface;

    public IfcSurface GetBasisSurface()
    {
        // Yields null when the reference is missing or points at something that is not an
        // IfcSurface.
        if (basisSurface != null)
            return ifcDB.GetEntity(basisSurface.DbId) as IfcSurface;
        return null;
    }

    public IfcParameterValue PointParameterU => pointParameterU;
    public IfcParameterValue PointParameterV => pointParameterV;

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        var delim = RStepDelimiter.Komma;
        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref basisSurface);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var sbuf))
            pointParameterU = new IfcParameterValue(sbuf);
        // Only V closes the entity. For input such as #12,0.5,0.25) at nesting 0, the reference
        // and U each end at a comma and V ends at the parenthesis.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out sbuf))
            pointParameterV = new IfcParameterValue(sbuf);
    }
};
