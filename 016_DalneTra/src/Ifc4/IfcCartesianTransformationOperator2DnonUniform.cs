/*
 * Appends an optional second scale after the 2D operator's attributes. ReadStep raises nesting so
 * the inherited scale is read with a plain comma, then reads scale2 as the last attribute.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcCartesianTransformationOperator2DnonUniform: IfcCartesianTransformationOperator2D
{
    IfcReal scale2;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(this.scale2, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() => "IFCCARTESIANTRANSFORMATIONOPERATOR2DNONUNIFORM";

    public IfcReal Scale2
	{
		get { return this.scale2; } // Optional IfcReal
	}

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delimiter = RStepDelimiter.Komma;
        // At nesting 0 scale2 ends the entity, so the delimiter also accepts the closing
        // parenthesis.
        if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
        string value;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out value)) this.scale2 = new IfcReal(value);
    }

}
