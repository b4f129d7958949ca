/*
 * Extends a half-space solid with a 3D placement and a bounding curve, both kept as references.
 * ReadStep reads them after the inherited attributes. The two Get methods resolve them through the
 * entity database and return null when a reference is missing or has another type.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPolygonalBoundedHalfSpace : IfcHalfSpaceSolid
{
    IfcId position;
    IfcId polygonalBoundary;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(position, ref ds.firstAttrib);
        DebugIfcId(polygonalBoundary, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCPOLYGONALBOUNDEDHALFSPACE";
    }

    public IfcId Position => position;

    public IfcAxis2Placement3D GetPosition()
    {
        if (position != null)
            return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D;
        return null;
    }

    public IfcId PolygonalBoundary => polygonalBoundary;

    public IfcBoundedCurve GetPolygonalBoundary()
    {
        if (polygonalBoundary != null)
            return ifcDB.GetEntity(polygonalBoundary.DbId) as IfcBoundedCurve;
        return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        var delim = RStepDelimiter.Komma;
        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref position);
        // The boundary is last, so the closing parenthesis is expected after it only when no
        // subclass is reading through this class.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref polygonalBoundary);
    }
};
