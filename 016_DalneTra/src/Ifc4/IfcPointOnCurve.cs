/*
 * Stores a point given by a parameter value on a referenced curve, read as the curve reference
 * followed by the parameter after the inherited attributes. GetBasisCurve resolves the reference
 * through the entity database.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPointOnCurve : IfcPoint
{
    IfcId basisCurve;
    IfcParameterValue pointParameter;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(basisCurve, ref ds.firstAttrib);
        IfcType.DebugType(pointParameter, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCPOINTONCURVE";
    }

    public IfcId BasisCurve => basisCurve;

    public IfcCurve GetBasisCurve()
    {
        // Null if no reference was read or if the entity found is not an IfcCurve.
        if (basisCurve != null)
            return ifcDB.GetEntity(basisCurve.DbId) as IfcCurve;
        return null;
    }

    public IfcParameterValue PointParameter => pointParameter;


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        var delim = RStepDelimiter.Komma;
        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref basisCurve);
        // The parameter is the last attribute, so at nesting 0 it is followed by the entity's
        // closing parenthesis. A subclass reading through this class keeps a comma here instead.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var sbuf))
            pointParameter = new IfcParameterValue(sbuf);
    }
};
