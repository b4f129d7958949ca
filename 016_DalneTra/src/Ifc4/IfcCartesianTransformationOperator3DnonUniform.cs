/*
 * Appends two optional scales, scale2 and scale3, after the 3D operator's attributes, which the
 * base reads at a raised nesting level.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcCartesianTransformationOperator3DnonUniform: IfcCartesianTransformationOperator3D
{
    IfcReal scale2;
    IfcReal scale3;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(this.scale2, ref ds.firstAttrib);
        IfcType.DebugType(this.scale3, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() => "IFCCARTESIANTRANSFORMATIONOPERATOR3DNONUNIFORM";

    public IfcReal Scale2
	{
		get { return this.scale2; } // Optional IfcReal
	}

    public IfcReal Scale3
	{
		get { return this.scale3; } // Optional IfcReal
	}

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delimiter = RStepDelimiter.Komma;
        string value;
        // scale2 always has scale3 after it, so it is read before the delimiter may switch.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value)) this.scale2 = new IfcReal(value);
        // Only scale3 can close the entity, and only when this is the outermost read at nesting 0.
        if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value)) this.scale3 = new IfcReal(value);
    }

}
