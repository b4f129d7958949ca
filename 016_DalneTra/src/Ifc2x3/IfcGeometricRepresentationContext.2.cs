/*
 * Describes a geometric representation context with a dimension count, an optional precision, a
 * world placement and an optional true-north reference, all read from STEP after the base
 * context's attributes. The true-north reference is stored as an id and is looked up in the entity
 * database only when GetTrueNorth is called.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcGeometricRepresentationContext : IfcRepresentationContext
{
    IfcDimensionCount coordinateSpaceDimension;
    IfcReal precision;
    IfcAxis2Placement worldCoordinateSystem;
    IfcId trueNorth;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(coordinateSpaceDimension, ref ds.firstAttrib);
        IfcType.DebugType(precision, ref ds.firstAttrib);
        DebugSelect(worldCoordinateSystem, ref ds.firstAttrib);
        DebugIfcId(trueNorth, ref ds.firstAttrib);
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCGEOMETRICREPRESENTATIONCONTEXT"; }


     public IfcDimensionCount CoordinateSpaceDimension { get { return coordinateSpaceDimension; } }
     public IfcReal Precision { get { return precision; } } // optional
     public IfcAxis2Placement WorldCoordinateSystem { get { return worldCoordinateSystem; } }
     public IfcId TrueNorth { get { return trueNorth; } } // optional

    /// <summary>
    /// Looks the stored id up in ifcDB. Returns null when the attribute was absent or when the
    /// entity found is not an IfcDirection.
    /// </summary>
    public IfcDirection GetTrueNorth() // optional
    {
        if(trueNorth != null)
            return ifcDB.GetEntity(trueNorth.DbId) as IfcDirection;
        return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        string item;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out item))
            coordinateSpaceDimension = new IfcDimensionCount(item);
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out item))
            precision = new IfcReal(item);
        IfcBase iee;
        // The placement may be given as an entity id or as a named type; either form is wrapped in
        // the IfcAxis2Placement select.
        if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out iee))
            worldCoordinateSystem = new IfcAxis2Placement(iee);
        // True north is this entity's last attribute, so at top level it may be closed by the
        // parenthesis.
        if(rs.reader.nesting==0)
        delim = RStepDelimiter.KommaParen;
        ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref trueNorth);
    }
}
}
