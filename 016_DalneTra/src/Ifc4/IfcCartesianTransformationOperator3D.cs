/*
 * Appends an optional third axis after the base operator's attributes and resolves it through the
 * entity database. ReadStep reads it last, so at nesting 0 it may end the entity.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcCartesianTransformationOperator3D: IfcCartesianTransformationOperator
{
    IfcId axis3;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(this.axis3, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() => "IFCCARTESIANTRANSFORMATIONOPERATOR3D";

    public IfcId Axis3
	{
		get { return this.axis3; } // Optional Id | IfcDirection
	}

    public IfcDirection GetAxis3()
    {
        // Null when no axis3 id was read or when the referenced entity is not an IfcDirection.
        return this.axis3 == null ? null : this.ifcDB.GetEntity(this.axis3.DbId) as IfcDirection;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delimiter = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
        ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref this.axis3);
    }
}
