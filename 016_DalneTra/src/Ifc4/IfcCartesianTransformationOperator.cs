/*
 * Holds a transformation operator's two optional axes, its required local origin and its optional
 * scale, the first three as entity ids. ReadStep reads them in that order after the base
 * attributes. The Get methods resolve each stored id through the entity database.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcCartesianTransformationOperator: IfcGeometricRepresentationItem
{
    /// <summary>
    /// References are stored as ids; GetAxis1, GetAxis2 and GetLocalOrigin turn them into entities.
    /// </summary>
    IfcId axis1;
    IfcId axis2;
    IfcId localOrigin;
    IfcReal scale;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(this.axis1, ref ds.firstAttrib);
        DebugIfcId(this.axis2, ref ds.firstAttrib);
        DebugIfcId(this.localOrigin, ref ds.firstAttrib);
        IfcType.DebugType(this.scale, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(" ... ");
    }
    public override string TypeString() => "IFCCARTESIANTRANSFORMATIONOPERATOR";

    public IfcId Axis1
	{
		get { return this.axis1; } // Id | IfcDirection
	}

    public IfcDirection GetAxis1()
    {
        // Returns null when no id was read, or when the resolved entity is not an IfcDirection,
        // because of the as cast.
        return this.axis1 == null ? null : this.ifcDB.GetEntity(this.axis1.DbId) as IfcDirection;
    }

    public IfcId Axis2
	{
		get { return this.axis2; } // Id | IfcDirection
	}

    public IfcDirection GetAxis2()
    {
        return this.axis2 == null ? null : this.ifcDB.GetEntity(this.axis2.DbId) as IfcDirection;
    }

    public IfcId LocalOrigin
	{
		get { return this.localOrigin; } // Id | IfcCartesianPoint
	}

    public IfcCartesianPoint GetLocalOrigin()
    {
        return this.localOrigin == null ? null : this.ifcDB.GetEntity(this.localOrigin.DbId) as IfcCartesianPoint;
    }

    public IfcReal Scale
	{
		get { return this.scale; } // Optional IfcReal
	}

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delimiter = RStepDelimiter.Komma;
        // In this class the first three attributes are never last, so they always use the plain
        // comma delimiter.
        ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref this.axis1);
        ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref this.axis2);
        ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.localOrigin);
        // Only scale may end the entity, so the closing parenthesis is allowed just at nesting 0.
        if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
        string value;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value)) this.scale = new IfcReal(value);
    }
}
