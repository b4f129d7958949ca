/*
 * Reads, prints and transfers an IfcFlowSegment subtype carrying an optional PredefinedType enum.
 * Every method wraps its base call in a nesting increment and decrement. The base therefore
 * handles only inherited attributes, and the step that ends the entity is done here when nesting
 * is 0.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcCableSegment: IfcFlowSegment
{
    IfcCableSegmentTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() => "IFCCABLESEGMENT";

    public IfcCableSegmentTypeEnum PredefinedType
	{
		get { return this.predefinedType; } // Enum
	}

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delimiter = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
        string value;
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out value)) Enum.TryParse(value, out this.predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
        // A false EntityBegin stops the whole transfer before any attribute is added.
        if (ts.nesting == 0)
            if (!ts.EntityBegin(TypeString())) return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        // The enum is written unless unset enums are ignored and the value is the zero default.
        if (!ts.IgnoreEnumsNotSet() || this.predefinedType != default) ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
        if (ts.nesting == 0)
        {
			TransferAttached(ts);
            ts.EntityEnd();
        }
    }

}
